/*
 * Runs SQL for the business layer through DBAccessor. Each query or command method stores its text
 * in the inherited SqlStr, opens a new DBAccessor on the inherited ConnStr, runs the statement and
 * disposes the accessor. Most methods catch the exception, show it in a MessageBox and return a
 * fallback (an empty DataSet, a null table, 0 or -1), so callers do not see the exception; the
 * ExecuteScalar overloads and ComboxBing do not catch. ExecuteNoQueryBatch is the exception to
 * one-accessor-per-call: it reuses _da until CloseExecuteNoQueryBatch releases it. The
 * higher-level helpers (uniqueness checks, serial numbers, combo box binding, system log) are
 * built on ExecuteScalar, ExecuteQuery and ExecuteNoQuery.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PersistentAccess;
using System.Data.OleDb;

namespace BusinessObjectAccess
{
	/// <summary>
	/// Operation 的摘要描述。
	/// </summary>
	public class Operation: BusinessObjectAccess
	{
		/// <summary>
		/// Used only by ExecuteNoQueryBatch and CloseExecuteNoQueryBatch. It is created on the
		/// first batch call and stays open until the close method disposes it and sets it back to
		/// null. The ExecuteQuery overloads declare a local of the same name, which hides this
		/// field.
		/// </summary>
		private DBAccessor _da = null;  //建立全域的 DBAccessor object 來沿用 connection

		/// <summary>
		/// When true, the non-parameterized methods pass null as DBAccessor's parameter array; when
		/// false, they pass an empty array. The list overloads of ExecuteNoQuery make the same
		/// choice through their bChkSQL argument instead.
		/// </summary>
		public bool _bCheckSQL = true;

		/// <summary>
		/// 解構啟動
		/// </summary>
		~Operation()
		{
		}

		/// <summary>
		/// CheckSql
		/// </summary>
		protected bool bCheckSQL     
		{
			get { return _bCheckSQL; }
			set { _bCheckSQL = value;}
		}

		/// <summary>
		/// 建立查詢參數
		/// </summary>
		/// <param name="name">參數名稱</param>
		/// <param name="value">參數值</param>
		/// <returns></returns>
		public static OleDbParameter NewParameter(string name, string value)
		{
			// The cast to object lets ?? replace a null value, so NewParameter("@x", null) yields
			// a parameter whose value is an empty string rather than null.
			return new OleDbParameter(name, (object)value ?? string.Empty);
		}

		/// <summary>
		/// 查詢用
		/// </summary>
		/// <param name="sqlcmd"></param>
		/// <returns></returns>
		public DataSet ExecuteQuery(string sqlcmd)
		{
			DataSet _ds = new DataSet( );
			try
			{
				// SqlStr is kept on the instance, so after the call it holds the last statement
				// run.
				this.SqlStr = sqlcmd;
				DBAccessor _da = new DBAccessor(this.ConnStr);
				if (_bCheckSQL)
				{
					_da.ExecuteQuery(this.SqlStr, CommandType.Text, null,  ref _ds);
				}
				else
				{
					OleDbParameter[] aList = new OleDbParameter[0];
					_da.ExecuteQuery(this.SqlStr, CommandType.Text, aList, ref _ds);
				}
				
				_da.Dispose();
				// Setting CaseSensitive to false makes later Select, filter and Find comparisons
				// on this table ignore case. If the query produced no table, Tables[0] throws
				// here, and the caller still gets the DataSet, but with no tables.
				_ds.Tables[0].CaseSensitive = false;
			}
			catch (Exception ex)
			{
				// The error is only displayed. The returned DataSet may have no tables, so callers
				// that index Tables[0] will throw on a failed query.
				MessageBox.Show(ex.Message);
			}

			return _ds;
		}

		/// <summary>
		/// 參數化查詢用
		/// </summary>
		/// <param name="sqlcmd"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public DataSet ExecuteQuery(string sqlcmd, params OleDbParameter[] parameters)
		{
			DataSet _ds = new DataSet();
			try
			{
				this.SqlStr = sqlcmd;
				DBAccessor _da = new DBAccessor(this.ConnStr);
				// OLE DB binds text-command parameters by position to the ? placeholders, so the
				// array order must match the placeholder order; the names are not used for
				// matching.
				_da.ExecuteQuery(this.SqlStr, CommandType.Text, parameters, ref _ds);
				_da.Dispose();
				_ds.Tables[0].CaseSensitive = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			return _ds;
		}

		/// <summary>
		/// 查詢結果為DataTable
		/// </summary>
		/// <param name="sqlcmd"></param>
		/// <returns></returns>
		public DataTable ExecuteQueryDataTable(string sqlcmd)
		{
			this.SqlStr = sqlcmd;
			DataTable localDataTable = null;
			DataSet localDataSet = new DataSet();
			// On any failure, localDataTable stays null and null is returned.
			using (DBAccessor localDBAccessor = new DBAccessor(this.ConnStr))
			{
				try
				{
					localDBAccessor.ExecuteQuery(this.SqlStr, CommandType.Text, null, ref localDataSet);
					localDBAccessor.Dispose();
					localDataSet.Tables[0].CaseSensitive = false;
					localDataTable = localDataSet.Tables[0];
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			return localDataTable;
		}

		/// <summary>
		/// 針對 Insert/Update/Delete
		/// </summary>
		/// <param name="sqlcmd"></param>
		/// <returns></returns>
		public int ExecuteNoQuery(string sqlcmd)
		{
			// Stays 0 on failure, so a failed command returns the same value as one that affected
			// no rows.
			int result = 0;
			DBAccessor localDBAccessor = null;
			try
			{
				this.SqlStr = sqlcmd;
				localDBAccessor = new DBAccessor(this.ConnStr);
				if (this._bCheckSQL)
				{
					result = localDBAccessor.ExecuteNonQuery(this.SqlStr, CommandType.Text, null);
				}
				else
				{
					OleDbParameter[] aList = new OleDbParameter[0];
					result = localDBAccessor.ExecuteNonQuery(this.SqlStr, CommandType.Text, aList);
				}
			}
			catch (Exception ex)
			{
				string str = ex.Message;
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// The finally block releases the connection whether the command succeeded or
				// threw.
				if (localDBAccessor != null) localDBAccessor.Dispose();
			}
			return result;
		}

		/// <summary>
		/// 針對參數化的 Insert/Update/Delete
		/// </summary>
		/// <param name="sqlcmd"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public int ExecuteNoQuery(string sqlcmd, params OleDbParameter[] parameters)
		{
			int result = 0;
			DBAccessor localDBAccessor = null;
			try
			{
				this.SqlStr = sqlcmd;
				localDBAccessor = new DBAccessor(this.ConnStr);
				result = localDBAccessor.ExecuteNonQuery(this.SqlStr, CommandType.Text, parameters);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if (localDBAccessor != null) localDBAccessor.Dispose();
			}
			return result;
		}

		/// <summary>
		/// 查詢用 Batch
		/// </summary>
		/// <param name="sqlcmd"></param>
		/// <returns></returns>
		public int ExecuteNoQueryBatch(string sqlcmd)
		{
			// Returns -1 when the statement fails, which tells failure apart from 0 affected rows.
			int result = -1;
			try
			{
				this.SqlStr = sqlcmd;
				// The accessor is created once and reused, so every batch call shares one
				// connection until CloseExecuteNoQueryBatch is called.
				if (this._da == null) this._da = new DBAccessor(this.ConnStr);
				result = this._da.ExecuteNonQuery(this.SqlStr, CommandType.Text, null);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			return result;
		}

		/// <summary>
		/// 關結 Batch 連結資料庫
		/// </summary>
		public void CloseExecuteNoQueryBatch()
		{
			// Does nothing when no batch accessor is open; after it runs, the next batch call
			// opens a new one.
			if (this._da != null) 
			{
				_da.Dispose();
				_da = null;
			}
		}
		/// <summary>
		/// 交易模式
		/// </summary>
		/// <param name="inSQL_List">Sql 命令的陣列</param>
		/// <param name="bChkSQL">SQl 是否要檢查Injection</param>
		/// <returns></returns>
		public int ExecuteNoQuery(List<string> inSQL_List,bool bChkSQL)
		{
			int result = 0;
			// A null or empty list returns 0 without opening a connection.
			if (inSQL_List == null || inSQL_List.Count <= 0) return result;
			DBAccessor localDBAccessor = new DBAccessor(this.ConnStr);
			// One transaction covers every statement in the list, and it is committed only after
			// all of them have succeeded.
			OleDbTransaction localOleDbTransaction = localDBAccessor.BeginTransaction();
			for (int i = 0; i < inSQL_List.Count; i++)
			{
				string str = inSQL_List[i].Trim();
				// Blank or whitespace-only entries are skipped and add nothing to the count.
				if (string.IsNullOrEmpty(str)) continue;
				try
				{
					 
					if (bChkSQL)
					{
						result += localDBAccessor.ExecuteNonQuery(str, CommandType.Text, null);
					}
					else
					{
						OleDbParameter[] aList = new OleDbParameter[0];
						result += localDBAccessor.ExecuteNonQuery(str, CommandType.Text, aList);
					}

				}
				catch (OleDbException)
				{

					localOleDbTransaction.Rollback();
					result = result;
					localDBAccessor.Dispose();
					return result;
				}
			}
			// On success, result is the sum of the rows affected by every executed statement.
			localOleDbTransaction.Commit();
			localDBAccessor.Dispose();
			return result;
		}

		/// <summary>
		/// 交易模式
		/// </summary>
		/// <param name="SQLStringList"></param>
		/// <returns></returns>
		public int ExecuteNoQuery(ArrayList SQLStringList, bool bChkSQL)
		{
			// Unlike the List overload, this one returns 0 on success and -1 on failure, not a row
			// count.
			int result = -1;
			using (DBAccessor localDBAccessor = new DBAccessor(this.ConnStr))
			{
				OleDbTransaction localOleDbTransaction = localDBAccessor.BeginTransaction();
				string str = null;
				try
				{
					for (int i = 0; i < SQLStringList.Count; i++)
					{
						str = SQLStringList[i].ToString();
						// Entries that are one character or shorter after trimming are skipped,
						// but they still advance i.
						if (str.Trim().Length > 1)
						{
							this.SqlStr = str;
							if (bChkSQL)
							{
								int j = localDBAccessor.ExecuteNonQuery(this.SqlStr, CommandType.Text, null);
							}
							else
							{
								OleDbParameter[] aList = new OleDbParameter[0];
								int j = localDBAccessor.ExecuteNonQuery(this.SqlStr, CommandType.Text, aList);
							}
							
							// Commits whenever the list index is a multiple of 100 and holds a
							// non-blank entry, then starts a new transaction. For 250 statements,
							// the commits happen after index 0, 100 and 200, and the final commit
							// covers 201 to 249. The first committed chunk therefore holds only
							// one statement.
							if (i % 100 == 0)
							{
								localOleDbTransaction.Commit();
								localDBAccessor.Transaction = null;
								localOleDbTransaction = localDBAccessor.BeginTransaction();
							}
						}
					}
					localOleDbTransaction.Commit();
					result = 0;
				}
				catch (OleDbException)
				{

					// The rollback undoes only the statements run since the last intermediate
					// commit; chunks committed earlier remain in the database.
					localOleDbTransaction.Rollback();
					result = -1;
				}
				localDBAccessor.Dispose();
				return result;
			}
		}

		/// <summary>
		/// 回傳第一列第一行
		/// </summary>
		/// <param name="sqlcmd"></param>
		/// <returns></returns>
		public object ExecuteScalar(string sqlcmd)
		{
			this.SqlStr = sqlcmd;
			using (DBAccessor localDBAccessor = new DBAccessor(this.ConnStr))
			{
				// There is no catch here, so a failing statement throws to the caller. The
				// uniqueness checks below treat a null result as meaning no matching row.
				object localObject = localDBAccessor.ExecuteScalar(this.SqlStr, CommandType.Text, null);
				localDBAccessor.Dispose();
				return localObject;
			}
		}

		/// <summary>
		/// 參數化查詢回傳第一列第一行
		/// </summary>
		/// <param name="sqlcmd"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public object ExecuteScalar(string sqlcmd, params OleDbParameter[] parameters)
		{
			this.SqlStr = sqlcmd;
			using (DBAccessor localDBAccessor = new DBAccessor(this.ConnStr))
			{
				object localObject = localDBAccessor.ExecuteScalar(this.SqlStr, CommandType.Text, parameters);
				localDBAccessor.Dispose();
				return localObject;
			}
		}

		/// <summary>
		/// 傳回可用的流水號
		/// </summary>
		/// <param name="keyName">鍵值</param>
		/// <param name="tblName">資料表名稱</param>
		/// <returns>回傳新產生的流水號</returns>
		public string NewGen10(string keyName, string tblName)
		{
			// CLng converts the key to a number before MAX, so text keys are compared by value,
			// not alphabetically.
			this.SqlStr = "select max(CLng(" + keyName + ")) from " + tblName;
			object localObject = ExecuteScalar(this.SqlStr);
			// An empty table returns DBNull from MAX, which starts the sequence at one.
			if (localObject is System.DBNull) return "0000000001";
			int i = 0;
			// The value is converted to int, incremented and zero-padded to ten digits. For
			// example, a current maximum of 41 gives "0000000042". A maximum beyond the int range
			// throws here, and nothing catches it.
			i = System.Convert.ToInt32(localObject);
			i += 1;
			return string.Format("{0:0000000000}", i);
		}


		/// <summary>
		/// 控制器設定IP位置並確認唯一性
		/// </summary>
		/// <param name="sDeploydevice_ip"></param>
		/// <param name="iDeploydevice_no"></param>
		/// <param name="sDeployDevice_ID"></param>
		/// <returns></returns>
		public bool isConnectUnique(string sDeployDevice_ID, string sDeploydevice_ip, int iDeploydevice_no)
		{
			// Matches only top-level devices, meaning rows whose Dep_DeployDevice_Id is null or
			// empty, that have the same IP and number. The device's own Id is excluded, so
			// re-saving an existing device does not count as a conflict with itself. The IP and Id
			// are bound positionally in that order.
			SqlStr = "select * from DeployDevice where  (Dep_DeployDevice_Id is null OR Dep_DeployDevice_Id='') AND DeployDevice_IP=? and DeployDevice_No=" + iDeploydevice_no.ToString();
			SqlStr = SqlStr + " and DeployDevice_Id <> ? " ;
			object obj = ExecuteScalar(SqlStr, NewParameter("@DeployDevice_IP", sDeploydevice_ip), NewParameter("@DeployDevice_Id", sDeployDevice_ID));
			// Returns true when no other row matches.
			if (obj == null) return true;
			return false;
		}

		/// <summary>
		/// 控制器設定IP位置並確認唯一性
		/// </summary>
		/// <param name="sDeployDevice_ID"></param>
		/// <param name="sDeploydevice_ip"></param>
		/// <param name="iDeploydevice_no"></param>
		/// <param name="sIp_port"></param>
		/// <returns></returns>
		public bool isConnectUnique(string sDeployDevice_ID, string sDeploydevice_ip, int iDeploydevice_no,string sIp_port)
		{
			// Adds the port to the match. The parameters are passed as IP, port, Id to follow the
			// three placeholders in order.
			SqlStr = "select * from DeployDevice where  (Dep_DeployDevice_Id is null OR Dep_DeployDevice_Id='') AND DeployDevice_IP=? and DeployDevice_No=" + iDeploydevice_no.ToString()+" and IP_Port=?";
			SqlStr = SqlStr + " and DeployDevice_Id <> ? ";
			object obj = ExecuteScalar(SqlStr, NewParameter("@DeployDevice_IP", sDeploydevice_ip), NewParameter("@IP_Port", sIp_port), NewParameter("@DeployDevice_Id", sDeployDevice_ID));
			if (obj == null) return true;
			return false;
		}

		/// <summary>
		/// 確認指紋機是否唯一性
		/// </summary>
		/// <param name="sDeployDevice_ID"></param>
		/// <param name="sDeploydevice_ip"></param>
		/// <param name="iDeploydevice_no"></param>
		/// <param name="sIp_port"></param>
		/// <returns></returns>
		public bool isFPReaderUnique(string sDeployDevice_ID, string sDeploydevice_ip, int iDeploydevice_no, string sIp_port,string sFPReader_Pkey)
		{
			List<OleDbParameter> aParams = new List<OleDbParameter>();
			SqlStr = "select * from FPReader where  FPReader_IP=? and FPReader_No=" + iDeploydevice_no.ToString() + " and FPReader_IPPort=?";
			aParams.Add(NewParameter("@FPReader_IP", sDeploydevice_ip));
			aParams.Add(NewParameter("@FPReader_IPPort", sIp_port));
			// With an empty key, every reader with the same IP, number and port counts as a
			// conflict. With a key, that reader's own row is excluded.
			if (sFPReader_Pkey.Length > 0) 
			{
				SqlStr = SqlStr + " and FPReader_Pkey <> ? ";
				aParams.Add(NewParameter("@FPReader_Pkey", sFPReader_Pkey));
			}
			object obj = ExecuteScalar(SqlStr, aParams.ToArray());
			if (obj == null) return true;
			return false;
		}

		/// <summary>
		///  Combox 綁定值
		/// </summary>
		/// <param name="sSqlCmd"></param>
		/// <param name="sDisplayFiled"></param>
		/// <param name="sValueField"></param>
		/// <param name="aCB"></param>
		/// <returns></returns>
		public void ComboxBing(string sSqlCmd,string sDisplayFiled,string sValueField,ComboBox aCB,bool hasEmptyRow)
		{
			// Runs the caller's SQL unchanged. If it returns no rows, the combo box is left
			// untouched.
			DBAccessor  aDBAccessor = new DBAccessor(this.ConnStr);
			DataSet ds = new DataSet();
			aDBAccessor.ExecuteQuery(sSqlCmd,CommandType.Text,null,ref ds);
			aDBAccessor.Dispose();
			if (ds.Tables[0].Rows.Count > 0)
			{
				aCB.DataSource = ds.Tables[0];
				aCB.DisplayMember  = sDisplayFiled;
				aCB.ValueMember = sValueField;
				if (hasEmptyRow)
				{
					// The blank entry, with value "-1" and empty text, is inserted at position 0
					// of the bound table, so it appears first in the list.
					DataRow dr = ds.Tables[0].NewRow();
					dr[sValueField] = "-1";
					dr[sDisplayFiled] = "";
					ds.Tables[0].Rows.InsertAt(dr,0);
				}
				// Selects the first item, which is the blank entry when one was added.
				if (aCB.Items.Count > 0)
					aCB.SelectedIndex = 0;
			}
		}

		public void ComboxBing(string sTableName, string sDisplayFiled, string sValueField,string sWhere, ComboBox aCB,bool hasEmptyRow)
		{
			ComboxBing(sTableName, sDisplayFiled, sValueField, sWhere,aCB,hasEmptyRow, null);
		}
		/// <summary>
		///  Combox 綁定值
		/// </summary>
		/// <param name="sTableName">table名稱</param>
		/// <param name="sDisplayFiled">顯示名稱</param>
		/// <param name="sValueField">實際值</param>
		/// <param name="sWhere"></param>
		/// <param name="aCB"></param>
		/// <param name="hasEmptyRow">若有空值則加上空白行</param>
		/// <param name="inOrder">排序方式</param>
		public void ComboxBing(string sTableName, string sDisplayFiled, string sValueField,string sWhere, ComboBox aCB,bool hasEmptyRow,string inOrder)
		{
			// "where 1=1" lets the optional filter and ordering be appended without checking
			// whether a WHERE clause already exists.
			this.SqlStr = "select " + sDisplayFiled + "," + sValueField + " from " + sTableName + " where 1=1 ";
			if (!string.IsNullOrEmpty(sWhere)) this.SqlStr = this.SqlStr + " and " + sWhere;
			if (!string.IsNullOrEmpty(inOrder)) this.SqlStr = this.SqlStr + " order by " + inOrder;
			DBAccessor localDBAccessor = new DBAccessor(this.ConnStr);
			DataSet localDataSet = new DataSet();
			localDBAccessor.ExecuteQuery(this.SqlStr, CommandType.Text, null, ref localDataSet);
			localDBAccessor.Dispose();
			// Two specific stored display texts are replaced with other fixed texts before
			// binding. Only the display column changes, and the table is not written back to the
			// database.
			for (int i = 0; i < localDataSet.Tables[0].Rows.Count; i++)
			{
				if (localDataSet.Tables[0].Rows[i][sDisplayFiled].ToString() == "HDE-960PE")
				{
					localDataSet.Tables[0].Rows[i][sDisplayFiled] = "HDE-970PE-R";
				}
				if (localDataSet.Tables[0].Rows[i][sDisplayFiled].ToString() == "HDE-960PM")
				{
					localDataSet.Tables[0].Rows[i][sDisplayFiled] = "HDE-970PM-R";
				}
			}
			if (localDataSet.Tables[0].Rows.Count > 0)
			{
				aCB.DataSource = localDataSet.Tables[0];
				aCB.DisplayMember = sDisplayFiled;
				aCB.ValueMember = sValueField;
				if (hasEmptyRow)
				{
					DataRow localDataRow = localDataSet.Tables[0].NewRow();
					localDataRow[sValueField] = "-1";
					localDataRow[sDisplayFiled] = "";
					localDataSet.Tables[0].Rows.InsertAt(localDataRow, 0);
				}
			} 
			else 
			{
				DataRow localDataRow = localDataSet.Tables[0].NewRow();
				localDataRow[sValueField] = "-1";
				localDataRow[sDisplayFiled] = "";
				localDataSet.Tables[0].Rows.InsertAt(localDataRow, 0);
				aCB.DataSource = localDataSet.Tables[0];
				aCB.DisplayMember = sDisplayFiled;
				aCB.ValueMember = sValueField;
			}
			if (aCB.Items.Count > 0)
				aCB.SelectedIndex = 0;
		}

		/// <summary>
		/// 加 SystemLog
		/// </summary>
		/// <param name="deployid"></param>
		/// <param name="cardid"></param>
		/// <param name="opstr"></param>
		/// <param name="logstr"></param>
		/// <param name="user"></param>
		/// <returns></returns>
		public void SystemLog(string deployid, string cardid, string opstr, string logstr, string user)
		{
			// The timestamp is formatted from the client's local clock and embedded as a text
			// literal; the escaped slashes keep "/" literal regardless of the culture's date
			// separator. The five remaining values bind positionally in column order. A failure is
			// only shown by ExecuteNoQuery's MessageBox.
			string sSql = "Insert Into SystemLog (logTime,userName,operTask,loginfo,deploydevice_id,card_id)  values ('" + String.Format("{0:yyyy\\/MM\\/dd HH:mm}", DateTime.Now)
				+ "' ,?,?,?,?,? )";
			ExecuteNoQuery(sSql, NewParameter("@userName", user), NewParameter("@operTask", opstr), NewParameter("@loginfo", logstr),
				NewParameter("@deploydevice_id", deployid), NewParameter("@card_id", cardid));
		}




	}
}
