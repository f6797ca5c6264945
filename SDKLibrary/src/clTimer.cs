/*
 * Gives callers a one-shot timeout flag: Start clears timedout and restarts the timer, and when
 * the interval passes the Elapsed handler sets timedout to true for callers to check.
 */
using System.Timers;

namespace SDKLibrary
{
    public class clTimer
    {
        public System.Timers.Timer tmrComm = new System.Timers.Timer();
        public bool timedout = false;

        // Constructor
        public clTimer()
        {
            timedout = false;
            // With AutoReset off, Elapsed fires once per Start.
            tmrComm.AutoReset = false;
            tmrComm.Enabled = false;
            tmrComm.Interval = 1000;        // Default 1 Second
            tmrComm.Elapsed += new ElapsedEventHandler(OnTimedCommEvent);
        }

        // On Event Timeout
        public void OnTimedCommEvent(object source, ElapsedEventArgs e)
        {
            timedout = true;
            tmrComm.Stop();
        }

        // Timeout Start
        public void Start(double timeoutperiod)
        {
            tmrComm.Interval = timeoutperiod;
            tmrComm.Stop();
            // Cleared before restarting so an earlier timeout does not carry into this run.
            timedout = false;
            tmrComm.Start();
        }
    }
}
