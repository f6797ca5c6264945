/*
 * Holds one controller's connection, identity and login settings as plain properties over private
 * fields, with no checks on assignment. ControllerTimeout starts at 5000, and the other fields
 * start at their type defaults until set. ToString joins Controllername and Specialtext for
 * display.
 */
namespace SDKLibrary
{
    public class clDeviceCommunicationInfo
    {
        private string _Address;
        private string _AddressExt;
        private int _Nodeid;
        private string _Ip_port;
        private string _Baudrate;
        private string _Controllerid;
        private string _Controllername;
        private int _AuthLen;
        private string _ControllerModel;
        /// <summary>
        /// Used until ControllerTimeout is set.
        /// </summary>
        private int _ControllerTimeout = 5000;
        private uint _CommHandle;
        /// <summary>
        /// Holds the same array reference given to BAgentCode, so later changes the caller makes to
        /// that array show through here.
        /// </summary>
        private byte[] _bAgentCode;
        private bool _bIsDownAll;

        private string _specialtext;
        private string _sdisplaycolor;

        //for sql search
        private string _sDoor_id;
        private string _sDoor_id2;

        private string _ReaderIn_ID;
        private string _ReaderOut_ID;

        //for login
        private int _prevRecord;
        private string _loginuser;
        private string _loginpassword;
        private string _loginid;
        private bool _needlogin = false;

        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        public string AddressExt
        {
            get { return _AddressExt; }
            set { _AddressExt = value; }
        }
        

        public int Nodeid
        {
            get { return _Nodeid; }
            set { _Nodeid = value; }
        }

        public string Ip_port
        {
            get { return _Ip_port; }
            set { _Ip_port = value; }
        }

        public string Baudrate
        {
            get { return _Baudrate; }
            set { _Baudrate = value; }
        }

        public string Controllerid
        {
            get { return _Controllerid; }
            set { _Controllerid = value; }
        }

        public string Controllername
        {
            get { return _Controllername; }
            set { _Controllername = value; }
        }

        public int AuthLen
        {
            get { return _AuthLen; }
            set { _AuthLen = value; }
        }

        public string ControllerModel
        {
            get { return _ControllerModel; }
            set { _ControllerModel = value; }
        }

        public int ControllerTimeout
        {
            get { return _ControllerTimeout; }
            set { _ControllerTimeout = value; }
        }

        public uint CommHandle
        {
            get { return _CommHandle; }
            set { _CommHandle = value; }
        }

        /// <summary>
        /// Both getter and setter pass the array reference through without copying it.
        /// </summary>
        public byte[] BAgentCode
        {
            get { return _bAgentCode; }
            set { _bAgentCode = value; }
        }

        public bool BIsDownAll
        {
            get { return _bIsDownAll; }
            set { _bIsDownAll = value; }
        }

        public string Specialtext
        {
            get { return _specialtext; }
            set { _specialtext = value; }
        }

        public string Sdisplaycolor
        {
            get { return _sdisplaycolor; }
            set { _sdisplaycolor = value; }
        }

        public string SDoor_id
        {
            get { return _sDoor_id; }
            set { _sDoor_id = value; }
        }

        public string SDoor_id2
        {
            get { return _sDoor_id2; }
            set { _sDoor_id2 = value; }
        }

        public string ReaderIn_ID
        {
            get { return _ReaderIn_ID; }
            set { _ReaderIn_ID = value; }
        }

        public string ReaderOut_ID
        {
            get { return _ReaderOut_ID; }
            set { _ReaderOut_ID = value; }
        }

        /// <summary>
        /// String concatenation treats a null part as empty, so with only Controllername set the
        /// result is that name alone, and with neither set it is an empty string.
        /// </summary>
        public override string ToString()
        {
            return Controllername + Specialtext;
        }

        public int PrevRecord
        {
            get { return _prevRecord; }
            set { _prevRecord = value; }
        }

        public string Loginuser
        {
            get { return _loginuser; }
            set { _loginuser = value; }
        }

        public string Loginpassword
        {
            get { return _loginpassword; }
            set { _loginpassword = value; }
        }

        public string Loginid
        {
            get { return _loginid; }
            set { _loginid = value; }
        }

        /// <summary>
        /// Control by UI whether login or not
        /// </summary>
        public bool Needlogin
        {
            get { return false; }
            set { _needlogin = value; }
        }
    }
}
