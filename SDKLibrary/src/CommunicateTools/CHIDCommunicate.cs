/*
 * Exchanges commands with a USB HID device on Linux through its hidraw device file. The
 * constructor parses the vendor and product IDs out of the channel name. Connect finds the
 * matching /dev/hidrawN by scanning the sysfs uevent files and opens it. RunTalking writes the
 * base class's write buffer as 64-byte output reports, then collects 64-byte input reports into
 * the read buffer until the caller's check function finds a frame or the timeout passes. Close
 * drops the stream, so a later Connect opens the device again.
 */
using System;
using System.IO;
using System.Threading;
using CommLibrary;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// USB HID 通訊: 通道名稱 "hid:VID,PID" (十進位), 例如 "hid:1235,8456"。
    /// 以 Linux hidraw 裝置檔收發 64 byte 報告 (輸出報告前加報告代號 0)。
    /// </summary>
    public class CHIDCommunicate : ACommunicateBase
    {
        private const int REPORT_LENGTH = 64;
        private const int MIN_TIMEOUT_TICK = 1000;
        private const int MAX_TIMEOUT_TICK = 60000;
        private const int DEFAULE_TIMEOUT_TICK = 5000;

        private string _Name;
        private int _Cardinal;
        /// <summary>
        /// Stays -1 when the name has fewer than two comma-separated fields; a field that does not
        /// parse becomes 0, because TryParse writes 0 on failure.
        /// </summary>
        private int _VendorID = -1;
        private int _ProductID = -1;
        private FileStream _Device;

        public CHIDCommunicate(string inName, int inCardinal)
        {
            Initialize(DEFAULE_TIMEOUT_TICK);
            _Name = inName;
            _Cardinal = inCardinal;
            // Everything after the first colon is split on commas. With no colon, IndexOf gives
            // -1, so the whole name is split.
            string[] tIDs = inName.Substring(inName.IndexOf(':') + 1).Split(',');
            if (tIDs.Length >= 2)
            {
                int.TryParse(tIDs[0].Trim(), out _VendorID);
                int.TryParse(tIDs[1].Trim(), out _ProductID);
            }
        }

        public override string Position
        {
            get { return _Name + ":" + _Cardinal.ToString(); }
        }

        public override int Timeout
        {
            get { return _Timeout; }
            // Values go through GetSafeValueEx with the 1000..60000 ms bounds.
            set { _Timeout = GetSafeValueEx(value, MIN_TIMEOUT_TICK, MAX_TIMEOUT_TICK); }
        }

        public override bool Equals(string inTarget)
        {
            // Matches on the channel name alone, ignoring case and the cardinal.
            return string.Compare(_Name, inTarget, true) == 0;
        }

        public override bool Connect()
        {
            // An already open device is kept and not reopened.
            if (_IsConnected)
                return true;
            string tPath = FindDevicePath();
            if (tPath == null)
                return false;
            try
            {
                _Device = new FileStream(tPath, FileMode.Open, FileAccess.ReadWrite);
                _IsConnected = true;
            }
            catch (Exception ex)
            {
                _IsConnected = false;
                clHamsDebug.doOutConsole("CHIDCommunicate Connect--" + ex.Message, DebugTag.ALWAYS);
            }
            return _IsConnected;
        }

        public override void Close()
        {
            _IsConnected = false;
            if (_Device != null)
            {
                try { _Device.Close(); }
                catch (Exception ex) { clHamsDebug.doOutConsole("CHIDCommunicate Close--" + ex.Message, DebugTag.ALWAYS); }
                _Device = null;
            }
        }

        /// <summary>/sys/class/hidraw/*/device/uevent 中 HID_ID 相符的 /dev/hidrawN</summary>
        private string FindDevicePath()
        {
            const string tClass = "/sys/class/hidraw";
            if (!Directory.Exists(tClass))
                return null;
            // The IDs are written as eight hex digits each, so "hid:1235,8456" searches for
            // ":000004D3:00002108". The uevent text is upper-cased before the search so that it
            // matches the X8 output.
            string tID = string.Format(":{0:X8}:{1:X8}", _VendorID, _ProductID);
            foreach (string tDir in Directory.GetDirectories(tClass))
            {
                string tEvent = Path.Combine(tDir, "device/uevent");
                if (File.Exists(tEvent) && File.ReadAllText(tEvent).ToUpper().Contains(tID))
                    return "/dev/" + Path.GetFileName(tDir);
            }
            return null;
        }

        protected override byte[] RunTalking(CheckFunction inCheckFun)
        {
            if (inCheckFun == null || _Device == null)
                return null;
            // Set once the whole command has been written, whether or not a reply comes back.
            _IsCMDSuccess = false;
            try
            {
                // Byte 0 stays 0 as the report ID, followed by 64 data bytes. A 100-byte command
                // goes out as two reports: the second carries 36 bytes and 28 bytes of zero
                // padding.
                byte[] tReport = new byte[REPORT_LENGTH + 1];
                for (int tPos = 0; tPos < _WriteSize; tPos += REPORT_LENGTH)
                {
                    Array.Clear(tReport, 0, tReport.Length);
                    Array.Copy(_WriteBuffer, tPos, tReport, 1, Math.Min(REPORT_LENGTH, _WriteSize - tPos));
                    _Device.Write(tReport, 0, tReport.Length);
                }
                _Device.Flush();
                _IsCMDSuccess = true;
            }
            catch (Exception ex)
            {
                clHamsDebug.doOutConsole("CHIDCommunicate RunTalking()" + ex.Message, DebugTag.ALWAYS);
                return null;
            }

            _ReadSize = 0;
            int tStart = -1, tEnd = -1;
            // One deadline covers all the reads, so the wait for each report shrinks as time
            // passes.
            DateTime tDeadline = DateTime.Now.AddMilliseconds(_Timeout);
            byte[] tIn = new byte[REPORT_LENGTH];
            // Reading also stops when the read buffer has no room for another full 64-byte report.
            while (DateTime.Now < tDeadline && _ReadSize + REPORT_LENGTH <= _ReadBuffer.Length)
            {
                IAsyncResult tRead = _Device.BeginRead(tIn, 0, tIn.Length, null, null);
                if (!tRead.AsyncWaitHandle.WaitOne(tDeadline - DateTime.Now))
                    break;
                int tCount = _Device.EndRead(tRead);
                if (tCount <= 0)
                {
                    Thread.Sleep(10);
                    continue;
                }
                Array.Copy(tIn, 0, _ReadBuffer, _ReadSize, tCount);
                _ReadSize += tCount;
                // tStart and tEnd carry over between calls, starting at -1. The frame returned
                // runs from tStart to tEnd inclusive, so a start of 2 and an end of 9 yields 8
                // bytes.
                if (inCheckFun(_ReadBuffer, _ReadSize, ref tStart, ref tEnd) && tStart >= 0 && tStart < tEnd)
                {
                    byte[] tOut = new byte[tEnd - tStart + 1];
                    Array.Copy(_ReadBuffer, tStart, tOut, 0, tOut.Length);
                    return tOut;
                }
            }
            return null;
        }
    }
}
