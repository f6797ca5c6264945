using System;

namespace CommLibrary
{
    /// <summary>
    /// Setting DeviceModel recomputes Productid, so Productid is read-only and always follows the
    /// last model set.
    /// </summary>
    public  class DevicePorductId
    {
        private string _deviceModel;

        public string DeviceModel
        {
            get { return _deviceModel; }
            set 
            {
                _deviceModel = value;
                string strECU = "ECU-680";
                // Some entries carry single quotes, so the quoted form also matches, and a search
                // including a quote finds them.
                string strHTA = "HTA-860PE,HTA-860PM,HTA-860PEF,HTA-860PMF,HTA-856PE,HTA-856PM,HTA-852,HTA-850PE,HTA-850PM,HTA-852PEF,HTA-852PMF,HTA-852PMFC,'HTA-640PE','HTA-640PM',HTA-870PE,HTA-870PM,HTA-870PEF,HTA-870PMF";
                string strR34 = "RAC-340PE,RAC-340PM,RAC-520PE,RAC-520PM,RAC-820PE,RAC-820PM,RAC-920PE,RAC-920PM,SHR-100,RAC-930PE,RAC-930PM,RAC-A10PM";
                string strHMS = "HDE-960PE,HDE-960PM,HDE-970PE-R,HDE-970PM-R,RAC-2000P,RAC-2000G,RAC-2000PS,RAC-2000PN,RAC-2000PSN,'RAC-2000WS','RAC-2000WSN',HDP-100,RAC-940PE,RAC-940PM,RAC-960PE,RAC-960PM,RAC-2200,RAC-960PEF,RAC-960PMF,RAC-970PE,RAC-970PM,RAC-971PE,RAC-971PM,RAC-970PEF,RAC-970PMF,RAC-971PEF,RAC-971PMF,RAC-852PEFV,RAC-852PMFV,RAC-820PMFV,RAC-820PMF,RAC-942PM-R,RAC-942PM-RC,RAC-960PMD,RAC-970PMD,RAC-940PMD,RAC-970PMDF,RAC-820PEF,RAC-960PME,RAC-810PMF,RAC-850PMFA";
                string strELV = "HDE-100";
                string strNCU = "RAC-2400-4,RAC-2400-8,RAC-2400-16,RAC-2400N-4,RAC-2400N-8,RAC-2400N-16,HDE-200,HDE-200N";
                string str8X0 = "HTA-810,HTA-820,HTA-830,HTA-840";

                _productid = "";
                // This is a substring search in a comma-joined list, and later lists override
                // earlier ones, except that HMS does not override an exact R34 model. A partial
                // model such as "RAC-2000" matches the HMS list, and an
                // empty string matches every list and ends up as "8X0". A null model throws.
                // Unmatched models give "".
                if (strECU.IndexOf(_deviceModel) >= 0) _productid = "ECU";
                if (strHTA.IndexOf(_deviceModel) >= 0) _productid = "HTA";
                if (strR34.IndexOf(_deviceModel) >= 0) _productid = "R34";
                if (strHMS.IndexOf(_deviceModel) >= 0 && ("," + strR34 + ",").IndexOf("," + _deviceModel + ",") < 0) _productid = "HMS";
                if (strELV.IndexOf(_deviceModel) >= 0) _productid = "ELV";
                if (strNCU.IndexOf(_deviceModel) >= 0) _productid = "NCU";
                if (str8X0.IndexOf(_deviceModel) >= 0) _productid = "8X0";
            }
        }

        private string _productid;

        public string Productid
        {
            get { return _productid; }
        }
    }
}
