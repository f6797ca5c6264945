/*
 * Runs plain SQL text against an OLE DB database for the IBusinessObjectII contract. Every call is
 * handed to one DBAccessor, built from the connection string, with command type Text and no
 * parameters. Inserts, updates, deletes and single statements go to its ExecuteNonQuery, and
 * selects go to ExecuteQuery, which fills a DataSet. ExecuteScalar supplies the maximum key that
 * NewGen10 turns into the next number. Callers bracket their own work with BeginTransaction
 * followed by CommitTransaction or RollBackTransaction, while the list form of ExecuteNoQuery
 * opens and finishes a transaction by itself.
 */
using System;
using System.Collections.Generic;
using PersistentAccess;
using System.Data;
using System.Data.OleDb;

namespace TorleRel
{
    public class DataSourceAccess : IBusinessObjectII
    {
        #region 数据库连接
        private OleDbTransaction _transaction;
        private string _ConnStr = null;
        private DBAccessor da = null;
        /// <summary>
        /// The accessor is only created for a non-empty string; with null or empty input both
        /// fields stay null, so every query member depends on a real connection string here.
        /// </summary>
        public DataSourceAccess(string inConnStr)
        {
            if (!string.IsNullOrEmpty(inConnStr))
            {
                _ConnStr = inConnStr;
                da = new DBAccessor(_ConnStr);
            }
        }
        #endregion

        #region 执行SQL语句（不含参数）
        public int DoInsert(string inSql)
        {
            int ret = da.ExecuteNonQuery(inSql, CommandType.Text, null);
            return ret;
        }
        public int DoUpdate(string inSql)
        {
            int ret = da.ExecuteNonQuery(inSql, CommandType.Text, null);
            return ret;
        }
        public int DoDelete(string inSql)
        {
            int ret = da.ExecuteNonQuery(inSql, CommandType.Text, null);
            return ret;
        }
        #endregion

        #region 查询SQL语句（不含参数）

        /// <summary>
        /// Fills the caller's DataSet and returns the accessor's result unchanged.
        /// </summary>
        public int DoSelect(string inSql, ref DataSet outDs)
        {
            int ret = da.ExecuteQuery(inSql, CommandType.Text, null, ref outDs);
            return ret;
        }
        public DataSet DoSelect(string inSql)
        {
            DataSet outDs = new DataSet();
            da.ExecuteQuery(inSql, CommandType.Text, null, ref outDs);
            return outDs;
        }

        /// <summary>
        /// A positive accessor result is taken to mean at least one row, and the first row of the
        /// first table is handed back; otherwise outDR becomes null.
        /// </summary>
        public int DoSelectOne(string inSql, ref DataRow outDR)
        {
            DataSet out_ds = new DataSet();
            int ret = da.ExecuteQuery(inSql, CommandType.Text, null, ref out_ds);
            if (ret > 0)
                outDR = out_ds.Tables[0].Rows[0];
            else
                outDR = null;
            return ret;
        }
        public DataRow DoSelectOne(string inSql)
        {
            DataSet out_ds = new DataSet();
             int ret = da.ExecuteQuery(inSql, CommandType.Text, null, ref out_ds);
            if (ret > 0)
                return out_ds.Tables[0].Rows[0];
            else
                return null;
        }
        #endregion

        #region 更新数据库模式
        public int DoUpdateSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region 数据库有效性
        public bool IsValid(out string invalidReason)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public bool IsValid()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region 连接字符串
        public string ConnStr
        {
            get { return _ConnStr; }
            // Only the stored string changes; the accessor built in the constructor keeps the
            // string it was given.
            set { _ConnStr = value; }
        }
        #endregion

        #region 数据库事务
        public void BeginTransaction()
        {
            // Pair each call with a later CommitTransaction or RollBackTransaction.
            _transaction = da.BeginTransaction();
        }
        public void RollBackTransaction()
        {
            da.RollBackTransaction();
        }
        public void CommitTransaction()
        {
            da.CommitTransaction();
        }

        #endregion

        #region 执行delete, update 或 insert操作
        // 执行SQL语句，与动态传入的批量删除，修改，新建            
        public int ExecuteNoQuery(List<string> SQLStringList)
        {
            #region 处理
            da.BeginTransaction();
            try
            {
                foreach (string sql in SQLStringList)
                {
                    // Entries whose trimmed length is 0 or 1, such as "", "  " or ";", are skipped
                    // rather than sent.
                    if (sql.Trim().Length > 1)
                    {
                        int i = da.ExecuteNonQuery(sql, CommandType.Text, null);
                    }
                }
                da.CommitTransaction();
                return 0;
            }
            catch (OleDbException)
            {
                // An OleDbException from any statement undoes the whole batch. Either all sent
                // statements are committed and the result is 0, or none are and the result is -1.
                // Other exception types are not caught here.
                da.RollBackTransaction();
                return -1;
            }
            #endregion
        }
        /// <summary>
        /// 执行sql语句，delete update insert 操作
        /// </summary>
        /// <param name="sqlcmd">执行的sql语句</param>
        /// <returns>成功返回值大于0 失败返回值小于0</returns>
        public int ExecuteNoQuery(string sqlcmd)
        {
            int i = da.ExecuteNonQuery(sqlcmd, CommandType.Text, null);
            return i;
        }
        #endregion

        #region 查询 返回dateset
        /// <summary>
        /// 执行查询操作 select 操作 不区分大小写
        /// </summary>
        /// <param name="sqlcmd">查询的sql语句</param>
        public DataSet ExecuteQuery(string sqlcmd)
        {
            DataSet ds = new DataSet();
            da.ExecuteQuery(sqlcmd, CommandType.Text, null, ref ds);
            // Expects at least one result table; turning CaseSensitive off makes later Select and
            // filter comparisons on it ignore letter case.
            ds.Tables[0].CaseSensitive = false;
            return ds;
        }
        #endregion

        #region 查询表头信息，默认取第一行第一列信息
        /// <summary>
        /// 执行查询操作，返回第一行第一列结果
        /// </summary>
        /// <param name="sqlcmd">sql 语句</param>
        public object ExecuteScalar(string sqlcmd)
        {
            object obj = da.ExecuteScalar(sqlcmd, CommandType.Text, null);
            return obj;
        }
        #endregion

        #region 获取新编号 传入 字段名称String
        /// <summary>
        /// Name of new num / 生成新编号
        /// </summary>
        /// <param name="keyName">字段名称</param>   
        /// <param name="tblName">表名</param>   
        /// <returns>newnum</returns>   
        public string NewGen10(string keyName, string tblName)
        {

            // CLNG converts the key text to a long in the database, so "0000000009" and
            // "0000000010" compare as 9 and 10.
            string str7 = "select max(CLNG(" + keyName + ")) from " + tblName;

            object o = ExecuteScalar(str7);

            // MAX over no rows comes back as DBNull, so an empty table starts numbering at one.
            if (o is System.DBNull)
                return "0000000001";
            else
            {
                int num = 0;
                num = Convert.ToInt32(o);
                num++;
                // Pads to ten digits: a maximum of 41 becomes 42 and then "0000000042".
                return String.Format("{0:0000000000}", num);
            }

        }
        #endregion
    }
}
