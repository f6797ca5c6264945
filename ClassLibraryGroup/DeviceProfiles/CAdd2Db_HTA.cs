namespace ClassLibraryGroup.DeviceProfiles
{
    /// <summary>
    /// IAddToDatabase of the HTA time-attendance terminals. ucHTA500 saves its blocks to these
    /// columns: shift/door IO in EEShift, daylight saving in EEAlarmTime, time correction in EEAnti.
    /// </summary>
    public class CAdd2Db_HTA : CAdd2DbDevice
    {
        protected override string DeviceTypeWhere
        {
            get { return " DeviceType_Id like 'HTA-%' "; }
        }

        public byte[] GetEE_Bell(DeviceProfile inDeviceProfile)
        {
            return GetEE(inDeviceProfile, d => d.Eebell);
        }

        public byte[] GetEE_DaySave(DeviceProfile inDeviceProfile)
        {
            return GetEE(inDeviceProfile, d => d.Eealarmtime);
        }

        public byte[] GetEE_TimeCal(DeviceProfile inDeviceProfile)
        {
            return GetEE(inDeviceProfile, d => d.Eeanti);
        }
    }
}
