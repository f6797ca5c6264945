/*
 * Maps a device model name to a fingerprint-reader group from "1" to "4", or to an empty string
 * when no list contains it.
 */
namespace SDKLibrary
{
    public class clDeviceTypeByModule
    {
        public string sFPtype1 = "'RAC-960PEF','RAC-960PMF','RAC-970PEF','RAC-970PMF','RAC-971PEF','RAC-971PMF','RAC-820PEF','RAC-852PMFV','RAC-820PMF','RAC-820PMFV','RAC-810PMF'";
        public string sFPtype2 = "'RAC-2000PS','RAC-2000PSN','RAC-2400-4','RAC-2400-8','RAC-2400-16','RAC-2400N-4','RAC-2400N-8','RAC-2400N-16','RAC-4600','RAC-4600N','RAC-2000WSN','RAC-2000WS'";
        public string sFPtype3 = "'HDE-100','HDE-120'";
        public string sFPtype4 = "'RAC-850PMFA'";

        /// <summary>
        /// Substring search on the quoted lists, where later checks win: group 1 overrides 2 and 3,
        /// and group 4 overrides all. An empty name matches every list and returns "4", while null
        /// throws.
        /// </summary>
        public string doucFPReader(string sDevice)
        {
            string sFPflag = "";
            if (sFPtype2.IndexOf(sDevice) >= 0)
                sFPflag = "2";

            if (sFPtype3.IndexOf(sDevice) >= 0)
                sFPflag = "3";

            if (sFPtype1.IndexOf(sDevice) >= 0)
                sFPflag = "1";

            if (sFPtype4.IndexOf(sDevice) >= 0)
            {
                sFPflag = "4";
            }
            return sFPflag;
        }
    }
}
