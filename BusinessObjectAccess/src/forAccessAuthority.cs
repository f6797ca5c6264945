/*
 * Static lookups for access-authority data: time groups and sections, door-to-department
 * authorizations, departments, employees, cards and deployed devices. Each method creates a
 * throwaway Operation and returns its DataSet, so a failure appears as a MessageBox and an empty
 * DataSet. Department and employee restrictions come in as SQL fragments.
 * GetDeptByGetUserDeptRight and GetDoorDDAuthList call forAccessSql.GetUserDeptRight directly,
 * while GetAuthPerson reads CommMsg.strEmpID, which GetUserDeptRight sets, so GetUserDeptRight
 * must have run first.
 */
using System.Data;
using CommLibrary;

namespace BusinessObjectAccess
{
	/// <summary>
	/// 存取權限
	/// </summary>
	public class forAccessAuthority
	{
		/// <summary>
		/// 取出時相群組名稱
		/// </summary>
		/// <returns></returns>
		public static DataSet GetTimeGroup()
		{
			Operation op = new Operation();
			// Because AND binds before OR, this returns groups that have a name and moduleType
			// '0', plus every group whose moduleType is null, whether or not it has a name.
			return op.ExecuteQuery("select TimeSecGP_Id,TimeSecGpName from TimeGroup where TimeSecGpName is not null and moduleType='0' or moduleType is null");
		}

		/// <summary>
		/// 根據時相群組Id取得一時相群組所包含的時相Id,最多可以包含7個時相
		/// </summary>
		/// <param name="TimeSecGP_Id"></param>
		/// <returns></returns>
		public static DataSet GetTimeSecGP(string TimeSecGP_Id)
		{
			Operation op = new Operation();
			// Returns seven section columns in the order TSG1 to TSG6 and then TSG0.
			return op.ExecuteQuery("select TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0 from TimeGroup where TimeSecGP_Id =? and (moduleType='0' or moduleType is null)", Operation.NewParameter("@TimeSecGP_Id", TimeSecGP_Id));
		}
		public static DataSet GetTimeSec(string TimeSec_Id)
		{
			Operation op = new Operation();
			// The same Id is passed twice because each positional ? needs its own parameter.
			return op.ExecuteQuery("select TimeSecStart1,timeSecEnd1 from TimeSec where (TimeSec_Id = ? and ModuleType = '0') or (TimeSec_Id = ? and ModuleType is null )", Operation.NewParameter("@TimeSec_Id", TimeSec_Id), Operation.NewParameter("@TimeSec_Id2", TimeSec_Id));
		}

		/// <summary>
		/// 取得門的部門存授權
		/// </summary>
		/// <param name="doorid">門ID</param>
		/// <param name="deptId">部門ID</param>
		/// <returns></returns>
		public static DataSet GetDoorDepAuth(string doorid,string deptId)
		{
			Operation op = new Operation();
			// A null doorid returns every door authorization for the department; an empty string
			// still takes the DoorId branch.
			if (doorid != null)
				return op.ExecuteQuery("select * from DoorDepAuth where DoorId = ? and deptID = ?", Operation.NewParameter("@DoorId", doorid), Operation.NewParameter("@deptID", deptId));
			else
				return op.ExecuteQuery("select * from DoorDepAuth where  deptID = ?", Operation.NewParameter("@deptID", deptId));
		}

		/// <summary>
		///根據記錄Id查找DoorDepAuth表中一條記錄 
		/// </summary>
		/// <param name="rowAutoID">記錄Id</param>
		/// <returns></returns>
		public static DataSet GetDoorDepAuth(string rowAutoID)
		{
			Operation op = new Operation();
			return op.ExecuteQuery("select * from DoorDepAuth where rowAutoID = ?", Operation.NewParameter("@rowAutoID", rowAutoID));
		}

		/// <summary>
		/// 取得門的部門存授權
		/// </summary>
		/// <param name="doorid">門ID</param>
		/// <param name="deptId">部門ID</param>
		/// <returns></returns>
		public static DataSet GetDoorDDAuth(string doorid,string deptId)
		{
			Operation op = new Operation();
			if (doorid != null)
				return op.ExecuteQuery("select * from DoorDDAuth where DoorId = ? and deptID = ?", Operation.NewParameter("@DoorId", doorid), Operation.NewParameter("@deptID", deptId));
			else
				return op.ExecuteQuery("select * from DoorDDAuth where  deptID = ?", Operation.NewParameter("@deptID", deptId));
		}

		/// <summary>
		/// 查詢DoorDepAuth表最大rowAutoId
		/// </summary>
		/// <returns></returns>
		public static DataSet GetMaxDoorDepAuth()
		{
			Operation op = new Operation();
			// Returns a single unnamed column whose value is DBNull when the table is empty.
			return op.ExecuteQuery("select max(CLNG(rowAutoID)) from DoorDepAuth");
		}

		/// <summary>
		/// 查詢DoorDDAuth表最大rowAutoId
		/// </summary>
		/// <returns></returns>
		public static string GetMaxDoorDDAuth()
		{
			string strNo = string.Empty;
			Operation op = new Operation();
			DataSet ds = op.ExecuteQuery("select max(CLNG(rowAutoID)) as maxID  from DoorDDAuth");
			op.Dispose();
			if (ds != null)
			{
				if (ds.Tables[0].Rows.Count > 0)
				{
					if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString()))
					{
						// Adds one to the maximum and keeps the last ten characters of the
						// zero-prefixed text. For example, 41 becomes "000000000042", which is cut
						// to "0000000042".
						int i = int.Parse(ds.Tables[0].Rows[0][0].ToString()) + 1;
						strNo = "0000000000" + i.ToString();
						strNo = strNo.Substring(strNo.Length - 10, 10);
					}
					else
					{
						// An empty table gives a DBNull maximum, whose ToString is empty, so
						// numbering starts at "0000000001".
						strNo = "0000000001";
					}

				}
				else
				{
					strNo = "0000000001";
				}
			}
			ds.Dispose();

			return strNo;
		}

		/// <summary>
		/// 取得授權資料
		/// </summary>
		/// <returns></returns>
		public static DataSet GetAuthPerson()
		{
			Operation op = new Operation();
			// The nested left joins go from authorization rows to the door name, then the
			// time-group name, then the employee name, filtered by the CommMsg.strEmpID fragment.
			// A row with no matching time group has a null moduleType and passes the final WHERE.
			DataSet ds = op.ExecuteQuery("select b.rowAutoID,b.DoorName,b.TimeSecGpName,Emp.Emp_CName from (select a.rowAutoID,a.EMP_ID,a.DoorName,TimeGroup.TimeSecGpName from(select DoorPersonAuth.rowAutoID,DoorPersonAuth.EMP_ID,door.DoorName,DoorPersonAuth.TimeGroup from DoorPersonAuth left join door on DoorPersonAuth.doorid = door.DoorID where " + CommMsg.strEmpID + ")as a left join TimeGroup on a.TimeGroup = TimeGroup.TimeSecGP_Id where TimeGroup.moduleType='0' or TimeGroup.moduleType is null)as b left join Emp on b.EMP_ID = Emp.EMP_ID");
			 
			return ds;
		}

		/// <summary>
		/// 取得部門授權資料
		/// </summary>
		/// <returns></returns>
		public static DataSet GetDoorDDAuthList()
		{
			Operation op = new Operation();
			// Calls GetUserDeptRight on every request, which re-queries the user's departments and
			// rewrites the CommMsg fragments.
			DataSet ds = op.ExecuteQuery("select b.rowAutoID,b.name,b.doorname,TimeGroup.TimeSecGpName from(select a.rowAutoID,a.name,door.doorname,a.TimeGroup from(select DoorDepAuth.rowAutoID,dept.name,doorid,TimeGroup from DoorDepAuth left join dept on DoorDepAuth.deptID=dept.code where " + forAccessSql.GetUserDeptRight() + ")as a left join door on a.doorid=door.doorid ) as b left join TimeGroup on TimeGroup.TimeSecGP_Id = b.TimeGroup  where TimeGroup.moduleType='0' or TimeGroup.moduleType is null");
			
			
			return ds;
		}

		/// <summary>
		/// 取得部門
		/// </summary>
		/// <returns></returns>
		public static DataSet GetDept(string deptid)
		{
			Operation op = new Operation();
			return op.ExecuteQuery("select * from dept where code = ?", Operation.NewParameter("@code", deptid));
		}

		/// <summary>
		/// 取得部門
		/// </summary>
		/// <returns></returns>
		public static DataSet GetDeptByGetUserDeptRight(string Condition)
		{
			string strSql = string.Empty;
			if (!string.IsNullOrEmpty(Condition))
			{
                // The Condition text is inserted verbatim and combined with the user's department
                // fragment; both branches return only rows whose IsDelete is '1'.
                strSql = "select  parentCode,code,name,inID,inName from dept where IsDelete ='1' and " + Condition + " and " + forAccessSql.GetUserDeptRight()+ " order by parentCode";
			}
			else
			{
                strSql = "select  parentCode,code,name,inID,inName from dept  where IsDelete ='1' and " + forAccessSql.GetUserDeptRight() + " order by parentCode";
			}
			Operation op = new Operation();
			return op.ExecuteQuery(strSql);
		}

		/// <summary>
		/// 取得部門全部人員
		/// </summary>
		/// <returns></returns>
		public static DataSet GetEmpDept(string deptid)
		{
			Operation op = new Operation();
			return op.ExecuteQuery("select Emp_No,Emp_CName,Emp_Id from emp where Dep_Id = ?", Operation.NewParameter("@Dep_Id", deptid));
		}

		/// <summary>
		/// 根據員工Id取得員工的卡片資料
		/// </summary>
		/// <param name="Emp_Id"></param>
		/// <returns></returns>
		public static DataSet GetCard_Emp(string Emp_Id)
		{
			Operation op = new Operation();
			return op.ExecuteQuery("select * from Card_Emp where Emp_Id = ? and IsDelete = '1'", Operation.NewParameter("@Emp_Id", Emp_Id));
		}

		/// <summary>
		/// 根據Id取得一個門編號為doorid的門下所有裝置
		/// </summary>
		/// <param name="doorid"></param>
		/// <returns></returns>
		public static DataSet GetDeployDevice(string doorid)
		{
			Operation op = new Operation();
			return op.ExecuteQuery("select * from DeployDevice where Door_ID = ?", Operation.NewParameter("@Door_ID", doorid));
		}

		/// <summary>
		/// 根據多個門號查詢相關控制器
		/// </summary>
		/// <param name="doorid">門號</param>
		/// <returns></returns>
		public static DataSet GetDeployDeviceDistinct(string doorid)
		{
			Operation op = new Operation();
			// The argument goes between single quotes, so a list of several doors must already be
			// joined. For example, passing A','B produces in ('A','B').
			return op.ExecuteQuery("select distinct(Dep_DeployDevice_Id),DeviceType_Id from DeployDevice where Door_ID in ('" + doorid + "')");
		}

		/// <summary>
		/// 取得DoorId號門的名稱
		/// </summary>
		/// <param name="condition">條件字串</param>
		/// <returns></returns>
		public static DataSet GetDoorByCondition(string condition)
		{
			 string strSql;
			 if (!string.IsNullOrEmpty(condition))
			 {
				 // The condition is inserted verbatim as the whole WHERE clause; an empty
				 // condition returns all doors.
				 strSql = "select DoorId,DoorName from door where " + condition;
			 }
			 else
			 {
				 strSql = "select DoorId,DoorName from door";
			 }
			Operation op = new Operation();
			return op.ExecuteQuery(strSql);
		}
	}
}
