/*
 * Describes an accessor for SQL Server that runs text or stored-procedure commands with parameter
 * arrays and returns an int result, a filled DataSet or a reader; callers can group these calls
 * with begin, commit and rollback of a transaction.
 */
using System.Data.SqlClient;
using System.Data;


namespace PersistentMssql
{
    interface IDBAccessorMSSQL
    {
        int CommandTimeout { get; set; }
        SqlConnection Connection { get; set; }
        string ConnectionString { get; set; }
        SqlTransaction Transaction { get; set; }

        int ExecuteNonQuery(string query, CommandType queryType, SqlParameter[] param);
        int ExecuteQuery(string query, CommandType queryType, SqlParameter[] param, ref DataSet ds);
        SqlDataReader GetReader(string query, CommandType queryType, SqlParameter[] param);
        SqlParameter MakeInParam(string ParamName, SqlDbType DbType, int Size, object Value);
        SqlTransaction BeginTransaction();
        void RollBackTransaction();
        void CommitTransaction();
        void Dispose();
    }
}
