using System.Collections.Generic;
using System.Data;

namespace TorleRel
{
    /// <summary>
    /// Shared contract of DataSourceAccess and DataSourceMSSQL, so callers can switch database
    /// without changing calls.
    /// </summary>
    public interface IBusinessObjectII
    {
        string ConnStr
        {
            get;
        }
        /// <summary>
        /// 新增记录 包括主表和子表
        /// </summary>
        /// <param name="inSql">Sql语句</param>
        /// <returns>0 : 正常 ； -1 ：非正常</returns>
        int DoInsert(string inSql);

        /// <summary>
        /// 更新记录 包括主表和子表
        /// </summary>
        /// <param name="inSql">Sql语句</param>
        /// <returns>0 : 正常 ； -1 ：非正常</returns>
        int DoUpdate(string inSql);

        /// <summary>
        /// 删除记录 包括主表和子表
        /// </summary>
        /// <param name="inSql">Sql语句</param>
        /// <returns>0 : 正常 ； -1 ：非正常</returns>
        int DoDelete(string inSql);

        int DoSelect(string inSql, ref DataSet outDs);
        DataSet DoSelect(string inSql);
        int DoSelectOne(string inSql, ref DataRow outDR);
        DataRow DoSelectOne(string inSql);

        /// <summary>
        /// The list overload runs every statement in one transaction and returns 0 or -1.
        /// </summary>
        int ExecuteNoQuery(List<string> SQLStringList);
        int ExecuteNoQuery(string sqlcmd);
        DataSet ExecuteQuery(string sqlcmd);
        object ExecuteScalar(string sqlcmd);
        /// <summary>
        /// Returns the next ten-digit key after the column's maximum.
        /// </summary>
        string NewGen10(string keyName, string tblName);

        int DoUpdateSchema();
        bool IsValid(out string invalidReason);
        bool IsValid();

        void BeginTransaction();
        void RollBackTransaction();
        void CommitTransaction();
    }
}
