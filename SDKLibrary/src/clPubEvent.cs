/*
 * Holds one access-control event record as string properties plus a date, together with a derived
 * new event code. Callers fill the record through the read-write properties. NewEventCode has no
 * setter and is written only by doNewEventCode, which copies EventCode. That method must therefore
 * run after EventCode is set, or NewEventCode stays empty.
 */
using System;
using System.Data.SqlClient;

namespace SDKLibrary
{
    public class clPubEvent
    {
        /// <summary>
        /// The constructor does no work, so every field relies on its initializer.
        /// </summary>
        public clPubEvent()
        {

        }

        /// <summary>
        /// Each string field starts as an empty string, so an unset property reads as empty rather
        /// than null unless a caller assigns null.
        /// </summary>
        private string _machineType = string.Empty;            //機器編號
        private string _eventType = string.Empty;              //事件類別
        /// <summary>
        /// Until it is assigned, this holds default(DateTime), which is DateTime.MinValue.
        /// </summary>
        private DateTime _eventDate;                                //事件日期
        private string _eventTime = string.Empty;              //事件時間
        /// <summary>
        /// doNewEventCode reads this value; changing EventCode afterwards does not update
        /// NewEventCode until the method runs again.
        /// </summary>
        private string _eventCode = string.Empty;              //事件碼
        private string _eventCard = string.Empty;              //事件卡號
        private string _eventShift = string.Empty;             //班別
        private string _readerNo = string.Empty;               //讀卡機號
        private string _IsKey = string.Empty;                  //是否是密碼
        private string _InOut = string.Empty;                  //進出
        /// <summary>
        /// The setter accepts any string, so nothing here restricts the value to the codes in the
        /// comment.
        /// </summary>
        private string _Card_Type = string.Empty;              //員工:W1 代碼 W2 來賓:V1
        /// <summary>
        /// The value is stored as a string, and nothing here limits it to the 1 to 4 range.
        /// </summary>
        private string _seq = string.Empty;                    //來賓開門時候要帶/代表來賓使用開門群組 1~4
        private string _orgData = string.Empty;                //原始的刷卡資料
        private string _IsCompress = string.Empty;             //是否是壓縮檔案
        private string _newEventCode = string.Empty;           //捉出來的新事件碼
     
        public string MachineType
        {
            get { return _machineType; }
            set { _machineType = value; }
        }

        public string EventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        public DateTime EventDate
        {
            get { return _eventDate; }
            set { _eventDate = value; }
        }

        public string EventTime
        {
            get { return _eventTime; }
            set { _eventTime = value; }
        }

        public string EventCode
        {
            get { return _eventCode; }
            set { _eventCode = value; }
        }

        public string EventCard
        {
            get { return _eventCard; }
            set { _eventCard = value; }
        }

        public string EventShift
        {
            get { return _eventShift; }
            set { _eventShift = value; }
        }

        public string ReaderNo
        {
            get { return _readerNo; }
            set { _readerNo = value; }
        }

        public string IsKey
        {
            get { return _IsKey; }
            set { _IsKey = value; }
        }

        public string InOut
        {
            get { return _InOut; }
            set { _InOut = value; }
        }

        public string Card_Type
        {
            get { return _Card_Type; }
            set { _Card_Type = value; }
        }

        public string Seq
        {
            get { return _seq; }
            set { _seq = value; }
        }

        public string OrgData
        {
            get { return _orgData; }
            set { _orgData = value; }
        }

        public string IsCompress
        {
            get { return _IsCompress; }
            set { _IsCompress = value; }
        }

        /// <summary>
        /// The only write to this value is in doNewEventCode, so a newly constructed record returns
        /// an empty string here.
        /// </summary>
        public string NewEventCode
        {
            get { return _newEventCode; }
        }

        /******************************************************
         * 功能說明：依照刷卡後的結果來判斷要判斷的事件碼
         * 輸入參數：無
         * 輸出參數：無
         * *******************************************************/
        public void doNewEventCode()
        {
            //事件代碼會依照刷的結果而不同，先新增一個臨時的EVENT_CODE變數儲存
            _newEventCode = _eventCode;
        }
    }
}
