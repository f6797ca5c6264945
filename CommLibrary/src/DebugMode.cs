namespace CommLibrary
{
    /// <summary>
    /// Output levels of clHamsDebug.doOutConsole under their other name: InfoS is the detail
    /// that the monitor prints when pDebugMonitor is DebugTag.Show.
    /// </summary>
    public static class DebugMode
    {
        public const DebugTag InfoS = DebugTag.Show;
    }
}
