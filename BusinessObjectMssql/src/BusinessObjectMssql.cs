/*
 * Base for table-specific data objects. The constructor picks a connection string from the XML
 * settings, and subclasses build a SELECT from their own column list plus the WHERE and ORDER BY
 * text that BindWhere and BindOrder build from WhereList and OrderByList. Callers fill those lists
 * with raw SQL fragments before calling DoSelect. DoSQLCmd and DoMultiInsert run caller-supplied
 * SQL, each opening and disposing its own DBAccessor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CommLibrary;
using System.Data.SqlClient;
using PersistentMSsql;

namespace BusinessObjectMssql
{
    public class BusinessObjectMssql : IBusinessObject, IDisposable
    {
        /// <summary>
        /// Each item is a raw SQL condition; BindWhere casts every item to string, so a non-string
        /// item throws there.
        /// </summary>
        private ArrayList _WhereList;
        /// <summary>
        /// Each item is a column expression such as "Dep_Id desc", joined with commas by BindOrder.
        /// </summary>
        private ArrayList _OrderByList;

	    private string _ConnStr = null;
        private string _SqlStr = null;

        public BusinessObjectMssql()
        {
            XmlINI INI = new XmlINI();
            string _DataBaseType = INI.GetKey("DataBaseType", "MSSQL");
            // Upper-casing lets the checks below match any letter case; any value other than MSSQL
            // or ACCESS aborts construction.
            _DataBaseType = _DataBaseType.ToUpper();
            if (_DataBaseType.Equals("MSSQL"))
            {
                this.ConnStr = INI.GetKey("ConnStrMSSQL", "");
            }
            else if (_DataBaseType.Equals("ACCESS"))
            {
                this.ConnStr = INI.GetKey("ConnStrAccess", "");
            }
            else
            {
                throw new Exception("The DataBase is Error.");
            }

            if (this._WhereList == null)
                this._WhereList = new ArrayList();
            if (this._OrderByList == null)
                _OrderByList = new ArrayList();

            // On a machine whose name contains this substring, a custom connection string replaces
            // the one above, but only if its third '='-separated segment is an existing file. For
            // example, "Provider=X;Data Source=C:\d.mdb" splits into three parts, the last being
            // C:\d.mdb. A value with fewer than two '=' signs makes the index throw.
            if (System.Environment.MachineName.Contains("KANGAROO"))
            {
                string _specailpath = INI.GetKey("ConnStrCust", "");
                if (_specailpath != "")
                {
                    string _portpath = _specailpath.Split('=')[2];
                    if (File.Exists(_portpath))
                    {
                        ConnStr = _specailpath;

                    }
                }
            }
            if (INI != null)
                INI = null;
        }

        #region IBusinessObject 成员
        public string ConnStr
        {
            get
            {
                return this._ConnStr;
            }
            set
            {
                this._ConnStr = value;
            }
        }
	    protected string SqlStr
        {
            get
            {
                return this._SqlStr;
            }
            set
            {
                this._SqlStr = value;
            }
        }	
	
        public ArrayList WhereList
        {
            get
            {
                return this._WhereList;
            }
            set
            {
                this._WhereList = value;
            }
        }
        public ArrayList OrderByList
        {
            get
            {
                return this._OrderByList;
            }
            set
            {
                this._OrderByList = value;
            }
        }

        public void Dispose()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public virtual int DoInsert()
        {
            
            return 0;
        }
        public virtual int DoUpdate()
        {
            return 0;
        }
        public virtual int DoDelete()
        {
            return 0;
        }
        public virtual int DoSelectOne()
        {
            return 0;
        }

        public virtual int DoUpdateSchema()
        {
            return 0;
        }

        public virtual DataSet DoSQLCmd(string ssql)
        {
            // SqlStr is overwritten, so afterwards it holds the last statement this object ran.
            this.SqlStr = ssql;

            DBAccessor objDBAccessor = new DBAccessor(this.ConnStr);
            DataSet ds = new DataSet();
            objDBAccessor.ExecuteQuery(this.SqlStr, CommandType.Text, null, ref ds);
            objDBAccessor.Dispose();
            return ds;

        }
        public virtual DataSet DoSelect()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public virtual int DoSelect(ref DataSet ds)
        {
            return 0;
        }
        /// <summary>
        /// Runs each statement separately, in list order, on one DBAccessor. With bl_bypass true, a
        /// failing statement is skipped and the loop goes on; with false, the first failure is
        /// rethrown as a new Exception carrying only its message, and later statements do not run.
        /// The accessor is disposed either way, and the result is always 0.
        /// </summary>
        public int DoMultiInsert(List<string> cmdText,bool bl_bypass)
        {
            DBAccessor _dbacc = new DBAccessor(ConnStr);
            try
            {
                foreach (string _sql in cmdText)
                {
                    try
                    {
                        _dbacc.ExecuteNonQuery(_sql, System.Data.CommandType.Text, null);
                    }
                    catch (Exception e)
                    {
                        if (!bl_bypass)
                            throw new Exception(e.Message);
                    }
                }

            }
            catch (Exception e1)
            {
                if (!bl_bypass)
                    throw e1;
            }
   
            finally
            {
                _dbacc.Dispose();
            }
            return 0;
        }

        public bool IsValid(out string invalidReason)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsValid()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region 工具方法
        protected string BindWhere()
        {
            // A single space is returned when the list is empty, so subclasses can append the
            // result unconditionally.
            string strRet = " ";
            if (this.WhereList.Count > 0)
            {
                // (1=1) lets every condition take an " and " prefix; e.g. ["Dep_Id='01'",
                // "Emp_No='5'"] gives " where (1=1) and Dep_Id='01' and Emp_No='5'".
                strRet = " where (1=1)";

                foreach (string strPara in this.WhereList)
                {
                    strRet += " and " + strPara;
                }
            }
            return strRet;
        }
        protected string BindOrder()
        {
            string strRet = " ";
            if (this.OrderByList.Count > 0)
            {
                strRet += " order by ";
                foreach (string strPara in this.OrderByList)
                {
                    strRet += strPara + ",";
                }
                // Removes the trailing comma; e.g. ["Dep_Id", "Emp_No desc"] gives "  order by
                // Dep_Id,Emp_No desc".
                strRet = strRet.Remove(strRet.Length - 1, 1);
            }
            return strRet;
        }
        #endregion

    }
}
