/*
 * Reads and writes PatrolRoute rows through DBAccessor, using the connection string, SqlStr and
 * the BindWhere/BindOrder text from the BusinessObjectAccess base. A caller fills the properties
 * and then calls one Do method. That method builds its statement into the shared SqlStr, binds
 * field values as OleDb parameters and runs it on a new accessor. PatrolGroup and PatrolSetup_Id
 * decide whether a call acts on every row carrying one route id or on the single row with a given
 * rowAutoId. Deleting only rewrites IsDelete and the modify stamp, so no row is removed.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using PersistentAccess;


namespace BusinessObjectAccess
{
    public class Partolroute : BusinessObjectAccess 
    {
        #region Defined variables
        /// <summary>
        /// An empty string here makes DoUpdate rewrite the route-level columns of every row sharing
        /// the route id. Any other value, null included because null is not equal to "", makes it
        /// rewrite the one row chosen by rowAutoId.
        /// </summary>
        private string _PatrolSetup_Id;
        private string _PatrolName;
        private string _IsDelete;
        private string _PatrolPreTime;
        private string _patrollog_id;
        /// <summary>
        /// Route id that is written to the PatrolRoute_Id column on insert, and used as the match
        /// value when DoDelete or DoUpdate act on a whole route.
        /// </summary>
        private string _patrolrotue_id;
        private string _patrolpeople;
        private string _RouteName;
        private string _ModifyMan;
        /// <summary>
        /// Bound as an OleDb DBDate parameter, which carries year, month and day only; the time of
        /// day is sent separately in ModifyTime.
        /// </summary>
        private DateTime _ModifyDate;
        private string _ModifyTime;
        private string _patrolcard_id;
        private string _startpatroltime;
        private string _endpatroltime;
        private string _isovernight;
        private string _patroldate;
        private string _patrolname;
        private string _deploydevice_id;
        private string _patrolstatus;
        /// <summary>
        /// Integer key of one PatrolRoute row, used by DoDelete and DoUpdate whenever they are not
        /// acting on a whole route.
        /// </summary>
        private int _rowAutoId;
        /// <summary>
        /// Mode switch rather than a column value. "PatrolGroup" makes DoDelete mark every row of a
        /// route and makes DoSelect list route headers. "PatrolDetail" picks DoSelect's three-table
        /// query.
        /// </summary>
        private string _PatrolGroup;
        #endregion

        #region Properties

        public string PatrolSetup_Id
        {
            get { return _PatrolSetup_Id; }
            set { _PatrolSetup_Id = value; }
        }
        public string PatrolName
        {
            get { return _PatrolName; }
            set { _PatrolName = value; }
        }
        public string IsDelete
        {
            get { return _IsDelete; }
            set { _IsDelete = value; }
        }
        public string PatrolPreTime
        {
            get { return _PatrolPreTime; }
            set { _PatrolPreTime = value; }
        }
        public string Patrollog_id
        {
            get { return _patrollog_id; }
            set { _patrollog_id = value; }
        }
        public string Patrolrotue_id
        {
            get { return _patrolrotue_id; }
            set { _patrolrotue_id = value; }
        }
        public string Patrolpeople
        {
            get { return _patrolpeople; }
            set { _patrolpeople = value; }
        }
        public string RouteName
        {
            get { return _RouteName; }
            set { _RouteName = value; }
        }
        public string ModifyMan
        {
            get { return _ModifyMan; }
            set { _ModifyMan = value; }
        }
        public DateTime ModifyDate
        {
            get { return _ModifyDate; }
            set { _ModifyDate = value; }
        }
        public string ModifyTime
        {
            get { return _ModifyTime; }
            set { _ModifyTime = value; }
        }
        public string Patrolcard_id
        {
            get { return _patrolcard_id; }
            set { _patrolcard_id = value; }
        }
        public string Startpatroltime
        {
            get { return _startpatroltime; }
            set { _startpatroltime = value; }
        }
        public string Endpatroltime
        {
            get { return _endpatroltime; }
            set { _endpatroltime = value; }
        }
        public string Isovernight
        {
            get { return _isovernight; }
            set { _isovernight = value; }
        }
        public string Patroldate
        {
            get { return _patroldate; }
            set { _patroldate = value; }
        }
        public string Patrolname
        {
            get { return _patrolname; }
            set { _patrolname = value; }
        }
        public string Deploydevice_id
        {
            get { return _deploydevice_id; }
            set { _deploydevice_id = value; }
        }
        public string Patrolstatus
        {
            get { return _patrolstatus; }
            set { _patrolstatus = value; }
        }
        public int rowAutoId
        {
            get { return _rowAutoId; }
            set { _rowAutoId = value; }
        }
        public string PatrolGroup
        {
            get { return _PatrolGroup; }
            set { _PatrolGroup = value; }
        }
        #endregion
        /// <summary>
        /// Marks rows as deleted by writing the caller's IsDelete value together with the modify
        /// stamp. DoSelect's route list keeps only rows whose IsDelete is '1', so writing any other
        /// value hides them there. Returns the affected-row count, so 0 means nothing matched.
        /// </summary>
        public override int DoDelete()
        {
            if (PatrolGroup == "PatrolGroup")
            {
                DBAccessor accessor1 = new DBAccessor(ConnStr);
                // Matches on Patrolroute_id, so every row carrying that route id gets the same
                // flag and stamp, whatever its PatrolSetup_Id.
                SqlStr = " UPDATE  PatrolRoute  SET " +
                         "[IsDelete]=@IsDelete,[ModifyMan]=@ModifyMan,[ModifyDate]=@ModifyDate,[ModifyTime]=@ModifyTime where [Patrolroute_id]=@Patrolrotue_id";
                //創建參數集
                OleDbParameter[] PrmtAry1 ={accessor1.MakeInParam("@IsDelete", OleDbType.VarChar, 1, _IsDelete),
                                            accessor1.MakeInParam("@ModifyMan", OleDbType.VarChar, 10, _ModifyMan),     
                                            accessor1.MakeInParam("@ModifyDate", OleDbType.DBDate, 0, _ModifyDate),     
                                            accessor1.MakeInParam("@ModifyTime", OleDbType.VarChar, 10, _ModifyTime),     
                                            accessor1.MakeInParam("@Patrolrotue_id", OleDbType.VarChar, 10, _patrolrotue_id)     
                                        };
                //返回數據庫操作受影響的行數
                int i1 = accessor1.ExecuteNonQuery(SqlStr, CommandType.Text, PrmtAry1);
                accessor1.Dispose();

                return i1;
            } 
            else
            {
                // Per-row variant: the WHERE compares rowAutoId as an Integer parameter, so only
                // rows with that exact id change.
                SqlStr = " UPDATE  PatrolRoute  SET " +
                         "[IsDelete]=@IsDelete,[ModifyMan]=@ModifyMan,[ModifyDate]=@ModifyDate,[ModifyTime]=@ModifyTime where [rowAutoId]=@rowAutoId";

                //創建數據庫存取對象
                DBAccessor accessor = new DBAccessor(ConnStr);
                OleDbParameter[] PrmtAry ={accessor.MakeInParam("@IsDelete", OleDbType.VarChar, 1, _IsDelete),
                                            accessor.MakeInParam("@ModifyMan", OleDbType.VarChar, 10, _ModifyMan),     
                                            accessor.MakeInParam("@ModifyDate", OleDbType.DBDate, 0, _ModifyDate),     
                                            accessor.MakeInParam("@ModifyTime", OleDbType.VarChar, 10, _ModifyTime),     
                                            accessor.MakeInParam("@rowAutoId", OleDbType.Integer, 0, _rowAutoId)     
                                        };
                //返回數據庫操作受影響的行數
                int i = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, PrmtAry);
                accessor.Dispose();

                return i;
            }
        }//end Delete
        /// <summary>
        /// Builds one of two queries from PatrolGroup, appends the base WHERE and ORDER text and
        /// returns the filled DataSet. "PatrolGroup" lists each distinct route id, name and
        /// PatrolPreTime among live rows whose PatrolSetup_Id is empty, i.e. route headers not tied
        /// to a setup. "PatrolDetail" reads PatrolSetup, PatrolRoute and DeployDevice with no join
        /// condition of its own, so rows are paired only by what BindWhere appends.
        /// </summary>
        public override DataSet DoSelect()
        {
            //創建數據庫存取對象
            DBAccessor accessor = new DBAccessor(ConnStr);

            if (PatrolGroup == "PatrolGroup")
                SqlStr = "Select distinct Patrolroute_id, RouteName,PatrolPreTime from PatrolRoute where IsDelete = '1' and PatrolSetup_Id = '' ";
            else if (PatrolGroup == "PatrolDetail") 
                SqlStr = "Select A.PatrolSetup_Id, A.IsDelete, B.PatrolSetUp_Id, A.Patrolname, B.PatrolSetUp_Id, B.rowAutoID FROM PatrolSetup A, PatrolRoute B,DeployDevice C "; 

            SqlStr = SqlStr + BindWhere() + BindOrder();

            DataSet ds = new DataSet();
            accessor.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            accessor.Dispose();

            return ds;
        }
        /// <summary>
        /// Returns the next PatrolRoute_Id as a ten-digit zero-padded string. CLNG turns each
        /// stored id into a number, so the maximum is numeric, and any BindWhere conditions narrow
        /// which rows are searched. Example: a maximum of 41 gives Convert.ToDecimal("41") + 1 =
        /// 42, formatted "0000000042". An empty table makes max return NULL, whose ToString is "",
        /// so the result is "0000000001".
        /// </summary>
        public string MaxSerialNo()
        {
            SqlStr = "SELECT max(CLNG(PatrolRoute_Id))  FROM PatrolRoute ";
            SqlStr = SqlStr + BindWhere() + BindOrder();

            //創建數據庫存取對象
            DBAccessor accessor = new DBAccessor(ConnStr);
            DataSet ds = new DataSet();
            accessor.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);

            //獲取查詢結果第一行第一列，若未取到,返回0000000001
            string MaxNo = ds.Tables[0].Rows[0][0].ToString();
            // The format pads to at least ten digits; a larger number is printed in full, not cut.
            if (MaxNo == "") { MaxNo = "0000000001"; } else { MaxNo = string.Format("{0:0000000000}", Convert.ToDecimal(MaxNo) + 1); }
            return MaxNo;
        }
        /// <summary>
        /// Inserts one row from the current fields. PatrolRoute_Id is whatever the caller put in
        /// Patrolrotue_id, because this method does not call MaxSerialNo itself. PatrolPreTime is a
        /// string bound as an Integer parameter, so it has to hold text that converts to an integer
        /// when the statement runs.
        /// </summary>
        public override int DoInsert()
        {
            //生成數據庫操作語句
            SqlStr = " insert into  PatrolRoute([PatrolRoute_Id],[PatrolSetup_Id],[RouteName],[PatrolPreTime],[IsDelete],[ModifyMan],[ModifyDate],[ModifyTime] ) values (@PatrolRoute_Id,@PatrolSetup_Id,@RouteName,@PatrolPreTime,@IsDeletel,@ModifyMan,@ModifyDate,@ModifyTime )";

            //創建數據庫存取對象
            DBAccessor accessor = new DBAccessor(ConnStr);
            
            //創建參數集
            OleDbParameter[] PrmtAry ={accessor.MakeInParam("@PatrolRoute_Id", OleDbType.VarChar, 10, _patrolrotue_id),
                                       accessor.MakeInParam("@PatrolSetup_Id", OleDbType.VarChar, 10, _PatrolSetup_Id),    
                                       accessor.MakeInParam("@RouteName", OleDbType.VarChar, 10, _RouteName),    
                                       accessor.MakeInParam("@PatrolPreTime", OleDbType.Integer, 0, _PatrolPreTime),
                                       accessor.MakeInParam("@IsDelete", OleDbType.VarChar, 1, _IsDelete),   
                                       accessor.MakeInParam("@ModifyMan", OleDbType.VarChar, 10, _ModifyMan),     
                                       accessor.MakeInParam("@ModifyDate", OleDbType.DBDate, 0, _ModifyDate),     
                                       accessor.MakeInParam("@ModifyTime", OleDbType.VarChar, 10, _ModifyTime)    
                                      };
            //返回數據庫操作受影響的行數
            int i = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, PrmtAry);
            accessor.Dispose();

            return i;

        }//end insert
        /// <summary>
        /// Picks the update by PatrolSetup_Id. For an empty string, it rewrites the name,
        /// PatrolPreTime and modify stamp on every row of the route and leaves IsDelete and setup
        /// links alone. Otherwise it rewrites every column of the single row matched by rowAutoId,
        /// including its route and setup ids, so that row can be moved to another route or setup.
        /// </summary>
        public override int DoUpdate()
        {
            if (PatrolSetup_Id == "")
            {
                SqlStr = " UPDATE  PatrolRoute  SET " +
                         "[RouteName]=@RouteName,[PatrolPreTime]=@PatrolPreTime,[ModifyMan]=@ModifyMan,[ModifyDate]=@ModifyDate,[ModifyTime]=@ModifyTime " +
                         "where [Patrolroute_id]=@Patrolrotue_id ";

                //創建數據庫存取對象
                DBAccessor accessor = new DBAccessor(ConnStr);

                //創建參數集
                OleDbParameter[] PrmtAry ={accessor.MakeInParam("@RouteName", OleDbType.VarChar, 10, _RouteName),
                                            accessor.MakeInParam("@PatrolPreTime", OleDbType.Integer, 0, _PatrolPreTime),
                                            accessor.MakeInParam("@ModifyMan", OleDbType.VarChar, 10, _ModifyMan),     
                                            accessor.MakeInParam("@ModifyDate", OleDbType.DBDate, 0, _ModifyDate),     
                                            accessor.MakeInParam("@ModifyTime", OleDbType.VarChar, 10, _ModifyTime),     
                                            accessor.MakeInParam("@Patrolrotue_id", OleDbType.VarChar, 10, _patrolrotue_id)     
                                        };
                //返回數據庫操作受影響的行數
                int i = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, PrmtAry);
                accessor.Dispose();

                return i;
            }
            else
            {
                SqlStr = " UPDATE  PatrolRoute  SET " +
                         "[PatrolRoute_Id]=@PatrolRoute_Id, [PatrolSetup_Id]=@PatrolSetup_Id,[RouteName]=@RouteName," +
                         "[PatrolPreTime]=@PatrolPreTime,[IsDelete]=@IsDelete,[ModifyMan]=@ModifyMan,[ModifyDate]=@ModifyDate,[ModifyTime]=@ModifyTime where [rowAutoId]=@rowAutoId ";

                //創建數據庫存取對象
                DBAccessor accessor = new DBAccessor(ConnStr);
                // Nine parameters in the statement's placeholder order, with rowAutoId last
                // because its placeholder sits in the WHERE clause.
                OleDbParameter[] PrmtAry ={accessor.MakeInParam("@PatrolRoute_Id", OleDbType.VarChar, 10, _patrolrotue_id),
                                            accessor.MakeInParam("@PatrolSetup_Id", OleDbType.VarChar, 10, _PatrolSetup_Id),    
                                       accessor.MakeInParam("@RouteName", OleDbType.VarChar, 10, _RouteName),    
                                       accessor.MakeInParam("@PatrolPreTime", OleDbType.Integer, 0, _PatrolPreTime),    
                                       accessor.MakeInParam("@IsDelete", OleDbType.VarChar, 1, _IsDelete),     
                                       accessor.MakeInParam("@ModifyMan", OleDbType.VarChar, 10, _ModifyMan),     
                                       accessor.MakeInParam("@ModifyDate", OleDbType.DBDate, 0, _ModifyDate),     
                                       accessor.MakeInParam("@ModifyTime", OleDbType.VarChar, 10, _ModifyTime),     
                                       accessor.MakeInParam("@rowAutoId", OleDbType.Integer, 0, _rowAutoId)     
                                      };
                //返回數據庫操作受影響的行數
                int i = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, PrmtAry);
                accessor.Dispose();

                return i;
            }

        }//end Update
    }
}
