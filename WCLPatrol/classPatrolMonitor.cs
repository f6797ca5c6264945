namespace WCLPatrol
{
    /// <summary>
    /// One patrol swipe (a card of type 4) that the monitor hands to the patrol watch.
    /// </summary>
    public class classPatrolMonitor
    {
        public string EmpId { get; private set; }
        public string CardId { get; private set; }
        public string EmpName { get; private set; }
        public string SwipeTime { get; private set; }
        public string DeviceId { get; private set; }

        public classPatrolMonitor(string sEmpId, string sCardId, string sEmpName, string sSwipeTime, string sDeviceId)
        {
            EmpId = sEmpId;
            CardId = sCardId;
            EmpName = sEmpName;
            SwipeTime = sSwipeTime;
            DeviceId = sDeviceId;
        }
    }

    /// <summary>
    /// One door-lock state of the customer view (ucCust104070021): controller id, connected
    /// ("1"/"0"), door state ("0" closed, "1" open) and the time it was seen.
    /// </summary>
    public class class104070021
    {
        public string DoorKey { get; set; }
        public string DoorConnect { get; set; }
        public string DoorStatus { get; set; }
        public string DoorTime { get; set; }
    }
}
