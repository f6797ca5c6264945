namespace PelreVik
{
    /// <summary>
    /// The visitor's name, mail and visiting window that ucSendVisitorCard2 puts in the QR code
    /// and the mail.
    /// </summary>
    public class EmpData
    {
        public string EmpName = "";
        public string EmpMail = "";
        public string Starttime = "";
        public string Endtime = "";
    }
}
