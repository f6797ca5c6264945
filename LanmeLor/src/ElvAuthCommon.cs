/*
 * Builds SQL fragments and runs queries for elevator floor authorization: which relay-driven
 * floors exist on elevator controllers and which employees hold them. GetEmpfilter and
 * GetDnamefilter read the elevator chosen in a toolbar combo box and return condition strings
 * whose aliases a and d match the inner and outer queries of GetElevator, so their results fit its
 * two arguments. GetElevatorAuth lists each employee's granted floors, filtered by time-group
 * module and device type. Two helpers split comma-separated text into arrays, and EmpSelect pairs
 * an employee id with a display name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using ClassLibraryGroup;
using ConnectionData;
using SDKLibrary;
using EvbeVex;


namespace LanmeLor
{
    public static class ElvAuthCommon
    {
        
        /// <summary>
        /// Returns a condition that hides floors already granted to any of the given employees on
        /// controllers under the selected elevator. It starts as " and 1=1 " so it can always be
        /// appended after GetElevator's "where a.IsUse =1".
        /// </summary>
        public static string GetEmpfilter(String[] Array_empid,ToolStripComboBox tsbElName)
        {
            string temp = string.Empty;
            string Empfilter = " and 1=1 ";//用于权限的Sql语句（员工选择）
            string relayerFilter = string.Empty;//用于权限的Sql语句（楼层）
            Operation op = new Operation();

            DataTable dt_Equipment = null;
            DataTable dt_ElevatorAuth = null;
            DataTable dt_ElevatorRelay = null;
            try
            {
                // Loads the deploy devices of type MCU0008 or MCU0016 with IsDelete = '1'; each
                // row keeps its parent id so controllers can be looked up by the elevator chosen
                // in the combo box.
                string strSql = "select DeployDevice_Id,Dep_DeployDevice_Id from DeployDevice where (DeviceType_Id = 'MCU0008' and IsDelete = '1') or (DeviceType_Id = 'MCU0016' and  IsDelete = '1') ";
                dt_Equipment = op.ExecuteQuery(strSql).Tables[0];
                // All three tables are read once before the loop and filtered in memory with
                // DataTable.Select for every employee.
                strSql = "select RelayNo,EMP_ID,DeployDevice_Id from ElevatorAuth where IsAuth = 1";
                dt_ElevatorAuth = op.ExecuteQuery(strSql).Tables[0];
                strSql = "select ElevatorRelayNo,DeployDevice_Id,RelayNo from ElevatorRelay";
                dt_ElevatorRelay = op.ExecuteQuery(strSql).Tables[0];
                
            }
            catch (Exception ex)
            {

                // On any query failure the neutral " and 1=1 " is returned, so the caller lists
                // all floors without exclusions.
                MessageBox.Show(ex.Message);
                return Empfilter;
            }

            foreach (string emp_id in Array_empid)//循环每一个员工
            {
                temp = emp_id;

                    // The selection does not depend on the employee but is checked on each pass;
                    // with nothing selected no floor is excluded.
                    if (tsbElName.SelectedIndex >= 0)//如果下拉框有选中项
                    {
                        string Dep_id = tsbElName.ComboBox.SelectedValue.ToString();//选择电梯设备，获取当前选择值的设备ID
                        if (!String.IsNullOrEmpty(Dep_id))
                        {
                            // Finds the controllers whose parent is the selected elevator; one
                            // elevator can have several.
                            DataRow[] deployDeviceRow =  dt_Equipment.Select("Dep_DeployDevice_Id='" + Dep_id + "'");
                            if(deployDeviceRow.Length!=0)
                            {
                                for (int i = 0; i < deployDeviceRow.Length; i++)
                                {
                                    string Array_DeployDevice = string.Empty;
                                    string deployDevice_id = deployDeviceRow[i][0].ToString();//所选控制器ID
                                    DataRow[] emp_authDeviceRow = dt_ElevatorAuth.Select("EMP_ID='"+ temp + "' and DeployDevice_Id='"+ deployDevice_id +"'");
                                    if(emp_authDeviceRow.Length!=0)
                                    {
                                        for (int j = 0; j < emp_authDeviceRow.Length; j++)
                                        {
                                            // Relay numbers are wrapped as "0" + number + ",",
                                            // e.g. relays 3 and 5 give "03,05,", so the later
                                            // lookup can use a plain substring search.
                                            Array_DeployDevice = Array_DeployDevice + "0"+emp_authDeviceRow[j][0].ToString()+",";//获取员工在该控制器上已授权的继电器号
                                        }
                                    }
                                    if (!String.IsNullOrEmpty(Array_DeployDevice))
                                    {
                                        DataRow[] relay_Devicerow = dt_ElevatorRelay.Select("DeployDevice_Id='" + deployDevice_id + "'");
                                        if (relay_Devicerow.Length != 0)
                                        {
                                            for (int j = 0; j < relay_Devicerow.Length; j++)
                                            {
                                                // Relay 5 is searched as "05,", which is found in
                                                // "03,05,", so that relay row's floor is collected.
                                                if (Array_DeployDevice.IndexOf("0" + relay_Devicerow[j]["RelayNo"].ToString()+",") >= 0)
                                                {
                                                    // Column 0 is ElevatorRelayNo; it is quoted with
                                                    // inner quotes doubled, and the same floor may be
                                                    // added more than once across employees, which NOT
                                                    // IN tolerates.
                                                    relayerFilter = relayerFilter+"'"+relay_Devicerow[j][0].ToString().Replace("'", "''")+ "',";//记录员工已授权的楼层，避免冲突
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                      
                        }
                    }

            }
            if (!String.IsNullOrEmpty(relayerFilter))
            {
                // Drops the trailing comma, e.g. "'F1','F2'," becomes "'F1','F2'", giving " and
                // 1=1  and a.ElevatorRelayNo not in('F1','F2')".
                relayerFilter = relayerFilter.Substring(0, relayerFilter.LastIndexOf(","));
                Empfilter = Empfilter + " and a.ElevatorRelayNo not in("+relayerFilter+")";
            }
            return Empfilter;
        }
        /// <summary>
        /// Returns a where clause on alias d, the elevator row in GetElevator's outer join, or an
        /// empty string when no elevator with a non-empty value is selected.
        /// </summary>
        public static string GetDnamefilter(ToolStripComboBox tsbElName)
        {
            string Dnamefilter = String.Empty;//用于权限的Sql语句
            if (tsbElName.Items.Count > 0)//电梯设备名称存在大于0个时执行
            {
                if (tsbElName.SelectedIndex >= 0)
                {
                    string Dep_id = tsbElName.ComboBox.SelectedValue.ToString();
                    if (!String.IsNullOrEmpty(Dep_id))
                    {
                        Dnamefilter = " where d.DeployDevice_Id = '" + Dep_id.Replace("'", "''") + "'";
                    }
                }
            }
            return Dnamefilter;
        }
        
        /// <summary>
        /// Lists in-use relays (floors) with their controller, relay number, device type and the
        /// name of the controller's parent elevator.
        /// </summary>
        public static DataTable GetElevator(string Empcondition,string Comboxcondition)
        {
            string sql = string.Empty;
            // Empcondition goes inside the subquery on ElevatorRelay (alias a) and Comboxcondition
            // after the outer join on the parent device (alias d), so the first must begin with
            // "and" and the second with "where" or be empty.
            if (string.IsNullOrEmpty(Empcondition) && string.IsNullOrEmpty(Comboxcondition))
            {
                sql =
                       "select c.ElevatorRelayNo,d.DeployDeviceName,c.FloorName,c.RelayNo,c.DeployDevice_Id,c.DeviceType_Id from (select a.ElevatorRelayNo,a.DeployDevice_Id,a.RelayNo,a.FloorName,b.Dep_DeployDevice_Id,b.DeviceType_Id from ElevatorRelay a left join DeployDevice b on a.DeployDevice_Id = b.DeployDevice_Id where a.IsUse =1)as c"
                  + " left join DeployDevice d on c.Dep_DeployDevice_Id = d.DeployDevice_Id";
            }
            else
            {
                sql =
                "select c.ElevatorRelayNo,d.DeployDeviceName,c.FloorName,c.RelayNo,c.DeployDevice_Id,c.DeviceType_Id from (select a.ElevatorRelayNo,a.DeployDevice_Id,a.RelayNo,a.FloorName,b.Dep_DeployDevice_Id,b.DeviceType_Id from ElevatorRelay a left join DeployDevice b on a.DeployDevice_Id = b.DeployDevice_Id where a.IsUse =1 "
                + Empcondition + " )as c"
                + " left join DeployDevice d on c.Dep_DeployDevice_Id = d.DeployDevice_Id "
                + Comboxcondition;
            }
            // Only the first table of the result set is returned.
            DataSet Elevator = ConnectionData.AccessDB.Query(sql);
            return Elevator.Tables[0];
        }
        /// <summary>
        /// 将字符转为数组（倒序）
        /// </summary>
        public static String[] CharacterDiversionstringArrayx(string str)
        {
            
            // Counts commas to size the array; the text must end in a comma, since everything
            // after the last comma is dropped. With no comma LastIndexOf gives -1 and Substring
            // throws.
            int commaCount = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i].ToString() == ",")
                {
                    commaCount++;
                }
            }
            // Example: "a,b,c," has three commas and becomes "a,b,c".
            str = str.Substring(0, str.LastIndexOf(","));
            String[] sArray = new string[commaCount];

            if (commaCount==1)
            {
                sArray[0] = str;
                return sArray;
            }
            for (int i = 0; i < commaCount; i++)
            {
                // Takes the text after the last comma, then cuts it off, filling the array from
                // the end: "a,b,c" yields {"c","b","a"}. On the last pass no comma is left, so
                // LastIndexOf returns -1 and the whole rest is taken.
                sArray[i] = str.Substring(str.LastIndexOf(",") + 1, str.Length - (str.LastIndexOf(",") + 1));
                if (i + 1 == commaCount)
                {
                    break;
                }
                str = str.Substring(0, str.LastIndexOf(","));
            }
            return sArray;
        }
        /// <summary>
        /// 将字符转为数组（不去重）
        /// </summary>
        public static String[] CharacterDiversionstringArray(string str)
        {
            // Removes one trailing comma before splitting: "a,b," gives {"a","b"}, while "a,,b"
            // keeps the empty item. An empty string makes Substring throw.
            if (str.Substring(str.Length - 1, 1) == ",")
            {
                return str.Substring(0, str.Length - 1).Split(',');
            }
            else
            {
                return str.Split(',');
            }
        }
        /// <summary>
        /// Returns granted floors per employee with name, number, controller, relay, time group and
        /// holiday. empId is inserted as a raw condition and sDeviceType inside IN (...), so it
        /// must be a comma-separated list of quoted ids.
        /// </summary>
        public static DataTable GetElevatorAuth(string empId, string sDeviceType,string sTimeModule)
        {
            string sql = String.Empty;
            string timeModule = (sTimeModule ?? string.Empty).Replace("'", "''");
            // When strEmpID is "1=1" no extra employee restriction is added; otherwise it is
            // prefixed with "ElevatorAuth." and ANDed in.
            if (ConnectionData.AccessDB.strEmpID == "1=1")
            {
                // The nested joins walk from each grant to its controller, then to the
                // controller's parent device for its name and DeviceType_Id. The ModuleType test
                // on TimeGroup drops grants with no matching time group.
                sql = "select c.EMP_ID,c.Emp_CName,c.Emp_No,c.DeployDevice_Id,FloorName,TimeGroup,RelayNo,c.DeployDeviceName,TimeGroup.TimeSecGpName,c.Holiday_Id,Dep_DeployDevice_Id from (select b.EMP_ID,b.Emp_CName,b.Emp_No,b.DeployDevice_Id,FloorName,TimeGroup,RelayNo,DeployDevice.DeployDeviceName,Holiday_Id,DeployDevice.DeviceType_Id,b.Dep_DeployDevice_Id from (select a.EMP_ID,a.Emp_CName,a.Emp_No,a.DeployDevice_Id,FloorName,TimeGroup,RelayNo,DeployDevice.Dep_DeployDevice_Id,Holiday_Id from (select emp.EMP_ID,emp.Emp_CName,emp.Emp_No,DeployDevice_Id,FloorName,TimeGroup,RelayNo,Holiday_Id from ElevatorAuth left join emp on ElevatorAuth.EMP_ID = emp.EMP_ID where ElevatorAuth.IsAuth = 1 and " + empId + ") as a"
                + " left join DeployDevice on a.DeployDevice_Id = DeployDevice.DeployDevice_Id ) as b"
                + " left join DeployDevice on b.Dep_DeployDevice_Id = DeployDevice.DeployDevice_Id) as c"
                + " left join TimeGroup on c.TimeGroup = TimeGroup.TimeSecGP_Id where TimeGroup.ModuleType = '" + timeModule + "' and DeviceType_Id  in  (" + sDeviceType + ")";
            }
            else
            {
                sql = "select c.EMP_ID,c.Emp_CName,c.Emp_No,c.DeployDevice_Id,FloorName,TimeGroup,RelayNo,c.DeployDeviceName,TimeGroup.TimeSecGpName,c.Holiday_Id,Dep_DeployDevice_Id from (select b.EMP_ID,b.Emp_CName,b.Emp_No,b.DeployDevice_Id,FloorName,TimeGroup,RelayNo,DeployDevice.DeployDeviceName,Holiday_Id,DeployDevice.DeviceType_Id,b.Dep_DeployDevice_Id from (select a.EMP_ID,a.Emp_CName,a.Emp_No,a.DeployDevice_Id,FloorName,TimeGroup,RelayNo,DeployDevice.Dep_DeployDevice_Id,Holiday_Id from (select emp.EMP_ID,emp.Emp_CName,emp.Emp_No,DeployDevice_Id,FloorName,TimeGroup,RelayNo,Holiday_Id from ElevatorAuth left join emp on ElevatorAuth.EMP_ID = emp.EMP_ID where ElevatorAuth.IsAuth = 1 and  ElevatorAuth." + ConnectionData.AccessDB.strEmpID + " and " + empId + ") as a"
                     + " left join DeployDevice on a.DeployDevice_Id = DeployDevice.DeployDevice_Id) as b"
                     + " left join DeployDevice on b.Dep_DeployDevice_Id = DeployDevice.DeployDevice_Id) as c"
                     + " left join TimeGroup on c.TimeGroup = TimeGroup.TimeSecGP_Id where TimeGroup.ModuleType = '" + timeModule + "' and DeviceType_Id  in  (" + sDeviceType + ")";
            }
            DataSet Elevator = ConnectionData.AccessDB.Query(sql);
            return Elevator.Tables[0];
        }
    }
    /// <summary>
    /// Holds an employee id and name for display in selection lists.
    /// </summary>
    class EmpSelect
    {
        private string _empid;
        private string _empname;
        public string Empid{get { return _empid; }set { _empid = value; }}
        public string Empname { get { return _empname; } set { _empname = value; } }
        public EmpSelect()
        {
        }
        public EmpSelect(string empid,string empname)
        {
            _empname = empname;
            _empid = empid;
        }
        /// <summary>
        /// Returning the name makes list controls that fall back to ToString show the employee name
        /// rather than the id.
        /// </summary>
        public override string ToString()
        {
            return _empname;
        }
    }
}
