using System;
using System.Data;
using BusinessObjectAccess;

namespace ClassLibraryGroup
{
    /// <summary>
    /// 取得設備時間: the time to send to a device, the PC time shifted by the device's hours.
    /// </summary>
    public static class clGetDateTime
    {
        public static DateTime doGet(int iAdjustHour)
        {
            return DateTime.Now.AddHours(iAdjustHour);
        }
    }

    /// <summary>
    /// 取得設備時差: the hour adjustment stored for a device, kept as a whole number in its
    /// DeployDevice row's EETimeZone column (no other code uses that column). An empty or
    /// non-numeric value, or no row, gives 0: the PC time.
    /// </summary>
    public static class clGetDeviceAdjustHour
    {
        public static int doGetHour(string sDeployDevice_Id)
        {
            Operation op = new Operation();
            object obj = op.ExecuteScalar("SELECT EETimeZone FROM DeployDevice WHERE DeployDevice_Id=?",
                Operation.NewParameter("@DeployDevice_Id", sDeployDevice_Id ?? string.Empty));
            int iHour;
            if (obj == null || obj is DBNull || !int.TryParse(obj.ToString().Trim(), out iHour))
                return 0;
            return iHour;
        }
    }
}
