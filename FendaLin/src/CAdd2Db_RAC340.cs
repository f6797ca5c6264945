using ClassLibraryGroup.DeviceProfiles;
using ClassLibraryGroup.TreeNodes;

namespace FendaLin
{
    /// <summary>
    /// IAddToDatabase of the HAC-100 / HAC-710 controllers (Hac100Form): their parameter blocks
    /// are kept as hex text in the controller's DeployDevice row, one EE column per block.
    /// </summary>
    public class CAdd2Db_RAC340 : CAdd2DbDevice
    {
        protected override string DeviceTypeWhere
        {
            get { return " (DeviceType_Id like 'HAC-100%' or DeviceType_Id like 'HAC-710%') "; }
        }

        public void SaveParameterToDB(TreeNodeDeviceProfile inTN_DP, byte[] inData)
        {
            if (null == inTN_DP) return;
            SetEE(inTN_DP.DeviceProfile, inData, (d, s) => d.Eedata = s);
        }

        public void SetEE_Bell(DeviceProfile inDeviceProfile, byte[] inData)
        {
            SetEE(inDeviceProfile, inData, (d, s) => d.Eebell = s);
        }

        public void SetEE_Shift(DeviceProfile inDeviceProfile, byte[] inData)
        {
            SetEE(inDeviceProfile, inData, (d, s) => d.Eeshift = s);
        }

        public void SetEE_Holiday(DeviceProfile inDeviceProfile, byte[] inData)
        {
            SetEE(inDeviceProfile, inData, (d, s) => d.Eeholiday = s);
        }

        public void SetEE_Continue(DeviceProfile inDeviceProfile, byte[] inData)
        {
            SetEE(inDeviceProfile, inData, (d, s) => d.Eecontinue = s);
        }
    }
}
