/*
 * Maps one CardCar row onto ten fields, nine strings and one integer time-group id, and runs
 * insert, update, delete, list, join and single-row queries against that table. Every method
 * creates its own DBAccessor on the inherited ConnStr, writes its SQL into the inherited SqlStr,
 * executes it and disposes the accessor before returning. Insert and update send every field,
 * while delete and DoSelectOne use only _cardcar_id, so that field has to be set first. The list
 * queries take their filter and sort text from BindWhere and BindOrder, and DoSelectJoin merges
 * that filter into its own fixed WHERE clause on a join with TimeGroup.
 */
using System;
using System.Data;
using System.Data.OleDb;
using PersistentAccess;

namespace BusinessObjectAccess
{
    /// <summary>
    /// CardCar 的摘要描述
    /// </summary>
    public class CardCar : BusinessObjectAccess
    {
        #region "Class properties"
        /// <summary>
        /// Row key: every keyed statement binds it as a VarChar of size 10 and compares it with
        /// CardCar_Id.
        /// </summary>
        private string _cardcar_id = string.Empty;
        private string _card_id = string.Empty;
        private string _dploydevice_id = string.Empty;
        private string _carposition = string.Empty;
        private string _caruser = string.Empty;
        /// <summary>
        /// Bound as a VarChar of size 1.
        /// </summary>
        private string _isdelete = string.Empty;
        /// <summary>
        /// The only non-string field; it is bound as OleDbType.Integer with size 4 and is the value
        /// DoSelectJoin joins on against TimeGroup. It stays 0 until set or loaded.
        /// </summary>
        private int _timesecgp_id = 0;
        private string _modifyman = string.Empty;
        /// <summary>
        /// Date and time are kept and bound as VarChar strings of size 10, not as date types, so
        /// their format is whatever the caller supplies.
        /// </summary>
        private string _modifydate = string.Empty;
        private string _modifytime = string.Empty;
        #endregion

        #region "Class Constructors"
        public CardCar()
        {
        }
        #endregion

        #region "get&set"

        /// <summary>
        /// cardcar_id的存取
        /// </summary>
        public string Cardcar_id
        {
            set { _cardcar_id = value; }
            get { return _cardcar_id; }
        }

        /// <summary>
        /// card_id的存取
        /// </summary>
        public string Card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }

        public string Dploydevice_id
        {
            set { _dploydevice_id = value; }
            get { return _dploydevice_id; }
        }

        /// <summary>
        /// carposition的存取
        /// </summary>
        public string Carposition
        {
            set { _carposition = value; }
            get { return _carposition; }
        }

        /// <summary>
        /// caruser的存取
        /// </summary>
        public string Caruser
        {
            set { _caruser = value; }
            get { return _caruser; }
        }

        public int Timesecgp_id
        {
            set { _timesecgp_id = value; }
            get { return _timesecgp_id; }
        }

        /// <summary>
        /// isdelete的存取
        /// </summary>
        public string Isdelete
        {
            set { _isdelete = value; }
            get { return _isdelete; }
        }

        /// <summary>
        /// modifyman的存取
        /// </summary>
        public string Modifyman
        {
            set { _modifyman = value; }
            get { return _modifyman; }
        }

        /// <summary>
        /// modifydate的存取
        /// </summary>
        public string Modifydate
        {
            set { _modifydate = value; }
            get { return _modifydate; }
        }

        /// <summary>
        /// modifytime的存取
        /// </summary>
        public string Modifytime
        {
            set { _modifytime = value; }
            get { return _modifytime; }
        }
        #endregion

        #region "Class Methods"


        public override int DoInsert()
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            SqlStr = " insert into CardCar " +
                     " (CardCar_Id,Card_Id,DployDevice_Id,CarPosition,CarUser,TimeSecGP_Id,IsDelete,ModifyMan,ModifyDate,ModifyTime) " +
                     " values(@CardCar_Id,@Card_Id,@DployDevice_Id,@CarPosition,@CarUser,@TimeSecGP_Id,@IsDelete,@ModifyMan,@ModifyDate,@ModifyTime) ";
            // Values are bound by position, not by name, so this order must follow the column list
            // in the INSERT; rowAutoID, which the selects read, is not supplied here.
            OleDbParameter[] parameters = new OleDbParameter[]{
				dba.MakeInParam("@cardcar_id",OleDbType.VarChar,10,_cardcar_id),
				dba.MakeInParam("@card_id",OleDbType.VarChar,20,_card_id),
				dba.MakeInParam("@dploydevice_id",OleDbType.VarChar,10,_dploydevice_id),
				dba.MakeInParam("@carposition",OleDbType.VarChar,50,_carposition),
                dba.MakeInParam("@caruser",OleDbType.VarChar,30,_caruser),
                dba.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id),
                dba.MakeInParam("@isdelete",OleDbType.VarChar,1,_isdelete),
				dba.MakeInParam("@modifyman",OleDbType.VarChar,10,_modifyman),
				dba.MakeInParam("@modifydate",OleDbType.VarChar,10,_modifydate),
				dba.MakeInParam("@modifytime",OleDbType.VarChar,10,_modifytime)   };
            int rowCount = dba.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
            dba.Dispose();
            return rowCount;
        }

        public override int DoUpdate()
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            // Every column except CardCar_Id is overwritten from the fields, so to change one
            // value a caller should load the row with DoSelectOne first, or the others take the
            // fields' current values, initially empty strings and 0.
            SqlStr = " update  CardCar set " +
                     " Card_Id=@Card_Id,DployDevice_Id=@DployDevice_Id,CarPosition=@CarPosition,CarUser=@CarUser,TimeSecGP_Id=@TimeSecGP_Id,IsDelete=@IsDelete, " +
                     " ModifyMan=@ModifyMan,ModifyDate=@ModifyDate,ModifyTime=@ModifyTime " +
                     " where 1=1 " +
                     " and CardCar_Id=@CardCar_Id ";
            // Positional binding again: the nine SET values come first, in SET order, and the key
            // last, matching the WHERE placeholder.
            OleDbParameter[] parameters = new OleDbParameter[]{
				dba.MakeInParam("@card_id",OleDbType.VarChar,20,_card_id),
				dba.MakeInParam("@dploydevice_id",OleDbType.VarChar,10,_dploydevice_id),
				dba.MakeInParam("@carposition",OleDbType.VarChar,50,_carposition),
                dba.MakeInParam("@caruser",OleDbType.VarChar,30,_caruser),
                dba.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id),
                dba.MakeInParam("@isdelete",OleDbType.VarChar,1,_isdelete),
				dba.MakeInParam("@modifyman",OleDbType.VarChar,10,_modifyman),
				dba.MakeInParam("@modifydate",OleDbType.VarChar,10,_modifydate),
				dba.MakeInParam("@modifytime",OleDbType.VarChar,10,_modifytime),
				dba.MakeInParam("@cardcar_id",OleDbType.VarChar,10,_cardcar_id)   };
            int rowCount = dba.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
            dba.Dispose();
            return rowCount;
        }

        public override int DoDelete()
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            // Removes every row whose CardCar_Id equals _cardcar_id and returns the accessor's
            // count, which is 0 when nothing matched.
            SqlStr = " delete from " +
                     "  CardCar " +
                     " where 1=1 " +
                     " and CardCar_Id=@CardCar_Id";
            OleDbParameter[] parameters = new OleDbParameter[] { dba.MakeInParam("@cardcar_id", OleDbType.VarChar, 10, _cardcar_id) };
            int rowCount = dba.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
            dba.Dispose();
            return rowCount;
        }


        /// <summary>
        /// Appends the BindWhere and BindOrder text straight after FROM with no parameters; this
        /// overload returns a new DataSet and drops the row count.
        /// </summary>
        public override DataSet DoSelect()
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            SqlStr = " select  rowAutoID,CardCar_Id,Card_Id,DployDevice_Id,CarPosition,CarUser,TimeSecGP_Id,IsDelete,ModifyMan,ModifyDate,ModifyTime " +
                     " from CardCar " +
                     " ";
            SqlStr = SqlStr + BindWhere() + BindOrder();
            DataSet ds = new DataSet();
            dba.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            dba.Dispose();
            return ds;
        }

        /// <summary>
        /// Same query as DoSelect(), filling the caller's DataSet and returning the accessor's row
        /// count instead.
        /// </summary>
        public override int DoSelect(ref DataSet ds)
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            SqlStr = " select  rowAutoID,CardCar_Id,Card_Id,DployDevice_Id,CarPosition,CarUser,TimeSecGP_Id,IsDelete,ModifyMan,ModifyDate,ModifyTime " +
                     " from CardCar " +
                     " ";
            SqlStr = SqlStr + BindWhere() + BindOrder();
            int rowCount = dba.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            dba.Dispose();
            return rowCount;
        }

        public int DoSelectJoin(ref DataSet ds)
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            // The inner join drops cards whose TimeSecGP_Id has no TimeGroup row, and the fixed
            // condition keeps only groups with a non-null name and ModuleType equal to "0"; the
            // result has five columns, not the full CardCar row.
            SqlStr = " SELECT TimeGroup.TimeSecGpName,CardCar.CarUser, CardCar.Card_Id,CardCar.DployDevice_Id,CardCar.CardCar_Id " +
                        " FROM CardCar INNER JOIN TimeGroup ON CardCar.TimeSecGP_Id = TimeGroup.TimeSecGP_Id " +
                        " WHERE (((TimeGroup.TimeSecGpName) Is Not Null) AND ((TimeGroup.ModuleType)=\"0\")) " +
                     " ";
            // The base query already has a WHERE clause, so a leading WHERE in what BindWhere
            // returns becomes AND and the rest is appended after that condition.
            string joinWhere = BindWhere();
            // Example: if BindWhere returns " where Card_Id='A1'", trimming gives "where
            // Card_Id='A1'", Substring(5) drops the five letters of "where" in any case, and " and
            // Card_Id='A1'" is appended. Text not starting with "where", an empty string included,
            // is appended unchanged.
            string trimmedWhere = joinWhere.TrimStart();
            if (trimmedWhere.StartsWith("where", StringComparison.OrdinalIgnoreCase))
                joinWhere = " and " + trimmedWhere.Substring(5);
            SqlStr = SqlStr + joinWhere + BindOrder();
            int rowCount = dba.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            dba.Dispose();
            return rowCount;
        }

        /// <summary>
        /// 取回單筆物件資料集
        /// </summary>
        /// <returns>傳回影響的資料筆數</returns>
        public override int DoSelectOne()
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            SqlStr = " select rowAutoID,CardCar_Id,Card_Id,DployDevice_Id,CarPosition,CarUser,TimeSecGP_Id,IsDelete,ModifyMan,ModifyDate,ModifyTime " +
                     " from CardCar " +
                     " where 1=1 " +
                     " and CardCar_Id=@CardCar_Id ";
            OleDbParameter[] parameters = new OleDbParameter[] { dba.MakeInParam("@cardcar_id", OleDbType.VarChar, 10, _cardcar_id) };
            DataSet ds = new DataSet();
            int rowCount = dba.ExecuteQuery(SqlStr, CommandType.Text, parameters, ref ds);
            dba.Dispose();
            // When no row matches, every field keeps the value it had before the call.
            if (rowCount > 0)
            {
                // Lowercase names work because DataTable column lookup is case-insensitive;
                // rowAutoID is selected but stored in no field.
                _cardcar_id = ds.Tables[0].Rows[0]["cardcar_id"].ToString();
                _card_id = ds.Tables[0].Rows[0]["card_id"].ToString();
                _dploydevice_id = ds.Tables[0].Rows[0]["dploydevice_id"].ToString();
                _carposition = ds.Tables[0].Rows[0]["carposition"].ToString();
                _caruser = ds.Tables[0].Rows[0]["caruser"].ToString();
                // The value goes through a string before Convert.ToInt32, so the column must hold
                // digits; a database null becomes an empty string, which Convert.ToInt32 rejects
                // with a FormatException.
                _timesecgp_id = Convert.ToInt32(ds.Tables[0].Rows[0]["timesecgp_id"].ToString());
                _isdelete = ds.Tables[0].Rows[0]["isdelete"].ToString();
                _modifyman = ds.Tables[0].Rows[0]["modifyman"].ToString();
                _modifydate = ds.Tables[0].Rows[0]["modifydate"].ToString();
                _modifytime = ds.Tables[0].Rows[0]["modifytime"].ToString();
            }
            return rowCount;
        }
        #endregion
    }
}
