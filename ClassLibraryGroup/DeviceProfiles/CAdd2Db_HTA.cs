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

        /// <summary>The reader's parameter block (EEData).</summary>
        public void SaveParameterToDB(ClassLibraryGroup.TreeNodes.TreeNodeDeviceProfile inTN_DP, byte[] inData)
        {
            if (null == inTN_DP) return;
            SetEE(inTN_DP.DeviceProfile, inData, (d, v) => d.Eedata = v);
        }

        public void SetEE_Bell(DeviceProfile inDeviceProfile, byte[] inData)
        {
            SetEE(inDeviceProfile, inData, (d, v) => d.Eebell = v);
        }

        /// <summary>The user password switch of the RAC-510/512 (UserPW_CBox), kept as a number in EEPinTime.</summary>
        public void SetEE_PingTime(DeviceProfile inDeviceProfile, int inValue)
        {
            if (!SelectDevice(inDeviceProfile)) return;
            _DD.Eepintime = inValue.ToString();
            _DD.DoUpdate();
        }

        /// <summary>0 when unset.</summary>
        public int GetEE_PingTime(DeviceProfile inDeviceProfile)
        {
            int i;
            return SelectDevice(inDeviceProfile) && int.TryParse(_DD.Eepintime, out i) ? i : 0;
        }
    }
}
