/*
 * Reports whether a device model name belongs to a named group by searching a comma-terminated
 * list of model names for that group.
 */
using System;

namespace SDKLibrary
{
    public static class clVerifyDeviceType
    {
        static private String sHTA500F = "HTA-500PEF,HTA-502PEF,HTA-502PMF,HTA-500PMF,";
        static private String sHAC710F = "HAC-710PEF,HAC-710PMF,";
        static private String sHAC710ALL = "HAC-710PE,HAC-710PM,HAC-710PEF,HAC-710PMF,";
        /// <summary>
        /// An unknown group name matches no case and returns false; both the switch and the search
        /// are case-sensitive.
        /// </summary>
        static public bool doVerify(String sDeviceType, String sVerifyFunction)
        {
            Boolean bReturn = false;
            switch (sVerifyFunction)
            {
                case "HTA500F":
                    // The appended comma stops a shorter name from matching a longer one, so
                    // "HAC-710PE," is found in the all-models list but not in the F-only list.
                    if (sHTA500F.IndexOf(sDeviceType + ",") >= 0)
                    {
                        bReturn = true;
                    }
                    break;
                case "HAC710F":
                    if (sHAC710F.IndexOf(sDeviceType + ",") >= 0)
                    {
                        bReturn = true;
                    }
                    break;
                case "HAC710All":
                    if (sHAC710ALL.IndexOf(sDeviceType + ",") >= 0)
                    {
                        bReturn = true;
                    }
                    break;
            }

            return bReturn;
        }
    }
}
