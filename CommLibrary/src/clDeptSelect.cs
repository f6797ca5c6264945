/*
 * Holds one department as plain settable strings: its code, number and name, plus the code and
 * number of its parent department. ToString returns only the name, so controls that display items
 * through ToString show the department name.
 */
namespace CommLibrary
{
    public class clDeptSelect
    {
        //部門代碼
        private string _depcode;        
        public string Depcode
        {
            get { return _depcode; }
            set { _depcode = value; }
        }
        //上層部門代碼
        private string _parentcode;        
        public string Parentcode
        {
            get { return _parentcode; }
            set { _parentcode = value; }
        }
        //部門編號
        private string _depno;        
        public string Depno
        {
            get { return _depno; }
            set { _depno = value; }
        }
        //部門名稱
        private string _depname;        
        public string Depname
        {
            get { return _depname; }
            set { _depname = value; }
        }
        //上層部門編號
        private string _parentdepno;        
        public string Parentdepno
        {
            get { return _parentdepno; }
            set { _parentdepno = value; }
        }
        //初始化
        public clDeptSelect() 
        { }
        /// <summary>
        /// The parameter order is code, number, name, parent code, parent number, which differs
        /// from the order of the fields, so positional callers must follow this order.
        /// </summary>
        public clDeptSelect(string depcode, string depno, string depname, string parentdepcode, string parentdepno)
        {
            _depcode = depcode;
            _depno = depno;
            _depname = depname;           
            _parentcode = parentdepcode;
            _parentdepno = parentdepno;
        }
        public override string ToString()
        {
           // Returns null when no name has been set.
           return _depname;
        }
    }
}
