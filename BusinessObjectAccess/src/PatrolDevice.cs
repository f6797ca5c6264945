/*
 * Maintains PatrolSetup rows, each linking a patrol name to a deployed device, and lists them
 * joined with Deploydevice. A caller sets the properties and calls a Do method, which builds SQL
 * into the base class's SqlStr, binds fields as OleDb parameters and runs it on a new DBAccessor.
 * DoInsert first calls MaxSerialNo to number the row, so any PatrolSetup_Id set beforehand is
 * replaced. Deleting only rewrites IsDelete, and DoSelect shows only rows whose IsDelete is '1'.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using PersistentAccess;


namespace BusinessObjectAccess
{
    public class PatrolDevice : BusinessObjectAccess 
    {
        #region Defined variables
        private string _DeployDevice_Id;
        private string _Dep_Id;
        private string _Dep_DeployDevice_Id;
        private string _DeviceType_Id;
        private string _CustomDevice;
        private string _Door_ID;
        private string _DeployDeviceName;
        private string _PatrolSetup_Id;
        private string _PatrolName;
        private string _IsDelete;
        private DateTime _ModifyDate;
        #endregion

        #region Properties

        public string DeployDevice_Id
        {
            get { return _DeployDevice_Id; }
            set { _DeployDevice_Id = value; }
        }
        public string Dep_Id
        {
            get { return _Dep_Id; }
            set { _Dep_Id = value; }
        }
        public string Dep_DeployDevice_Id
        {
            get { return _Dep_DeployDevice_Id; }
            set { _Dep_DeployDevice_Id = value; }
        }
        public string DeviceType_Id
        {
            get { return _DeviceType_Id; }
            set { _DeviceType_Id = value; }
        }
        public string CustomDevice
        {
            get { return _CustomDevice; }
            set { _CustomDevice = value; }
        }
        public string Door_ID
        {
            get { return _Door_ID; }
            set { _Door_ID = value; }
        }
        public string DeployDeviceName
        {
            get { return _DeployDeviceName; }
            set { _DeployDeviceName = value; }
        }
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
        public DateTime ModifyDate
        {
            get { return _ModifyDate; }
            set { _ModifyDate = value; }
        }
        #endregion
        /// <summary>
        /// Joins each setup to its device by deploydevice_id and keeps live setups. The base WHERE
        /// text is spliced in by swapping " where (1=1)" for " and (1=1)", so its conditions extend
        /// the query's own WHERE clause. Text without that exact phrase is appended unchanged.
        /// </summary>
        public override DataSet DoSelect()
        {
            SqlStr = "select A.DeployDeviceName, A.Deploydevice_Id, B.PatrolSetup_Id, B.PatrolName, B.IsDelete from Deploydevice A, patrolsetup b where a.deploydevice_id = b.deploydevice_id and B.IsDelete = '1' ";
            SqlStr = SqlStr + BindWhere().Replace(" where (1=1)", " and (1=1)") + BindOrder();

            //創建數據庫存取對象
            DBAccessor accessor = new DBAccessor(ConnStr);
            DataSet ds = new DataSet();

            accessor.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            accessor.Dispose();
            return ds;

        }

        /// <summary>
        /// Same numbering rule as the route ids, applied to PatrolSetup. The result is the numeric
        /// maximum plus one, zero-padded to ten digits, or "0000000001" when no row matches. Any
        /// BindWhere conditions also limit which rows are searched.
        /// </summary>
        public string MaxSerialNo()
        {
            SqlStr = "SELECT max(CLNG(PatrolSetup_Id))  FROM PatrolSetup ";
            SqlStr = SqlStr + BindWhere() + BindOrder();

            //創建數據庫存取對象
            DBAccessor accessor = new DBAccessor(ConnStr);
            DataSet ds = new DataSet();
            accessor.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);

            //獲取查詢結果第一行第一列，若未取到,返回0000000001
            string MaxNo = ds.Tables[0].Rows[0][0].ToString();
            if (MaxNo == "") { MaxNo = "0000000001"; } else { MaxNo = string.Format("{0:0000000000}", Convert.ToDecimal(MaxNo) + 1); }
            return MaxNo;
        }

        /// <summary>
        /// Inserts one setup row with the new id, the device id, the name (declared 30 characters
        /// wide), IsDelete and ModifyDate, and returns the affected-row count.
        /// </summary>
        public override int DoInsert()
        {
            //巡更設置編號:自動獲取.

            PatrolSetup_Id = MaxSerialNo(); 
            
            //生成數據庫操作語句
            SqlStr = " insert into  PatrolSetup([PatrolSetup_Id],[DeployDevice_Id],[PatrolName],[IsDelete],[ModifyDate]) " +
                           "values (@PatrolSetup_Id,@DeployDevice_Id,@PatrolName,@IsDeletel,@ModifyDate)"                                  ;

            //創建數據庫存取對象
            DBAccessor accessor = new DBAccessor(ConnStr);
            
            //創建參數集
            OleDbParameter[] PrmtAry ={accessor.MakeInParam("@PatrolSetup_Id", OleDbType.VarChar, 10, _PatrolSetup_Id),
                                       accessor.MakeInParam("@DeployDevice_Id", OleDbType.VarChar, 10, _DeployDevice_Id),    
                                       accessor.MakeInParam("@PatrolName", OleDbType.VarChar, 30, _PatrolName),    
                                       accessor.MakeInParam("@IsDelete", OleDbType.VarChar, 1, _IsDelete),   
                                       accessor.MakeInParam("@ModifyDate", OleDbType.DBDate, 0, _ModifyDate)   
                                      };
            //返回數據庫操作受影響的行數
            int i = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, PrmtAry);
            accessor.Dispose();

            return i;

        }//end insert

        /// <summary>
        /// Rewrites DeployDevice_Id and PatrolName of the row keyed by PatrolSetup_Id. The key
        /// column is set to its own value, so the row keeps its id, and IsDelete is left as stored.
        /// </summary>
        public override int DoUpdate()
        {
            SqlStr =" UPDATE  PatrolSetup  SET " +
                    "[PatrolSetup_Id]=@PatrolSetup_Id,[DeployDevice_Id]=@DeployDevice_Id," +
                    "[PatrolName]=@PatrolName where [PatrolSetup_Id]=@PatrolSetup_Id"      ;

            //創建數據庫存取對象
            DBAccessor accessor = new DBAccessor(ConnStr);
 
            //創建參數集
            OleDbParameter[] PrmtAry ={accessor.MakeInParam("@PatrolSetup_Id", OleDbType.VarChar, 10, _PatrolSetup_Id),
                                       accessor.MakeInParam("@DeployDevice_Id", OleDbType.VarChar, 10, _DeployDevice_Id),    
                                       accessor.MakeInParam("@PatrolName", OleDbType.VarChar, 30, _PatrolName),    
                                       accessor.MakeInParam("@ModifyDate", OleDbType.DBDate, 0, _ModifyDate)   
                                      };
            //返回數據庫操作受影響的行數
            int i = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, PrmtAry);
            accessor.Dispose();

            return i;

        }//end Update

        /// <summary>
        /// Writes the caller's IsDelete value into the row keyed by PatrolSetup_Id, without any
        /// modify stamp. A value other than '1' drops the setup from DoSelect.
        /// </summary>
        public override int DoDelete()
        {
            SqlStr = " UPDATE  PatrolSetup  SET " +
                     "[PatrolSetup_Id]=@PatrolSetup_Id,[IsDelete]=@IsDelete where [PatrolSetup_Id]=@PatrolSetup_Id";

            //創建數據庫存取對象
            DBAccessor accessor = new DBAccessor(ConnStr);

            //創建參數集
            OleDbParameter[] PrmtAry ={accessor.MakeInParam("@PatrolSetup_Id", OleDbType.VarChar, 10, _PatrolSetup_Id),
                                       accessor.MakeInParam("@IsDelete", OleDbType.VarChar, 1, _IsDelete),     
                                      };
            //返回數據庫操作受影響的行數
            int i = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, PrmtAry);
            accessor.Dispose();

            return i;
        }//end Delete
    }
}
