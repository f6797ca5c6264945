namespace SyviDex
{
    /// <summary>
    /// Decodes the version block of a reader's reply to read command 100 (the layout of
    /// SDKLibrary.struSReaderR100: machine code, main version, sub version): the model, the version
    /// numbers as decimal text, no beta ("00") and no date, which that reply does not carry.
    /// </summary>
    public class clDecodeDeviceVersionInfo
    {
        public string Devicemodel { get; set; } = "";
        public string Version_main { get; set; } = "0";
        public string Version_second { get; set; } = "0";
        public string Version_beta { get; set; } = "00";
        public string Version_date { get; set; } = "";

        public void doDecode(string sModel, string sCommand, byte[] bReply)
        {
            Devicemodel = sModel;
            if (bReply == null || bReply.Length < 3) return;
            Version_main = bReply[1].ToString();
            Version_second = bReply[2].ToString();
        }
    }
}
