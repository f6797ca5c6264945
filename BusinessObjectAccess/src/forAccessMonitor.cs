/*
 * Read-only lookups for the card-swipe service: event-code text, door names, controller and reader
 * details, and employee details by card. Each method runs a parameterized query through a
 * throwaway Operation, and string.Format without arguments just returns the text. Readers are
 * identified by the IP of their parent controller together with the reader number.
 */
using System.Data;

namespace BusinessObjectAccess
{
	/// <summary>
	/// 刷卡服務器 SQL 處理
	/// </summary>
	public class forAccessMonitor
	{
		public static DataSet GetEventCodeRac2200(string EventCode)
		{
			Operation op = new Operation();
			// The fixed Product_Id literal limits the lookup to one product's event codes.
			return op.ExecuteQuery(string.Format("select EventCode_Name,EventCode_Level from EventCode where Product_Id='HMS' and EventCode_Id=?"), Operation.NewParameter("@EventCode_Id", EventCode));

		}

		/// <summary>
		/// 取得刷卡機名稱
		/// </summary>
		/// <param name="address">來自Ip地址</param>
		/// <param name="cReaderID">機器編號</param>
		/// <returns></returns>
		public static DataSet GetDoorname(string address,string cReaderID)
		{
			Operation op = new Operation();
			// Finds devices at the given IP, then their child devices with the given number, then
			// those children's doors. The IP and number bind in that order.
			return op.ExecuteQuery(string.Format("select doorname from door where door_id in ("
			+ "  select door_id from DeployDevice where Dep_DeployDevice_Id in  "
			+ "  ("
			+ "  SELECT DeployDevice_ID FROM DeployDevice WHERE DeployDevice_IP=?"
			+ "  ) and  DeployDevice_NO=?)"), Operation.NewParameter("@DeployDevice_IP", address), Operation.NewParameter("@DeployDevice_NO", cReaderID));
		}

		/// <summary>
		/// 根據機器IP地址和刷卡機編號取得相關資料
		/// </summary>
		/// <param name="address"></param>
		/// <param name="cReaderID"></param>
		/// <returns></returns>
		public static DataSet GetDeviceInfo(string address,string cReaderID)
		{
			Operation op = new Operation();
			// b is the device at the IP and a is its child with the given number. Both are
			// returned side by side under the Device and Device1 aliases.
			return op.ExecuteQuery(string.Format("select a.DeployDevice_NO,"
			+ "a.DeployDevice_ID as DeviceID,a.DeployDeviceName as DeviceName,a.DeviceType_Id as DeviceType,"
			+ " b.DeployDevice_ID as Device1ID,b.DeployDeviceName as Device1Name,b.DeviceType_Id as Device1Type"
			+ " from DeployDevice a , "
			+ " ( SELECT DeployDevice_ID,DeployDeviceName,DeviceType_Id FROM DeployDevice WHERE DeployDevice_IP=?"
			+ " ) b where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=?"), Operation.NewParameter("@DeployDevice_IP", address), Operation.NewParameter("@DeployDevice_NO", cReaderID));
		}

		/// <summary>
		/// 取得員工信息
		/// </summary>
		/// <param name="cCard"></param>
		/// <returns></returns>
		public static DataSet GetEmpInfo(string cCard)
		{
			Operation op = new Operation();
			// The = comparison expects the card to map to a single employee. The left join keeps
			// an employee who has no matching department, leaving the department columns null.
			return op.ExecuteQuery("select a.Emp_Photo,a.emp_ID,a.Emp_CName,b.deptID,b.Name,b.parentCode from emp a left join dept b on a.dep_id=b.deptid where "
			+ "emp_id = (select emp_Id from Card_Emp where card_id=?)", Operation.NewParameter("@card_id", cCard));
		}
	}
}
