/*
 * Maps rows of the ScheduleAuto table, keyed by the text column ScheduleAuto_Id, and runs insert,
 * update, delete and select through DBAccessor with the inherited ConnStr. DoInsert makes a new
 * key with Operation.NewGen10 and stores it in the object, and DoUpdate writes every column back
 * for that key. DoDelete and DoSelect take their conditions only from BindWhere and, for the
 * select, BindOrder. Each method opens its own DBAccessor and disposes it, and none of these
 * methods catch exceptions.
 */
using System.Data;
using System.Data.OleDb;
using CommLibrary;
using PersistentAccess;

namespace BusinessObjectAccess
{
	public class ScheduleAuto : BusinessObjectAccess
	{
		#region 自定义属性
		/// <summary>
		/// These fields have no initializer, so any property the caller leaves unset reaches
		/// MakeInParam as null.
		/// </summary>
		private string _ScheduleAuto_Id;
		public string ScheduleAuto_Id
		{  
			set{ _ScheduleAuto_Id = value;}
			get{return _ScheduleAuto_Id;}
		}
		private string _AutoStartDate;
		public string AutoStartDate
		{  
			set{ _AutoStartDate = value;}
			get{return _AutoStartDate;}
		}
		private string _AutoStartTime;
		public string AutoStartTime
		{  
			set{ _AutoStartTime = value;}
			get{return _AutoStartTime;}
		}
		private string _ActionType;
		public string ActionType
		{  
			set{ _ActionType = value;}
			get{return _ActionType;}
		}
		/// <summary>
		/// W1 to W7 are one-character text values, declared with size 1 in both insert and update.
		/// </summary>
		private string _W1;
		public string W1
		{  
			set{ _W1 = value;}
			get{return _W1;}
		}
		private string _W2;
		public string W2
		{  
			set{ _W2 = value;}
			get{return _W2;}
		}
		private string _W3;
		public string W3
		{  
			set{ _W3 = value;}
			get{return _W3;}
		}
		private string _W4;
		public string W4
		{  
			set{ _W4 = value;}
			get{return _W4;}
		}
		private string _W5;
		public string W5
		{  
			set{ _W5 = value;}
			get{return _W5;}
		}
		private string _W6;
		public string W6
		{  
			set{ _W6 = value;}
			get{return _W6;}
		}
		private string _W7;
		public string W7
		{  
			set{ _W7 = value;}
			get{return _W7;}
		}
		private string _LastRunDate;
		public string LastRunDate
		{  
			set{ _LastRunDate = value;}
			get{return _LastRunDate;}
		}
		private string _LastRunResult;
		public string LastRunResult
		{  
			set{ _LastRunResult = value;}
			get{return _LastRunResult;}
		}
		///<summary>
		///修改人
		///</summary>
		private string _modifyman;
		///<summary>
		///修改人
		///</summary>
		public string ModifyMan
		{  
			set{ _modifyman = value;}
			get{return _modifyman;}
		}
		///<summary>
		///修改日期
		///</summary>
		private string _modifydate;
		///<summary>
		///修改日期
		///</summary>
		public string ModifyDate
		{  
			set{ _modifydate = value;}
			get{return _modifydate;}
		}
		///<summary>
		///修改时间
		///</summary>
		private string _modifytime;
		///<summary>
		///修改时间
		///</summary>
		public string ModifyTime
		{  
			set{ _modifytime = value;}
			get{return _modifytime;}
		}

		#endregion
		#region 自定义方法
		public override int DoInsert()
		{
			// base.DoInsert runs first and its result is ignored; the insert below follows
			// regardless of it.
			base.DoInsert ();
			this.SqlStr  =  " insert into  ScheduleAuto([ScheduleAuto_Id],[AutoStartDate],[AutoStartTime],[ActionType],[W1],[W2],[W3],[W4],[W5],[W6],[W7],[LastRunDate],[LastRunResult],[ModifyMan],[ModifyDate],[ModifyTime] ) " +
				"VALUES(@ScheduleAuto_Id,@AutoStartDate,@AutoStartTime,@ActionType,@W1,@W2,@W3,@W4,@W5,@W6,@W7,@LastRunDate,@LastRunResult,@modifyman,@modifydate,@modifytime)";
			Operation opera = new Operation ();
			// The generated key overwrites any ScheduleAuto_Id the caller set. After the call the
			// property holds the new row's key, which DoUpdate needs later. The generator is given
			// the column name and the table name.
			_ScheduleAuto_Id = opera.NewGen10 ("ScheduleAuto_Id","ScheduleAuto");
			DBAccessor dbAccesser = new DBAccessor(this.ConnStr);
			// Positional binding: the 16 parameters follow the VALUES list exactly, ending with
			// the three modify fields. LastRunDate and LastRunResult are declared with size 0.
			OleDbParameter[] parameters ={
											 dbAccesser.MakeInParam("@ScheduleAuto_Id", OleDbType.VarChar,10,this._ScheduleAuto_Id),
											 dbAccesser.MakeInParam("@AutoStartDate", OleDbType.VarChar,10,this._AutoStartDate),
											 dbAccesser.MakeInParam("@AutoStartTime", OleDbType.VarChar,5,this._AutoStartTime),
											 dbAccesser.MakeInParam("@ActionType", OleDbType.VarChar,10,this._ActionType),
											 dbAccesser.MakeInParam("@W1", OleDbType.VarChar,1,this._W1),
											 dbAccesser.MakeInParam("@W2", OleDbType.VarChar,1,this._W2),
											 dbAccesser.MakeInParam("@W3", OleDbType.VarChar,1,this._W3),
											 dbAccesser.MakeInParam("@W4", OleDbType.VarChar,1,this._W4),
											 dbAccesser.MakeInParam("@W5", OleDbType.VarChar,1,this._W5),
											 dbAccesser.MakeInParam("@W6", OleDbType.VarChar,1,this._W6),
											 dbAccesser.MakeInParam("@W7", OleDbType.VarChar,1,this._W7),
											 dbAccesser.MakeInParam("@LastRunDate", OleDbType.VarChar,0,this._LastRunDate),
											 dbAccesser.MakeInParam("@LastRunResult", OleDbType.VarChar,0,this._LastRunResult),
											 dbAccesser.MakeInParam("@modifyman", OleDbType.VarChar,10,this._modifyman),
											 dbAccesser.MakeInParam("@modifydate", OleDbType.VarChar,10,this._modifydate),
											 dbAccesser.MakeInParam("@modifytime", OleDbType.VarChar,10,this._modifytime)
										 };
			// Returns the ExecuteNonQuery value as is. Unlike PubEvent, no empty-ConnStr check
			// precedes it.
			int iCount = dbAccesser.ExecuteNonQuery(this.SqlStr,CommandType.Text,parameters);
			dbAccesser.Dispose();
			return iCount;
		}//end method

		public override int DoUpdate()
		{
			// As in DoInsert, the base call comes first and its result is discarded.
			base.DoUpdate ();
			// ScheduleAuto_Id is the only column outside the SET list, and it selects the row. The
			// other 15 columns are all written from whatever the fields hold, including ones never
			// set.
			this.SqlStr  =  " UPDATE  ScheduleAuto set AutoStartDate=@AutoStartDate,AutoStartTime=@AutoStartTime" +
				",ActionType=@ActionType,W1=@W1,W2=@W2,W3=@W3,W4=@W4,W5=@W5,W6=@W6,W7=@W7,LastRunDate=@LastRunDate" +
				",LastRunResult=@LastRunResult,modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime where ScheduleAuto_Id=@ScheduleAuto_Id ";
			DBAccessor dbAccesser = new DBAccessor(this.ConnStr);
			// The key parameter is last because its placeholder comes last, after all the SET
			// values.
			OleDbParameter[] parameters ={
											 dbAccesser.MakeInParam("@AutoStartDate", OleDbType.VarChar,10,this._AutoStartDate),
											 dbAccesser.MakeInParam("@AutoStartTime", OleDbType.VarChar,5,this._AutoStartTime),
											 dbAccesser.MakeInParam("@ActionType", OleDbType.VarChar,10,this._ActionType),
											 dbAccesser.MakeInParam("@W1", OleDbType.VarChar,1,this._W1),
											 dbAccesser.MakeInParam("@W2", OleDbType.VarChar,1,this._W2),
											 dbAccesser.MakeInParam("@W3", OleDbType.VarChar,1,this._W3),
											 dbAccesser.MakeInParam("@W4", OleDbType.VarChar,1,this._W4),
											 dbAccesser.MakeInParam("@W5", OleDbType.VarChar,1,this._W5),
											 dbAccesser.MakeInParam("@W6", OleDbType.VarChar,1,this._W6),
											 dbAccesser.MakeInParam("@W7", OleDbType.VarChar,1,this._W7),
											 dbAccesser.MakeInParam("@LastRunDate", OleDbType.VarChar,0,this._LastRunDate),
											 dbAccesser.MakeInParam("@LastRunResult", OleDbType.VarChar,0,this._LastRunResult),
											 dbAccesser.MakeInParam("@modifyman", OleDbType.VarChar,10,this._modifyman),
											 dbAccesser.MakeInParam("@modifydate", OleDbType.VarChar,10,this._modifydate),
											 dbAccesser.MakeInParam("@modifytime", OleDbType.VarChar,10,this._modifytime),
											 dbAccesser.MakeInParam("@ScheduleAuto_Id", OleDbType.VarChar,10,this._ScheduleAuto_Id)
										 };
			int iCount = dbAccesser.ExecuteNonQuery(this.SqlStr,CommandType.Text,parameters);
			dbAccesser.Dispose();
			return iCount;
		}//end method

		public override int DoDelete()
		{
			// Which rows are deleted depends only on BindWhere, whose text is appended right after
			// the table name. With no condition the statement applies to the whole table.
			this.SqlStr = "delete from ScheduleAuto";
			this.SqlStr += this.BindWhere ();
			DBAccessor dbAccesser = new DBAccessor(this.ConnStr);
			int iCount = dbAccesser.ExecuteNonQuery(this.SqlStr,CommandType.Text,null);
			dbAccesser.Dispose();
			return iCount;
		}//end method

		public override DataSet DoSelect()
		{
			// select * returns every column of the table. There is no try block, so a failing
			// query propagates to the caller.
			this.SqlStr = "select * from ScheduleAuto";
			this.SqlStr += this.BindWhere ()+ this.BindOrder ();
			DBAccessor dbAccesser = new DBAccessor(this.ConnStr);
			DataSet ds = new DataSet();
			dbAccesser.ExecuteQuery(this.SqlStr,CommandType.Text,null,ref ds);
			dbAccesser.Dispose();
			return ds;
		}//end method

		/// <summary>
		/// Reports every object as valid without looking at any field.
		/// </summary>
		public override bool IsValid ()
		{
			return true;
		}//end method

		#endregion
	}
}
