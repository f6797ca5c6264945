/*
 * Holds one card record as plain read-write properties, each over its own private field: card
 * number, password, integer status, user name and employee number. No setter checks, trims or
 * converts its value, so null and empty strings pass through unchanged.
 */
namespace CommLibrary
{
    public class CLegalCard_RAC960
    {
        private string mCardNo;
        private string mPassword;
        private int mStatus;
        private string mUserName;
        private string mEmp_No;

        public string CardNo
        {
            get { return mCardNo; }
            set { mCardNo = value; }
        }
        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }
        public int Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }
        public string UserName
        {
            get { return mUserName; }
            set { mUserName = value; }
        }
        public string Emp_No
        {
            get { return mEmp_No; }
            set { mEmp_No = value; }
        }
    }
}
