using System;
using System.Data;
using System.Data.OleDb;
using CommLibrary;
using PersistentAccess;

namespace DumpTool
{
    /// <summary>
    /// Merges decoded swipes into HAMS: each one becomes a card-swipe row (eventType "1") of
    /// PubEvent in the yearly file HAMS_yyyy.mdb of the swipe's year, in the given HAMS folder.
    /// Person and department stay empty, as for any swipe not yet matched to a person.
    /// </summary>
    public class Swip2Hams
    {
        /// <summary>
        /// Returns the rows added: 0 when the yearly file is not there, or, with bNewEvent, when
        /// the same swipe (device, card, date, time) is already stored.
        /// </summary>
        public int HamsMDB24(string sDeviceID, clHamsPubevent swip, string sHamsFolder, bool bNewEvent)
        {
            string folder = string.IsNullOrEmpty(sHamsFolder) ? clHAMSConnection.HamsPath : sHamsFolder;
            string file = System.IO.Path.Combine(folder, "HAMS_" + swip.EventDate.Substring(0, 4) + ".mdb");
            if (!System.IO.File.Exists(file))
                return 0;

            BusinessObjectAccess.PubEvent pe = new BusinessObjectAccess.PubEvent();
            pe.ConnStr = string.Format(clHAMSConnection.HAMSFileString, file);
            if (bNewEvent)
            {
                DBAccessor db = new DBAccessor(pe.ConnStr);
                OleDbParameter[] keys = {
                    db.MakeInParam("@deviceID", OleDbType.VarChar, 10, sDeviceID),
                    db.MakeInParam("@eventCard", OleDbType.VarChar, 15, swip.EventCard),
                    db.MakeInParam("@eventDate", OleDbType.VarChar, 10, swip.EventDate),
                    db.MakeInParam("@eventTime", OleDbType.VarChar, 10, swip.EventTime) };
                object n = db.ExecuteScalar("SELECT COUNT(*) FROM PubEvent WHERE deviceID=@deviceID AND eventCard=@eventCard AND eventDate=@eventDate AND eventTime=@eventTime", CommandType.Text, keys);
                db.Dispose();
                if (Convert.ToInt32(n) > 0)
                    return 0;
            }
            pe.Eventtype = "1";
            pe.Deviceid = sDeviceID;
            pe.Devicetype = swip.DeviceType;
            pe.eventShift = swip.EventShift;
            pe.Eventcode = swip.EventCode;
            pe.Eventcard = swip.EventCard;
            pe.Eventdate = swip.EventDate;
            pe.Eventtime = swip.EventTime;
            pe.Readerno = swip.ReaderNo;
            pe.InOut = swip.InOut;
            return pe.DoInsert();
        }
    }
}
