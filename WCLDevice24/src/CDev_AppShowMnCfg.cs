namespace WCLDevice24
{
    /// <summary>
    /// What ucHTA500's appshowmsg (its own AppShowMsgCallback) hands its host. The screen declares
    /// the event but raises it nowhere, so nothing is carried yet.
    /// </summary>
    public class CDev_AppShowMnCfg
    {
    }
}
