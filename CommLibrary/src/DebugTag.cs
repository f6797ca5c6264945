namespace CommLibrary
{
    /// <summary>
    /// Debug categories of clHamsDebug.doOutConsole and the tags the parts pass to it.
    /// </summary>
    public enum DebugTag
    {
        None,
        Attend,
        Basic,
        Comm,
        CommTalk,
        Device,
        Monitor,
        Polling,
        Auth,
        AccessDB,
        Error,
        _Query,
        LogOP_DL,
        MonitorDetail,
        Function,
        MSG,
        Running,
        debugDisplay,
        Warning,
        ALWAYS,
        EVENT,
        Show,
        AccessMonitorV23,
        Message,
        showMsg,
        Debug,
        enable,
        TAG_APPLICATION,
        DefaultSDK
    }
}
