namespace WCLDevice24
{
    /// <summary>
    /// GCU 權限檔: ucHAC4200N only declares an (unused) array of it; the download itself runs
    /// through frmGcuAuthDownload.
    /// </summary>
    public class CGcuMakeDeviceAuthFile
    {
    }
}
