namespace PelreVik
{
    /// <summary>
    /// Mail settings (Parameter group 17) that ucSendVisitorCard2.loadMail reads for the visitor
    /// QR-code mail.
    /// </summary>
    public struct MailData
    {
        public string Smtpserver;
        public string Smtpport;
        public string Loginid;
        public string Loginpass;
        public string Mailaddr;
        public string Mailfrom;
        public string Mailsubject;
        public string SendTo;
    }
}
