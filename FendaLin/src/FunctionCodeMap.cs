/*
 * Holds one static lookup from two-digit string codes, "01" through "22", to device property names
 * such as model, firmware version, port counts and card totals.
 */
using System.Collections.Generic;

namespace FendaLin
{
    public static class FunctionCodeMap
    {
        /// <summary>
        /// Keys are zero-padded, so looking up "1" instead of "01" misses; the indexer throws for
        /// an absent code where TryGetValue returns false.
        /// </summary>
        public static Dictionary<string, string> dic_Get_funccollect = new Dictionary<string,string>()
        {
            {"01","ApiVersion"},
            {"02","CardMessageContent"},
            {"03","CardNoMaxDigits"},
            {"04","CardValidateDate"},
            {"05","DbVersion"},
            {"06","DeviceModel"},
            {"07","DoorNo"},
            {"08","FwDate"},
            {"09","FwVersion"},
            {"10","HolidayTabNos"},
            {"11","Id"},
            {"12","NetPorts"},
            {"13","OnDutyTabNos"},
            {"14","PasswdMaxDigits"},
            {"15","ReaderNo"},
            {"16","RelayCount"},
            {"17","Rs232Ports"},
            {"18","Rs485Ports"},
            {"19","TotalCardRecord"},
            {"20","TotalCards"},
            {"21","GuiVersion"},
            {"22","M0Version"},
        };
    }
}
