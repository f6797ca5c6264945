/*
 * Base class for business objects: it holds a connection string, a SQL string and two lists of SQL
 * fragments for WHERE and ORDER BY. The constructor reads the connection string from
 * clHAMSConnection.HAMSString and starts both lists empty. Subclasses override the Do* and IsValid
 * virtuals, which here return 0 or throw. They fill WhereList and OrderByList, then append
 * BindWhere() and BindOrder() to their SQL text. Dispose sets both lists to null, so the Bind
 * methods can only be used before it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;

using CommLibrary;

namespace BusinessObjectAccess
{
    /// <summary>
    /// BusinessObject 提供一些基本屬性與方法的介面。
    /// </summary>
    /// 
    public class BusinessObjectAccess : IBusinessObject, IDisposable
    {
        #region Properties

        #region abstract
        private string _ConnStr = null;
        private string _SqlStr = null;
        private ArrayList _WhereList;
        private ArrayList _OrderByList;
        #endregion


        public BusinessObjectAccess()
        {
            XmlINI aIni = new XmlINI();
            ConnStr = CommLibrary.clHAMSConnection.HAMSString;
            aIni = null;

            // Both lists start empty, so BindWhere and BindOrder return a single space until a
            // subclass adds entries.
            if (this._WhereList == null)
                this._WhereList = new ArrayList();


            if (_OrderByList == null)
                _OrderByList = new ArrayList();
        }

        public string ConnStr
        {
            get { return this._ConnStr; }
            set { this._ConnStr = value; }
        }

        protected string SqlStr
        {
            get { return this._SqlStr; }
            set { this._SqlStr = value; }
        }

        public ArrayList WhereList
        {
            get { return _WhereList; }
            set { _WhereList = value; }
        }

        public ArrayList OrderByList
        {
            get { return _OrderByList; }
            set { _OrderByList = value; }
        }
        #endregion


        /// <summary>
        /// 執行新增物件
        /// </summary>
        /// <returns>表示新增的資料量</returns>
        public virtual int DoInsert()
        {
            return 0;
        }

        /// <summary>
        /// 執行修改物件
        /// </summary>
        /// <returns>表示更新的資料量</returns>
        public virtual int DoUpdate()
        {
            return 0;
        }

        /// <summary>
        /// 執行刪除物件
        /// </summary>
        /// <returns>表示被刪除的資料量</returns>
        public virtual int DoDelete()
        {
            return 0;
        }

        /// <summary>
        /// 執行查詢物件
        /// </summary>
        /// <returns>表示被查詢的資料量</returns>
        public virtual int DoSelectOne()
        {
            return 0;
        }

        /// <summary>
        /// 執行查詢物件
        /// </summary>
        /// <returns>查詢後的結果</returns>
        public virtual DataSet DoSelect()
        {
            // Unlike the ref overload, which returns 0, this overload throws unless a subclass
            // overrides it.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 執行查詢物件
        /// </summary>
        /// <param name="ds">查詢後的結果存放位置</param>
        /// <returns>表示被查詢的資料量</returns>
        public virtual int DoSelect(ref DataSet ds)
        {
            return 0;
        }

        /// <summary>
        /// 儲存前的檢查。
        /// 若為False 表示不可儲存
        /// </summary>
        /// <returns></returns>
        public bool BeforeSaveCheck()
        {
            // This method always throws, and it is not virtual, so a subclass can only hide it
            // with new.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 用來更新該物件中，連接到資料庫的資料('所屬哪一張資料表'解析屬性，'資料庫中的欄位名'解析屬性欄位)。
        /// </summary>
        /// <returns></returns>
        public virtual int DoUpdateSchema()
        {
            return 0;
        }
        
        /// <summary>
        /// 判斷物件內容，是否有其它不合法數值，請在此實作。
        /// </summary>
        /// <param name="invalidReason">為何原因不合法</param>
        /// <returns></returns>
        public virtual bool IsValid(out string invalidReason)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public virtual bool IsValid()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 將條件做串接  ex: where (1=1) and colA = '12' and colB = '13'
        /// </summary>
        /// <returns></returns>
        protected string BindWhere()
        {
            // With no conditions this stays a single space, so appending it to a SQL string leaves
            // the query unchanged.
            string aWhereSql = " ";

            if (this.WhereList.Count > 0)
            {
                // The (1=1) lets every condition be added with the same " and " prefix. For
                // example, ["colA = '12'", "colB = '13'"] gives " where (1=1) and colA = '12' and
                // colB = '13'".
                aWhereSql = " where (1=1)";

                // Each entry is cast to string and inserted as written. A non-string entry throws
                // InvalidCastException.
                foreach (string aWhere in this.WhereList)
                {
                    aWhereSql = aWhereSql + " and " + aWhere;
                }
            }
            return aWhereSql;
        }

        /// <summary>
        /// 將排序的條件串接 ex: order by col1, col2
        /// </summary>
        /// <returns></returns>
        protected string BindOrder()
        {
            string aOrderBySql = " ";

            if (this.OrderByList.Count > 0)
            {
                // The result keeps the leading space, so ["col1", "col2"] becomes "  order by
                // col1,col2".
                aOrderBySql += " order by ";

                foreach (string aOrderBy in this.OrderByList)
                {
                    aOrderBySql = aOrderBySql + aOrderBy + ",";
                }
                // This drops the comma left after the last column. It runs only when at least one
                // column was added, so a comma is always there to remove.
                aOrderBySql = aOrderBySql.Remove(aOrderBySql.Length - 1, 1);
            }

            return aOrderBySql;
        }


        #region IDisposable Members
        ///<summary>
        ///Dispose(bool disposing) 執行格式，bool disposing 參數，
        ///若是disposing為true,則表示 Managed和Unmanaged 資源皆可 Dispose；
        /// 若是disposing 為false，則表示 只有Unmanaged資源可被Dispose。
        ///</summary>
        /// <summary>  釋放 Managed和Unmanaged 資源。  </summary> 
        private bool disposed = false;
        /// <summary>
        /// The lists are set to null before the shared cleanup runs. SuppressFinalize then keeps
        /// the finalizer from calling Dispose(false) on an object that is already disposed.
        /// </summary>
        public void Dispose()
        {
            if (_WhereList != null)
                _WhereList = null;
            if (_OrderByList != null)
                _OrderByList = null;
            // 兩個都要 dispose
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes every call after the first do nothing, whether it comes from
            // Dispose or the finalizer.
            if (!disposed)
            {
                if (disposing)
                {
                    // Dispose managed 資源
                }

                // Dispose unmanaged 資源
                disposed = true;
            }
        }

        // Finalizer
        ~BusinessObjectAccess()
        {
            // Passing false means only the unmanaged branch runs, because managed objects may
            // already have been collected when the finalizer runs.
            Dispose(false);
        }

        #endregion
    }
}
