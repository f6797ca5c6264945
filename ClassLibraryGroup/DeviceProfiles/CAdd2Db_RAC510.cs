namespace ClassLibraryGroup.DeviceProfiles
{
    /// <summary>
    /// IAddToDatabase of the RAC-510/512 Universal readers (WCLDevice24's ucRAC510/ucRAC512): the
    /// blocks are kept in the columns the HTA terminals use.
    /// </summary>
    public class CAdd2Db_RAC510 : CAdd2Db_HTA
    {
        protected override string DeviceTypeWhere
        {
            get { return " (DeviceType_Id like 'RAC-51%' or DeviceType_Id like 'HAC-51%') "; }
        }
    }
}
