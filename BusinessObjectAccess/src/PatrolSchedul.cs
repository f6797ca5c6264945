/*
 * Stores PatrolSchedul rows, each linking a route id, PatrolPeople and PatrolCard_Id to a
 * SchedulWeek value, start and end times and an IsOverNight flag. A caller fills the properties
 * and calls a Do method, which builds SqlStr, binds OleDb parameters and runs it on a new
 * DBAccessor. Insert writes the caller's PatrolSchedul_Id. Update and delete carry no key of their
 * own and act on whatever rows BindWhere selects. The Patrolroute property only picks which query
 * DoSelect runs.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using PersistentAccess;


namespace BusinessObjectAccess
{
    public class PatrolSchedul : BusinessObjectAccess
    {
        #region Defined variables
        private string _rowAutoID;
        private string _PatrolSchedul_Id;
        private string _PatrolRotue_Id;
        private string _SchedulWeek;
        private string _PatrolPeople;
        private string _PatrolCard_Id;
        private string _IsDelete;
        private string _StartPatrolTime;
        private string _EndPatrolTime;
        private string _IsOverNight;
        private string _ModifyMan;
        private DateTime _ModifyDate;
        private string _ModifyTime;
        /// <summary>
        /// Query selector for DoSelect, either "PatrolGroup" or "PatrolDetail"; no statement here
        /// writes it to a column.
        /// </summary>
        private string _Patrolroute;
        #endregion

        #region Properties

        public string rowAutoID
        {
            get { return _rowAutoID; }
            set { _rowAutoID = value; }
        }
        public string PatrolSchedul_Id
        {
            get { return _PatrolSchedul_Id; }
            set { _PatrolSchedul_Id = value; }
        }
        public string PatrolRotue_Id
        {
            get { return _PatrolRotue_Id; }
            set { _PatrolRotue_Id = value; }
        }
        public string SchedulWeek
        {
            get { return _SchedulWeek; }
            set { _SchedulWeek = value; }
        }
        public string PatrolPeople
        {
            get { return _PatrolPeople; }
            set { _PatrolPeople = value; }
        }
        public string PatrolCard_Id
        {
            get { return _PatrolCard_Id; }
            set { _PatrolCard_Id = value; }
        }
        public string IsDelete
        {
            get { return _IsDelete; }
            set { _IsDelete = value; }
        }
        public string StartPatrolTime
        {
            get { return _StartPatrolTime; }
            set { _StartPatrolTime = value; }
        }
        public string EndPatrolTime
        {
            get { return _EndPatrolTime; }
            set { _EndPatrolTime = value; }
        }
        public string IsOverNight
        {
            get { return _IsOverNight; }
            set { _IsOverNight = value; }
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
        public string Patrolroute
        {
            get { return _Patrolroute; }
            set { _Patrolroute = value; }
        }
       
        #endregion

        /// <summary>
        /// "PatrolGroup" joins live schedules to live route headers (routes whose PatrolSetup_Id is
        /// empty) by route id. It returns each schedule's week, route name, times, overnight flag,
        /// ids, person and card. "PatrolDetail" reads setup names alongside route names from
        /// PatrolSetup and PatrolRoute without a join condition, so how they pair depends on the
        /// conditions BindWhere appends.
        /// </summary>
        public override DataSet DoSelect()
        {
            DBAccessor accessor = new DBAccessor(ConnStr);
            
            if (Patrolroute == "PatrolGroup")
                SqlStr = "Select A.SchedulWeek, B.RouteName, A.StartPatrolTime, A.EndPatrolTime, A.IsOverNight, A.PatrolRotue_Id, A.PatrolSchedul_Id, A.PatrolPeople, A.PatrolCard_Id   " +
                         "from PatrolSchedul A, PatrolRoute B where A.PatrolRotue_Id = B.PatrolRoute_Id and A.IsDelete = '1' and B.IsDelete = '1' and  B.PatrolSetup_Id = '' ";
            else if (Patrolroute == "PatrolDetail") 
                SqlStr = "Select A.PatrolName, B.RouteName, A.PatrolSetup_Id  from PatrolSetup A, PatrolRoute B ";

            SqlStr = SqlStr + BindWhere() + BindOrder();

            DataSet ds = new DataSet();
            accessor.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            accessor.Dispose();
            return ds;
        }
        /// <summary>
        /// Inserts one schedule across twelve columns. PatrolSchedul_Id must already be set,
        /// because nothing in this method assigns it. Declared sizes are one character for
        /// SchedulWeek, IsOverNight and IsDelete, five for each time, and twenty for person and
        /// card.
        /// </summary>
        public override int DoInsert()
        {

            SqlStr = " insert into  PatrolSchedul([PatrolSchedul_Id],[SchedulWeek],[PatrolRotue_Id],[PatrolPeople],[PatrolCard_Id],[StartPatrolTime],[EndPatrolTime],[IsOverNight]," +
                     "  [IsDelete], [ModifyMan], [ModifyDate], [ModifyTime] ) values (@PatrolSchedul_Id,@SchedulWeek,@PatrolRotue_Id,@PatrolPeople,@PatrolCard_Id,@StartPatrolTime,@EndPatrolTime,@IsOverNight,@IsDelete,@ModifyMan,@ModifyDate,@ModifyTime )";

            //創建數據庫存取對象
            DBAccessor accessor = new DBAccessor(ConnStr);

            //創建參數集
            OleDbParameter[] PrmtAry ={accessor.MakeInParam("@PatrolSchedul_Id", OleDbType.VarChar, 10, _PatrolSchedul_Id),
                                       accessor.MakeInParam("@SchedulWeek", OleDbType.VarChar, 1, _SchedulWeek),    
                                       accessor.MakeInParam("@PatrolRotue_Id", OleDbType.VarChar, 10, _PatrolRotue_Id),    
                                       accessor.MakeInParam("@PatrolPeople", OleDbType.VarChar, 20, _PatrolPeople),
                                       accessor.MakeInParam("@PatrolCard_Id", OleDbType.VarChar, 20, _PatrolCard_Id),   
                                       accessor.MakeInParam("@StartPatrolTime", OleDbType.VarChar, 5, _StartPatrolTime),     
                                       accessor.MakeInParam("@EndPatrolTime", OleDbType.VarChar, 5, _EndPatrolTime),     
                                       accessor.MakeInParam("@IsOverNight", OleDbType.VarChar, 1, _IsOverNight),     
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
        /// Writes IsDelete and the modify stamp. The statement has no WHERE clause of its own, so
        /// the rows changed are exactly those matched by BindWhere's text. If that text adds no
        /// condition, every schedule row is marked. Returns how many rows changed.
        /// </summary>
        public override int DoDelete()
        {

            SqlStr = " UPDATE  PatrolSchedul  SET " +
                      "[IsDelete]=@IsDelete, [ModifyMan]=@ModifyMan,[ModifyDate]=@ModifyDate,[ModifyTime]=@ModifyTime ";
            SqlStr = SqlStr + BindWhere() + BindOrder();

            //創建數據庫存取對象
            DBAccessor accessor = new DBAccessor(ConnStr);
            // Four parameters in the order of the SET list.
            OleDbParameter[] PrmtAry ={accessor.MakeInParam("@IsDelete", OleDbType.VarChar, 1, _IsDelete),
                                        accessor.MakeInParam("@ModifyMan", OleDbType.VarChar, 10, _ModifyMan),     
                                        accessor.MakeInParam("@ModifyDate", OleDbType.DBDate, 0, _ModifyDate),     
                                        accessor.MakeInParam("@ModifyTime", OleDbType.VarChar, 10, _ModifyTime)     
                                      };
            //返回數據庫操作受影響的行數
            int i = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, PrmtAry);
            accessor.Dispose();

            return i;
        }//end Delete
        /// <summary>
        /// Rewrites every schedule column except PatrolSchedul_Id, again only on rows selected by
        /// BindWhere. Narrowing the conditions to one schedule before calling is what confines the
        /// change to that schedule.
        /// </summary>
        public override int DoUpdate()
        {
            SqlStr = " UPDATE  PatrolSchedul  SET " +
                  "[SchedulWeek]=@SchedulWeek,[PatrolRotue_Id]=@PatrolRotue_Id,[PatrolPeople]=@PatrolPeople,[PatrolCard_Id]=@PatrolCard_Id,[StartPatrolTime]=@StartPatrolTime,[EndPatrolTime]=@EndPatrolTime,[IsOverNight]=@IsOverNight,[IsDelete]=@IsDelete,[ModifyMan]=@ModifyMan,[ModifyDate]=@ModifyDate,[ModifyTime]=@ModifyTime ";
            SqlStr = SqlStr + BindWhere() + BindOrder();

            //創建數據庫存取對象
            DBAccessor accessor = new DBAccessor(ConnStr);
            // Eleven parameters in the same order as the SET list.
            OleDbParameter[] PrmtAry ={accessor.MakeInParam("@SchedulWeek", OleDbType.VarChar, 1, _SchedulWeek),    
                                       accessor.MakeInParam("@PatrolRotue_Id", OleDbType.VarChar, 10, _PatrolRotue_Id),    
                                       accessor.MakeInParam("@PatrolPeople", OleDbType.VarChar, 20, _PatrolPeople),
                                       accessor.MakeInParam("@PatrolCard_Id", OleDbType.VarChar, 20, _PatrolCard_Id),   
                                       accessor.MakeInParam("@StartPatrolTime", OleDbType.VarChar, 5, _StartPatrolTime),     
                                       accessor.MakeInParam("@EndPatrolTime", OleDbType.VarChar, 5, _EndPatrolTime),     
                                       accessor.MakeInParam("@IsOverNight", OleDbType.VarChar, 1, _IsOverNight),     
                                       accessor.MakeInParam("@IsDelete", OleDbType.VarChar, 1, _IsDelete),   
                                       accessor.MakeInParam("@ModifyMan", OleDbType.VarChar, 10, _ModifyMan),     
                                       accessor.MakeInParam("@ModifyDate", OleDbType.DBDate, 0, _ModifyDate),     
                                       accessor.MakeInParam("@ModifyTime", OleDbType.VarChar, 10, _ModifyTime)    
                                      };
            //返回數據庫操作受影響的行數
            int i = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, PrmtAry);
            accessor.Dispose();

            return i;
        }
        /// <summary>
        /// Returns the next PatrolSchedul_Id, zero-padded to ten digits. For a maximum of
        /// "0000000007", Convert.ToDecimal gives 7 and adding one gives "0000000008"; no rows gives
        /// "0000000001". Unlike the route and setup versions, no CLNG is applied, so the maximum
        /// follows the column's own ordering. For text ids of equal width, that ordering matches
        /// numeric order.
        /// </summary>
        public string MaxSerialNo()
        {
            SqlStr = "SELECT max(PatrolSchedul_Id)  FROM PatrolSchedul ";
            SqlStr = SqlStr + BindWhere() + BindOrder();

            DBAccessor accessor = new DBAccessor(ConnStr);
            DataSet ds = new DataSet();
            accessor.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);

            // A NULL maximum arrives as DBNull, whose ToString is the empty string tested next.
            string MaxNo = ds.Tables[0].Rows[0][0].ToString();
            if (MaxNo == "") { MaxNo = "0000000001"; } else { MaxNo = string.Format("{0:0000000000}", Convert.ToDecimal(MaxNo) + 1); }
            return MaxNo;
        }
    }
}
