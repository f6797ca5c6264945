/*
 * Static SQL helpers for devices, doors, schedules, holidays, department rights and swipe-upload
 * data, each run through a throwaway Operation. GetUserDeptRight is central: it reads the
 * departments granted to the user named in CommMsg.strAdmin, builds IN-list fragments, stores them
 * in CommMsg and returns one of them. Other queries here and in forAccessAuthority paste that
 * fragment into their WHERE clauses. The schedule download queries accept a ModuleType of '0',
 * empty or null.
 */
using System;
using System.Data;
using CommLibrary;

namespace BusinessObjectAccess
{
	/// <summary>
	/// 一般常用SQL 字串處理
	/// </summary>
	public class forAccessSql
	{
		/// <summary>
		/// 查詢DeployDevice表裡的最大ID
		/// </summary>
		/// <returns></returns>
		public static DataSet GetMaxDeployDevice_Id()
		{
			Operation op = new Operation();
			// CLNG gives a numeric maximum, so text IDs compare by value; the result column is
			// unnamed.
			return op.ExecuteQuery("select max(CLNG(DeployDevice_Id)) from DeployDevice");
		}

		/// <summary>
		/// 查詢door表裡的最大ID
		/// </summary>
		/// <returns></returns>
		public static DataSet GetMaxDoor_Id()
		{
			Operation op = new Operation();
			return op.ExecuteQuery("select max(CLNG(doorid)) from door");
		}

		/// <summary>
		/// 查詢控制器下屬的刷卡機ID
		/// </summary>
		/// <returns></returns>
		public static DataSet FindDeployDevice(string aDeployDevice_Id)
		{
			Operation op = new Operation();
			return op.ExecuteQuery("select DeployDevice_Id from DeployDevice where Dep_DeployDevice_Id = ?", Operation.NewParameter("@Dep_DeployDevice_Id", aDeployDevice_Id));
		}

		/// <summary>
		/// 以Id查詢Door里的數據
		/// </summary>
		/// <returns></returns>
		public static DataSet FindDoor(string aDeployDevice_Id)
		{
			Operation op = new Operation();
			// The argument must be a ready-made SQL list such as '1','2'. A door matches only when
			// both its in-reader and out-reader are in that list.
			return op.ExecuteQuery("select * from door where ReaderIn_ID in ("+ aDeployDevice_Id +") and ReaderOut_ID in ("+ aDeployDevice_Id +")");
		}
	 

		/// <summary>
		///  提取設備下載2200列表
		/// </summary>
		/// <returns></returns>
		public static DataSet DownloadRac2200List()
		{
			Operation op = new Operation();
			string aSql = string.Format("SELECT a.DeployDevice_Id,a.DeviceType_Id,a.DeployDevice_No,a.DeployDeviceName,a.DeployDevice_Ip, "
				 + "a.DeployConnType,a.IP_Port,a.BaudRate,b.Door1SwipPass,b.Door2SwipPass "
				 + "FROM DeployDevice a  left join DeployDeviceConfig b "
                 + "on a.DeployDevice_Id=b.DeployDevice_Id where ( DeviceType_ID='RAC-2200' ) and dep_deploydevice_id=''");
			return op.ExecuteQuery(aSql);
			 
		}
		/// <summary>
		/// 提取2200黑名單
		/// </summary>
		/// <returns></returns>
		public static DataSet GetBlackCardRac2200()
		{
			Operation op = new Operation();
			return op.ExecuteQuery("select card_id from card where Card_Type='0'");
		}
		/// <summary>
		/// 提取2200時相
		/// </summary>
		/// <returns></returns>
		public static DataSet GetTimesecRac2200()
		{
			Operation op = new Operation();
			// Ordering by Id keeps the download order stable from one call to the next.
			return op.ExecuteQuery("select TimeSec_Id,TimeSecStart1,timeSecEnd1 from timesec where ModuleType='0' or ModuleType='' or ModuleType is null  order by timeSec_ID");
		}
		/// <summary>
		/// 提取2200時相群組
		/// </summary>
		/// <returns></returns>
		public static DataSet GetTimeGroupRac2200()
		{
            Operation op = new Operation();
            return op.ExecuteQuery("select TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0 from TimeGroup where ModuleType='0' or ModuleType='' or ModuleType is null order by TimeSecGP_id");
        }
		/// <summary>
		/// 提取2200節假日
		/// </summary>
		/// <returns></returns>
		public static DataSet GetHolidayRac2200(int iYear)
		{
			Operation op = new Operation();
			// {0} is used twice for the same year. Holiday_Date is compared as text in
			// year-month-day form from 0101 to 1231. iYear 0 selects the current year and 1 the
			// next year.
			return op.ExecuteQuery(string.Format("select Holiday_Date,Holiday_TimeSec from Holiday where "
				+ "Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null)  order by Holiday_Date", DateTime.Now.Year + iYear));
		}


		/// <summary>
		///  取得門ID
		/// </summary>
		/// <param name="aDeployDevice_id">控制器主ID</param>
		/// <param name="aReadId">刷卡機ID</param>
		/// <returns></returns>
		public static string GetDoorIDRac2200(string aDeployDevice_id, string aReadId)
		{
			string  aSql = "select Door_ID from DeployDevice  where Dep_DeployDevice_id=? and DeployDevice_No=?";
            Operation op = new Operation();
            // No matching row gives null, which casts to string. A row whose Door_ID is null
            // returns DBNull, which the cast rejects with an InvalidCastException.
            return (string)op.ExecuteScalar(aSql, Operation.NewParameter("@Dep_DeployDevice_id", aDeployDevice_id), Operation.NewParameter("@DeployDevice_No", aReadId));
        }

		public static int DeleteDoor(string aDeployDevice_Id)
		{
			Operation op = new Operation();
			// Uses the same ready-made list format as FindDoor and deletes exactly the doors
			// FindDoor would return.
			return op.ExecuteNoQuery("delete from door where ReaderIn_ID in (" + aDeployDevice_Id + ") and ReaderOut_ID in (" + aDeployDevice_Id + ")");
		}

		/// <summary>
		/// 把刷卡機和其下屬的刷卡機更新為刪除狀態
		/// </summary>
		/// <param name="aDeployDevice_Id"></param>
		/// <returns></returns>
		public static	int UpdateDeleteReader(string aDeployDevice_Id)
		{
			Operation op = new Operation();
			// Marks the device and every child device in one statement; the Id is supplied twice,
			// once for each placeholder.
			return op.ExecuteNoQuery("update DeployDevice set IsDelete = '0' where DeployDevice_Id = ? or  Dep_DeployDevice_Id= ?", Operation.NewParameter("@DeployDevice_Id", aDeployDevice_Id), Operation.NewParameter("@Dep_DeployDevice_Id", aDeployDevice_Id));
		}


		/// <summary>
		/// 根據DeployDeviceId刪除設備配置表對應記錄
		/// </summary>
		/// <param name="aDeployDevice_Id"></param>
		/// <returns></returns>
		public static int DeleteDeployDeviceConfig(string aDeployDevice_Id)
		{
			Operation op = new Operation();
			return op.ExecuteNoQuery("delete from DeployDeviceConfig where DeployDevice_Id = ?", Operation.NewParameter("@DeployDevice_Id", aDeployDevice_Id));
		}


		/// <summary>
		///  權限部門取得
		/// </summary>
		/// <returns></returns>
		public static string GetUserDeptRight()
		{
			// Two fragments are built over the same department IDs, one for the Code column of
			// dept and one for the dep_ID column of emp.
			string strDept = "Code in (";
			string strDepId = "dep_ID in (";
			//取得所有權限部門
			string aSql = string.Format("Select DeptID from UserDeptRight "
				+ " where UserId = (select UserID from Users where UserName=?)");
			 
            Operation op = new Operation();
			DataSet ds = op.ExecuteQuery(aSql, Operation.NewParameter("@UserName", CommMsg.strAdmin));
			op.Dispose();
			// With no granted departments, each list gets a single '' entry so the IN clause is
			// still complete.
			if (ds.Tables[0].Rows.Count == 0)
			{
				strDept = strDept + "''";
				strDepId = strDepId + "''";
			}
			else
			{
				for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					// The last entry gets no trailing comma. For example, IDs A and B give "Code
					// in ('A','B')" and "dep_ID in ('A','B')".
					if (i == ds.Tables[0].Rows.Count - 1)
					{
						strDept = strDept + "'" + ds.Tables[0].Rows[i]["DeptID"].ToString() + "'";
						strDepId = strDepId + "'" + ds.Tables[0].Rows[i]["DeptID"].ToString() + "'";
					}
					else
					{
						strDept = strDept + "'" + ds.Tables[0].Rows[i]["DeptID"].ToString() + "',";
						strDepId = strDepId + "'" + ds.Tables[0].Rows[i]["DeptID"].ToString() + "',";
					}
				}
			}
			strDept = strDept + ")";
			strDepId = strDepId + ")";
			// Side effects: strUserId gets the dep_ID fragment, strUser gets the Code fragment,
			// and strEmpID gets an employee subquery built from strUserId. GetAuthPerson depends
			// on strEmpID being set here.
			CommMsg.strUserId = strDepId;
			CommMsg.strUser = strDept;
			CommMsg.strEmpID = "emp_id in (Select emp_ID from emp where "+ CommMsg.strUserId + ")";
			return strDept;
		}

		/// <summary>
		/// 刷卡機上傳數據更新
		/// </summary>
		/// <param name="empName">員工姓名</param>
		/// <param name="empid">工號</param>
		/// <param name="deptid">部門號</param>
		/// <param name="deptName">部門名稱</param>
		/// <param name="cardId">卡號</param>
		/// <param name="DeployDevice_Id">刷卡機ID</param>
		/// <returns></returns>
		public static int UploadData_Update(string empName, string empid, string deptid, string deptName, string cardId, string DeployDevice_Id)
		{
			Operation op = new Operation();
            // Marks the row with IsDownLoad '1' and Action '0'. The parameters bind as name, work
            // number, department Id, department name, and then the two WHERE values.
            return op.ExecuteNoQuery("update UploadData set [Name] = ?,WorkNo = ?,DeptId = ?,DeptName = ?,IsDownLoad='1',[Action]='0' where CardId = ? and DeployDevice_Id = ?",
				Operation.NewParameter("@Name", empName), Operation.NewParameter("@WorkNo", empid), Operation.NewParameter("@DeptId", deptid),
				Operation.NewParameter("@DeptName", deptName), Operation.NewParameter("@CardId", cardId), Operation.NewParameter("@DeployDevice_Id", DeployDevice_Id));
		}

		/// <summary>
		/// 根據ID查詢此刷卡機上所有帶上傳的不下載數據
		/// </summary>
		/// <param name="cardId">卡號</param>
		/// <param name="DeployDevice_Id">刷卡機ID</param>
		/// <returns></returns>
		public static DataSet UploadData_Select(string cardId, string DeployDevice_Id)
		{
			Operation op = new Operation();
			// Returns only rows with IsDownLoad '0'. UploadData_Update and UploadData_Insert both
			// write '1', so rows they touch are not returned here.
			return op.ExecuteQuery("select * from UploadData where CardId = ? and DeployDevice_Id = ? and IsDownLoad = '0'", Operation.NewParameter("@CardId", cardId), Operation.NewParameter("@DeployDevice_Id", DeployDevice_Id));
		}

		/// <summary>
		/// 刷卡機上傳數據插入
		/// </summary>
		/// <param name="cardId">卡號</param>
		/// <param name="DeployDevice_Id">刷卡機ID</param>
		/// <returns></returns>
        public static int UploadData_Insert(string cardId, string empName, string empid, string deptid, string deptName, string DeviceType_Id, string DeployDevice_Id)
		{
			Operation op = new Operation();
            // The parameters follow the column list, which starts with the card Id even though it
            // is not the method's first argument after cardId's position is ignored; the
            // IsDownLoad and Action values are fixed literals.
            return op.ExecuteNoQuery("insert into UploadData(CardId,[Name],WorkNo,DeptId,DeptName,DeviceType,DeployDevice_Id,IsDownLoad,[Action])values(?,?,?,?,?,?,?,'1','0')",
				Operation.NewParameter("@CardId", cardId), Operation.NewParameter("@Name", empName), Operation.NewParameter("@WorkNo", empid),
				Operation.NewParameter("@DeptId", deptid), Operation.NewParameter("@DeptName", deptName), Operation.NewParameter("@DeviceType", DeviceType_Id),
				Operation.NewParameter("@DeployDevice_Id", DeployDevice_Id));
		}

	}
}
