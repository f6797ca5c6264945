/*
 * Handles the Save button of a device settings form for one device with up to two doors. It first
 * checks the text boxes and combo boxes in a fixed order and stops at the first bad field,
 * pointing the user to that tab. The DeployDevice_Id text then picks the path. If a DeployDevice
 * row with that id exists, the device row, its DeployDeviceConfig row, the door rows and the child
 * device names are updated, and authorizations are removed for doors that were unticked. Otherwise
 * new DeployDevice and DeployDeviceConfig rows are inserted, with door rows where ticked.
 * Afterwards the toolbar goes back to browse mode and the earlier tree selection is highlighted
 * again; SqlText doubles quotes in every quoted string value it wraps.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

#endregion

namespace GalviVio
{
    public partial class ucRAC2000 : MultiLanguage.HDLanguageUserControl
    {
        /// <summary>
        /// Validates every field, writes the device to the database and resets the form. Each
        /// failed check shows a message from GetString, switches tbcDeviceValue to the tab that
        /// holds the field (0 for connection, 2 for card settings, 3 for door timing), focuses the
        /// field where there is one, and returns before any database write. The duplicate-device
        /// checks also return early, so the toolbar reset at the end runs only after a save attempt
        /// or when the id box is empty.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            // Accepts only upper-case hexadecimal digits, with any number of them, so "1A2B"
            // passes, "1a2b" fails and an empty box passes. These four values are later put into
            // the SQL without SqlText, and this pattern limits them to digits and A to F.
            Regex reg = new Regex("^[0-9A-F]*$");
            Regex reg_ = new Regex("^[0-9]*$");
            // The master card number must match the hex pattern; on failure the user is sent to
            // tab 2.
            bool isMatch = reg.IsMatch(txtMasterCard.Text);
            if (isMatch == false)
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtMasterCard.Focus();
                return;
            }
            // The duress card gets the same hex check and the same tab-2 redirect as the master
            // card.
            isMatch = reg.IsMatch(txtDuressCard.Text);
            if (isMatch == false)
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtDuressCard.Focus();
                return;
            }
            // The duress code is also checked against the hex pattern, so "12AB" is accepted and
            // "12-AB" is not.
            isMatch = reg.IsMatch(txtDuressCode.Text);
            if (isMatch == false)
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtDuressCode.Focus();
                return;
            }
            // Param12 gets the same hex check; it is stored later as the Param12 column of
            // DeployDeviceConfig.
            isMatch = reg.IsMatch(txtParam12.Text);
            if (isMatch == false)
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtParam12.Focus();
                return;
            }
            // i only takes parsed values to prove that a text is an integer; the number itself is
            // not used until the TryParse below.
            int i;
            // int.Parse throws on empty text, non-digits and values outside the Int32 range, and
            // each of these falls into the catch. Each of these numeric checks works the same way.
            // Signs are accepted, so "-3" passes, and nothing here sets an upper or lower bound.
            try
            {
                i = int.Parse(txtMaxWrongNo.Text);
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtMaxWrongNo.Focus();
                return;
            }

            // The maximum normal card count must parse as an integer here; its upper limit of
            // 15000 is checked further down, once the connection fields pass.
            try
            {
                i = int.Parse(txtMaxNormalCardNo.Text);
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtMaxNormalCardNo.Focus();
                return;
            }
            // The start of the take-effect code must be an integer; it is stored as text in the
            // TakeEffectCodeStart column.
            try
            {
                i = int.Parse(txtTakeEffectCodeStart.Text);
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtTakeEffectCodeStart.Focus();
                return;
            }
            // The count of take-effect codes must be an integer.
            try
            {
                i = int.Parse(txtTakeEffectCodeNo.Text);
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtTakeEffectCodeNo.Focus();
                return;
            }
            // The start of the compare-effect code must be an integer.
            try
            {
                i = int.Parse(txtCompareEffectCodeStart.Text);
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtCompareEffectCodeStart.Focus();
                return;
            }
            // The count of compare-effect codes must be an integer.
            try
            {
                i = int.Parse(txtCompareEffectCodeNo.Text);
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtCompareEffectCodeNo.Focus();
                return;
            }
            // The over-error count must be an integer; this is the last check that redirects to
            // tab 2 before the door-timing checks on tab 3.
            try
            {
                i = int.Parse(txtOverErrNo.Text);
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtOverErrNo.Focus();
                return;
            }
            // Door 1 detect time is first only required to be an integer; its 0..255 upper bound
            // is checked again further down.
            try
            {
                i = int.Parse(txtDoor1DetectTime.Text);
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 3;
                txtDoor1DetectTime.Focus();
                return;
            }
            // Door 1 time must parse and be at most 255; it is stored as Param19. A parse failure
            // shows message 015 and goes to tab 3, while a value such as "300" parses, fails 300
            // <= 255, shows message 025 and only focuses the box without changing the tab.
            try
            {
                i = int.Parse(txtDoor1Time.Text);
                isMatch = i <= 255;
                if (isMatch == false)
                {
                    MessageBox.Show(GetString("STR_WCLDevice_025"), GetString("STR_WCLDevice_017"));
                    txtDoor1Time.Focus();
                    return;
                }
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 3;
                txtDoor1Time.Focus();
                return;
            }
            // Door 2 time gets the same integer and at-most-255 check as door 1 time; it is stored
            // as Param20.
            try
            {
                i = int.Parse(txtDoor2Time.Text);
                isMatch = i <= 255;
                if (isMatch == false)
                {
                    MessageBox.Show(GetString("STR_WCLDevice_025"), GetString("STR_WCLDevice_017"));
                    txtDoor2Time.Focus();
                    return;
                }
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 3;
                txtDoor2Time.Focus();
                return;
            }

            try
            {
                i = int.Parse(txtDoor2Time.Text);
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 3;
                txtDoor2Time.Focus();
                return;
            }
            // Door 1 detect time is parsed again, now with the at-most-255 limit, so "256" gets
            // message 025.
            try
            {
                i = int.Parse(txtDoor1DetectTime.Text);
                isMatch = i <= 255;
                if (isMatch == false)
                {
                    MessageBox.Show(GetString("STR_WCLDevice_025"), GetString("STR_WCLDevice_017"));
                    txtDoor1DetectTime.Focus();
                    return;
                }
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 3;
                txtDoor1DetectTime.Focus();
                return;
            }
            // The duplicate-card interval must be an integer no greater than 255. On a parse
            // failure the form goes to tab 2, not tab 3, because the field sits with the card
            // settings. The value is written unquoted in the insert, which is why it must be
            // numeric.
            try
            {
                i = int.Parse(txtDuplicateCardSec.Text);
                isMatch = i <= 255;
                if (isMatch == false)
                {
                    MessageBox.Show(GetString("STR_WCLDevice_025"), GetString("STR_WCLDevice_017"));
                    txtDuplicateCardSec.Focus();
                    return;
                }
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 2;
                txtDuplicateCardSec.Focus();
                return;
            }
            // Door 2 detect time gets the same integer and at-most-255 check as the door 1 detect
            // time.
            try
            {
                i = int.Parse(txtDoor2DetectTime.Text);
                isMatch = i <= 255;
                if (isMatch == false)
                {
                    MessageBox.Show(GetString("STR_WCLDevice_025"), GetString("STR_WCLDevice_017"));
                    txtDoor2DetectTime.Focus();
                    return;
                }
            }
            catch
            {
                MessageBox.Show(GetString("STR_WCLDevice_015"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 3;
                txtDoor2DetectTime.Focus();
                return;
            }
            // For a TCP connection both the IP address and the port must be filled in; only
            // emptiness is tested here, not the format.
            if (rdbTCP.Checked == true)
            {
                if (!(!string.IsNullOrEmpty(txtIPAddress.Text) &&
                      !string.IsNullOrEmpty(txtIpPort.Text)))
                {
                    MessageBox.Show(GetString("STR_WCLDevice_018"), GetString("STR_WCLDevice_017"));
                    tbcDeviceValue.SelectedIndex = 0;
                    return;
                }
            }
            // For a serial connection both a COM port and a baud rate must be picked from their
            // lists; SelectedIndex is -1 when nothing is selected.
            if (rdbComPort.Checked == true)
            {
                if (!(cbmCOM.SelectedIndex >= 0 &&
                      cmbBaudRate.SelectedIndex >= 0))
                {
                    MessageBox.Show(GetString("STR_WCLDevice_018"), GetString("STR_WCLDevice_017"));
                    tbcDeviceValue.SelectedIndex = 0;
                    return;
                }
            }
            // The device number must be non-empty and parse as an integer. This matters because
            // txtDeployDevice_No.Text is later pasted unquoted into WHERE clauses and INSERT
            // values as a number.
            if (!(!string.IsNullOrEmpty(txtDeployDevice_No.Text) && int.TryParse(txtDeployDevice_No.Text, out i)))
            {
                MessageBox.Show(GetString("STR_WCLDevice_022"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 0;
                return;
            }
            // An anti mode must be selected; its SelectedIndex is stored directly as AntiMode.
            if (!(cmbAnti.SelectedIndex >= 0))
            {
                MessageBox.Show(GetString("STR_WCLDevice_020"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 0;
                return;
            }
            // A device type must be selected in the toolbar combo, because its SelectedValue is
            // used later to look up the CustomDevice row.
            if (!(tspCmbDeviceType_Id.ComboBox.SelectedIndex >= 0))
            {
                MessageBox.Show(GetString("STR_WCLDevice_021"), GetString("STR_WCLDevice_017"));
                tbcDeviceValue.SelectedIndex = 0;
                return;
            }
            // This int.Parse cannot throw, since the same text already parsed above. It caps the
            // card count, so "15000" passes and "15001" shows message 023.
            if (!(int.Parse(txtMaxNormalCardNo.Text) <= 15000))
            {
                MessageBox.Show(GetString("STR_WCLDevice_023"), GetString("STR_WCLDevice_017"));
                txtMaxNormalCardNo.Focus();
                tbcDeviceValue.SelectedIndex = 2;
                return;
            }

            String strSql;
            // The device id from the form is the key for every later statement; it is copied once
            // here and also read again from the text box.
            String sDeployDeviceId = txtDeployDeviceId.Text;

            // With an empty id box no query or write runs and control goes straight to the list
            // refresh and toolbar reset at the end.
            if (!(string.IsNullOrEmpty(txtDeployDeviceId.Text)))
            {

                // Looks up the device by id to choose between updating an existing row and
                // inserting a new one.
                strSql = "select * from DeployDevice where DeployDevice_Id = '" +
                    SqlText(sDeployDeviceId) + "'";
                DataSet ds = ConnectionData.AccessDB.Query(strSql);

                // A matching row means update; no row leads to the insert branch further down.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string sDeployDevice_No = txtDeployDevice_No.Text;
                    string sDevIP = txtIPAddress.Text;
                    string sDevPort = txtIpPort.Text;

                    string sDevCom = cbmCOM.Text;
                    string sDevBaudRate = cmbBaudRate.Text;

                    // Before updating, the code looks for a different top-level device
                    // (Dep_DeployDevice_Id is null) with IsDelete '1' on the same connection and
                    // device number. For TCP, "same connection" means the same IP and port.
                    if (rdbTCP.Checked == true)
                    {
                        // DeployDevice_Id <> excludes the device being edited, so saving it again
                        // without changes does not count as a clash with itself. The device number
                        // is appended unquoted and relies on the TryParse check above.
                        strSql = "select * from DeployDevice where DeployConnType ='0' and DeployDevice_Id <>'" +
                                 SqlText(txtDeployDeviceId.Text) + "' and isdelete ='1' and DeployDevice_IP = '" + SqlText(sDevIP) +
                                 "' and IP_Port = '" + SqlText(sDevPort) + "' and DeployDevice_No =" + sDeployDevice_No +
                                 " and Dep_DeployDevice_Id is null";
                        DataTable dSearch = ConnectionData.AccessDB.Query(strSql).Tables[0];
                        // Any clash shows message 024 and returns before any row is changed. The
                        // toolbar reset and the list refresh at the end are skipped as well.
                        if (dSearch.Rows.Count > 0)
                        {
                            MessageBox.Show(GetString("STR_WCLDevice_024"), GetString("STR_WCLDevice_017"));
                            return;
                        }
                    }
                    else
                    {
                        // For serial devices the COM port name is stored in the DeployDevice_IP
                        // column and the baud rate in BaudRate. The clash test therefore compares
                        // those two columns, with DeployConnType '1'.
                        strSql = "select * from DeployDevice where DeployConnType ='1' and DeployDevice_Id <>'" +
                                 SqlText(txtDeployDeviceId.Text) + "' and isdelete ='1' and DeployDevice_IP = '" + SqlText(sDevCom) +
                                 "' and BaudRate = '" +
                                 SqlText(sDevBaudRate) + "' and DeployDevice_No =" + sDeployDevice_No + " and Dep_DeployDevice_Id is Null";
                        DataTable dSearch = ConnectionData.AccessDB.Query(strSql).Tables[0];
                        if (dSearch.Rows.Count > 0)
                        {
                            MessageBox.Show(GetString("STR_WCLDevice_024"), GetString("STR_WCLDevice_017"));
                            return;
                        }
                    }

                    // An empty device name is filled as device type text, a dash and the device
                    // number. A type "X" and number "5" give "X-5", which is then saved.
                    if (string.IsNullOrEmpty(txtDeployDeviceName.Text))
                    {
                        txtDeployDeviceName.Text = tspCmbDeviceType_Id.Text + "-" +
                                                   txtDeployDevice_No.Text;
                    }
                    // Renames the authorization-group door entries before the device row is
                    // updated. Door serials 1 and 2 take door 1's name, and serials 3 and 4 take
                    // door 2's name. These updates run whatever the later update returns.
                    strSql = "Update AuthGroupDoors Set Doorname='" + SqlText(txtDoorName1.Text) +
                             "' where DeployDevice_Id='" + SqlText(txtDeployDeviceId.Text) + "' and DoorSerial in ('1','2') ";
                    int irt = ConnectionData.AccessDB.ExecuteSql(strSql);

                    strSql = "Update AuthGroupDoors Set Doorname='" + SqlText(txtDoorName2.Text) +
                             "' where DeployDevice_Id='" + SqlText(txtDeployDeviceId.Text) + "' and DoorSerial in ('3','4') ";
                    irt = ConnectionData.AccessDB.ExecuteSql(strSql);

                    string sSql = string.Empty;
                    // Falls back to "0" when the number box is empty, although the earlier
                    // TryParse check already requires it to be filled.
                    string pDevice_No = "0";
                    if (!(string.IsNullOrEmpty(txtDeployDevice_No.Text)))
                    {
                        pDevice_No = txtDeployDevice_No.Text;
                    }

                    string sHoliday = string.Empty;
                    // HolidayControl is stored as "1" when ticked and "2" when not, not as 1/0
                    // like the other flags.
                    if (chkHoliday.Checked == true)
                    {
                        sHoliday = "1";
                    }
                    else
                    {
                        sHoliday = "2";
                    }

                    // Reads the CustomDevice value for the selected type id. The id is appended
                    // unquoted, and pDevType stays empty when no row matches.
                    String sDeviceTypeTd = tspCmbDeviceType_Id.ComboBox.SelectedValue.ToString();
                    strSql = "select CustomDevice from CustomDevice where CustomDevice_ID =" + sDeviceTypeTd;
                    DataSet dSet = ConnectionData.AccessDB.Query(strSql);
                    string pDevType = string.Empty;
                    if (dSet.Tables[0].Rows.Count > 0)
                    {
                        pDevType = dSet.Tables[0].Rows[0]["CustomDevice"].ToString();
                    }
                    // The TCP update marks the device as access-only (IsAccess '1', the other Is*
                    // flags '0'). It sets IsDelete '1', the value the duplicate queries above
                    // filter on, and stores connection type '0' with IP and port.
                    if (rdbTCP.Checked == true)
                    {
                        sSql = "update DeployDevice set IsAccess = '1',IsAttendance = '0',IsParking = '0',IsPatrol = '0',IsElevator = '0',IsDelete ='1',CustomDevice ='" +
                               SqlText(pDevType) + "',DeployDeviceName = '" + SqlText(txtDeployDeviceName.Text) + "',DeviceType_Id = '" +
                               SqlText(tspCmbDeviceType_Id.Text) + "',DeployDevice_IP = '" + SqlText(txtIPAddress.Text) +
                               "',IP_Port = '" + SqlText(txtIpPort.Text) + "',HolidayControl = '" + sHoliday +
                               "',DeployConnType = '0',DeployDevice_No = " + pDevice_No + " where DeployDevice_Id = '" +
                               SqlText(sDeployDeviceId) + "'";
                    }
                    else
                    {
                        // Before saving a serial device, the COM and baud texts are kept only when
                        // SelectComBoBoxIndex returns 1; any other result blanks the text, and the
                        // blank is what gets stored.
                        int index = SelectComBoBoxIndex(cbmCOM, cbmCOM.Text);
                        if (index != 1)
                        {
                            cbmCOM.Text = "";
                        }
                        index = SelectComBoBoxIndex(cmbBaudRate, cmbBaudRate.Text);
                        if (index != 1)
                        {
                            cmbBaudRate.Text = "";
                        }
                        index = SelectComBoBoxIndex(cmbBaudRate, cmbBaudRate.Text);
                        if (index != 1)
                        {
                            cmbBaudRate.Text = "";
                        }
                        // The serial update writes the same access flags as the TCP one, but with
                        // DeployConnType '1', the COM name in DeployDevice_IP and the baud rate in
                        // BaudRate.
                        sSql = "update DeployDevice set IsAccess = '1',IsAttendance = '0',IsParking = '0',IsPatrol = '0',IsElevator = '0',IsDelete ='1',CustomDevice= '" +
                               SqlText(pDevType) + "', DeployDeviceName = '" +
                               SqlText(txtDeployDeviceName.Text) +
                               "',DeviceType_Id = '" +
                               SqlText(tspCmbDeviceType_Id.Text) + "',DeployDevice_IP = '" + SqlText(cbmCOM.Text) +
                               "',BaudRate = '" + SqlText(cmbBaudRate.Text) + "',HolidayControl = '" + sHoliday +
                               "',DeployConnType = '1',DeployDevice_No=" + pDevice_No + " where DeployDevice_Id = '" +
                               SqlText(sDeployDeviceId) + "'";
                    }

                    // The config update, the door handling and the child renames below run only if
                    // the device update touched at least one row. Otherwise message 006 is shown.
                    int iRst = ConnectionData.AccessDB.ExecuteSql(sSql);
                    if (iRst > 0)
                    {
                        // The success message appears as soon as the device row is saved, before
                        // the config and door writes below.
                        MessageBox.Show(GetString("STR_WCLDevice_013"),
                                        GetString("STR_WCLDevice_017"));
                        //修改技号设备信息

                        string sTwoDoorLock = string.Empty;
                        string sSelRelaseCode1 = string.Empty;
                        string sSelDataOverWrite = string.Empty;
                        string sSelSDuressCode = string.Empty;
                        string sSelOverFlowAlarm = string.Empty;
                        // Each checkbox becomes the text "1" or "0" for the matching
                        // DeployDeviceConfig column.
                        if (chbTwoDoorLock.Checked == true)
                        {
                            sTwoDoorLock = "1";
                        }
                        else
                        {
                            sTwoDoorLock = "0";
                        }
                        if (chbRelaseCode1.Checked == true)
                        {
                            sSelRelaseCode1 = "1";
                        }
                        else
                        {
                            sSelRelaseCode1 = "0";
                        }
                        if (chbDataOverWrite.Checked == true)
                        {
                            sSelDataOverWrite = "1";
                        }
                        else
                        {
                            sSelDataOverWrite = "0";
                        }
                        if (chbSDuressCode.Checked == true)
                        {
                            sSelSDuressCode = "1";
                        }
                        else
                        {
                            sSelSDuressCode = "0";
                        }
                        if (chbOverFlowAlarm.Checked == true)
                        {
                            sSelOverFlowAlarm = "1";
                        }
                        else
                        {
                            sSelOverFlowAlarm = "0";
                        }

                        string sD1RelayAlarm = string.Empty;
                        string sD1Relay = string.Empty;
                        string sD1SwipPass = string.Empty;
                        string sD1StartCaseSensor = string.Empty;

                        string sD2RelayAlarm = string.Empty;
                        string sD2Relay = string.Empty;
                        string sD2SwipPass = string.Empty;
                        string sD2StartCaseSensor = string.Empty;

                        if (chkDoor1RelayAlarm.Checked == true)
                        {
                            sD1RelayAlarm = "1";
                        }
                        else
                        {
                            sD1RelayAlarm = "0";
                        }

                        if (chkDoor1Relay.Checked == true)
                        {
                            sD1Relay = "1";
                        }
                        else
                        {
                            sD1Relay = "0";
                        }
                        if (chkDoor1SwipPass.Checked == true)
                        {
                            sD1SwipPass = "1";
                        }
                        else
                        {
                            sD1SwipPass = "0";
                        }

                        // SelectedIndex is stored as text, so the first list item gives "0" and no
                        // selection gives "-1".
                        sD1StartCaseSensor = cmbDoor1StartCaseSensor.SelectedIndex.ToString();

                        if (chkDoor2RelayAlarm.Checked == true)
                        {
                            sD2RelayAlarm = "1";
                        }
                        else
                        {
                            sD2RelayAlarm = "0";
                        }

                        if (chkDoor2Relay.Checked == true)
                        {
                            sD2Relay = "1";
                        }
                        else
                        {
                            sD2Relay = "0";
                        }
                        if (chkDoor2SwipPass.Checked == true)
                        {
                            sD2SwipPass = "1";
                        }
                        else
                        {
                            sD2SwipPass = "0";
                        }

                        // When the door 2 sensor combo is hidden, door 2 takes door 1's sensor
                        // setting, so both columns hold the same index.
                        if (cmbDoor2StartCaseSensor.Visible == true)
                        {
                            sD2StartCaseSensor = cmbDoor2StartCaseSensor.SelectedIndex.ToString();
                        }
                        else
                        {
                            sD2StartCaseSensor = cmbDoor1StartCaseSensor.SelectedIndex.ToString();
                        }

                        // Only the text box is changed here; the SQL above already used its own
                        // copy of the number.
                        if (string.IsNullOrEmpty(txtDeployDevice_No.Text))
                        {
                            txtDeployDevice_No.Text = "0";
                        }
                        // Both sensor-alarm combos are stored by index into Param17 and Param18.
                        string strStartDoor1SensorAlarm = cmbStartDoor1SensorAlarm.SelectedIndex.ToString();
                        string strStartOpenDoor2Alarm = cmbStartOpenDoor2Alarm.SelectedIndex.ToString();

                        // The two illegal-card checkboxes become Param15 and Param16 as "1" or
                        // "0".
                        string strIlleagleCard1 = "0";
                        if (chkIlleagleCard1.Checked == true)
                        {
                            strIlleagleCard1 = "1";
                        }
                        string strIlleagleCard2 = "0";
                        if (chkIlleagleCard2.Checked == true)
                        {
                            strIlleagleCard2 = "1";
                        }

                        // HIDReader is 1 or 0. ContinueFirstCard packs both doors into one number:
                        // 1 for door 1 plus 16 for door 2. Both ticked gives 17, only door 2 gives
                        // 16, neither gives 0.
                        int HIDReader = cbHIDReader.Checked ? 1 : 0;
                        int sContinueFirstCard = ckContinueFirstCard1.Checked ? 1 : 0;
                        sContinueFirstCard += ckContinueFirstCard2.Checked ? 16 : 0;

                        // Rewrites every config column for this device. Hex and integer fields go
                        // in without SqlText and rely on the checks at the top. HIDReader and
                        // ContinueFirstCard are written unquoted as numbers, and door times map to
                        // Param19 and Param20.
                        strSql =
                            "update DeployDeviceConfig set DeployDevice_Id = '" +
                            SqlText(txtDeployDeviceId.Text) + "',TwoDoorLock = '" + sTwoDoorLock +
                            "',RelaseCode1 = '" + sSelRelaseCode1 + "',DataOverWrite = '" +
                            sSelDataOverWrite + "',SDuressCode = '" + sSelSDuressCode +
                            "',OverFlowAlarm = '" + sSelOverFlowAlarm +
                            "',MasterCard = '" + txtMasterCard.Text + "',DuressCard = '" +
                            txtDuressCard.Text + "',DuressCode = '" + txtDuressCode.Text +
                            "',MaxWrongNo = '" + txtMaxWrongNo.Text + "',MaxNormalCardNo = '" +
                            txtMaxNormalCardNo.Text + "',TakeEffectCodeStart = '" +
                            txtTakeEffectCodeStart.Text + "',TakeEffectCodeNo = '" +
                            txtTakeEffectCodeNo.Text + "',CompareEffectCodeStart = '" +
                            txtCompareEffectCodeStart.Text + "',OverErrNo = '" +
                            txtOverErrNo.Text + "',Door1RelayAlarm = '" + sD1RelayAlarm +
                            "',Door1Relay = '" + sD1Relay +
                            "',Door1SwipPass = '" + sD1SwipPass + "',Door1StartCaseSensor = '" +
                            sD1StartCaseSensor + "',Door1DetectTime = '" +
                            txtDoor1DetectTime.Text + "',Door2RelayAlarm='" + sD2RelayAlarm + "',Door2Relay = '" +
                            sD2Relay + "',Door2SwipPass = '" +
                            sD2SwipPass + "',Door2StartCaseSensor = '" + sD2StartCaseSensor +
                            "',Door2DetectTime = '" + txtDoor2DetectTime.Text +
                            "',CompareEffectCodeNo = '" + txtCompareEffectCodeNo.Text +
                            "',Param12 = '" + txtParam12.Text + "',Param19 = '" + txtDoor1Time.Text +
                            "',Param20 = '" + txtDoor2Time.Text + "',AntiMode = '" + cmbAnti.SelectedIndex +
                            "',Param17 = '" + strStartDoor1SensorAlarm + "',Param18 = '" + strStartOpenDoor2Alarm +
                            "',Param15 = '" + strIlleagleCard1 + "',Param16 = '" + strIlleagleCard2 +
                            "',DuplicateCardSec = '" + txtDuplicateCardSec.Text +
                            "',HIDReader=" + HIDReader+
                            ",ContinueFirstCard=" + sContinueFirstCard +
                            " where DeployDevice_Id = '" + SqlText(txtDeployDeviceId.Text) + "'";
                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);
                        // Only a negative result reports failure with message 005; zero rows
                        // updated still goes on to the door handling.
                        if (iRst < 0)
                        {
                            MessageBox.Show(GetString("STR_WCLDevice_005"),
                                            GetString("STR_WCLDevice_017"));
                        }
                        else
                        {
                            // Door 1 ticked keeps or creates its door row; unticked removes the
                            // door and everything that points at it.
                            if (chkDoor1.Checked == true)
                            {
                                // The literal text "null" is treated like no name, and then the
                                // door 1 row is left alone.
                                if (txtDoorName1.Text != "null")
                                {
                                    // Updates the existing door row, found by the id in
                                    // lbeDoorID1, and stores the device id in Holiday_ID. When no
                                    // row is affected, for example when the label holds no
                                    // matching id, InsertDoor1 creates it instead.
                                    strSql = "update door set doorname ='" + SqlText(txtDoorName1.Text) +
                                             "',Holiday_ID='" + SqlText(txtDeployDeviceId.Text) +
                                             "' where doorid = '" + SqlText(lbeDoorID1.Text) + "'";
                                    iRst = ConnectionData.AccessDB.ExecuteSql(strSql);
                                    if (iRst <= 0)
                                    {
                                        InsertDoor1();

                                    }
                                    // DoorSerial '1' is renamed again here. Serial 2 keeps the
                                    // name set in the earlier update that covered serials 1 and 2.
                                    strSql = "update AuthGroupDoors set doorname ='" + SqlText(txtDoorName1.Text) + "' WHERE DeployDevice_Id='" + SqlText(txtDeployDeviceId.Text) + "' AND DoorSerial = '1'";
                                    iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                    // The child device with number 2 under this device follows
                                    // chkAddDoor1: IsDelete '1' when ticked, '0' when not.
                                    if (chkAddDoor1.Checked == true)
                                    {
                                        strSql = "update DeployDevice set IsDelete = '1' where Dep_DeployDevice_Id = '" + SqlText(txtDeployDeviceId.Text) + "' and DeployDevice_No = 2";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);
                                    }
                                    else
                                    {
                                        strSql = "update DeployDevice set IsDelete = '0' where Dep_DeployDevice_Id = '" + SqlText(txtDeployDeviceId.Text) + "' and DeployDevice_No = 2";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);
                                    }
                                }
                            }
                            else
                            {
                                // Cleanup runs only when a real door id is shown; an empty label
                                // or the text "null" skips it.
                                if (!string.IsNullOrEmpty(lbeDoorID1.Text))
                                {
                                    if (lbeDoorID1.Text != "null")
                                    {
                                        // The four per-door authorization tables are cleared by
                                        // door id, and then the group tables for door serial 1.
                                        // This happens before the door row itself goes, so nothing
                                        // is left pointing at a missing door.
                                        strSql = "delete from DoorDDAuth where DoorId = '" + SqlText(lbeDoorID1.Text) + "'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        strSql = "delete from DoorDepAuth where DoorId = '" + SqlText(lbeDoorID1.Text) + "'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        strSql = "delete from DoorDPAuth where DoorId = '" + SqlText(lbeDoorID1.Text) + "'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        strSql = "delete from DoorPersonAuth where DoorId = '" + SqlText(lbeDoorID1.Text) + "'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        strSql = "delete from AuthGroupDoors where DeployDevice_Id = '" + SqlText(txtDeployDeviceId.Text) + "' AND DoorSerial='1'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        strSql = "delete from AuthGroupDUMerge where DeployDevice_Id = '" + SqlText(txtDeployDeviceId.Text) + "' AND DoorSerial='1'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        // The parent id is read through Door_ID before the child
                                        // rows are deleted, because the row being looked up can be
                                        // one of those deleted rows.
                                        strSql = "select Dep_DeployDevice_Id from DeployDevice where Door_ID = '" + SqlText(lbeDoorID1.Text) + "'";
                                        DataTable dtTableTemp = ConnectionData.AccessDB.Query(strSql).Tables[0];
                                        if (dtTableTemp != null)
                                        {
                                            if (dtTableTemp.Rows.Count > 0)
                                            {

                                                // Marks the parent's UploadData rows with Action '0'
                                                // and IsDownLoad '1'; the brackets quote the Action
                                                // column name.
                                                strSql = "update UploadData set [Action] = '0',IsDownLoad='1' where DeployDevice_Id = '" + SqlText(dtTableTemp.Rows[0][0].ToString()) + "'";
                                                iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                                // Removes child devices 1 and 2 of that parent, the
                                                // pair that belongs to door 1.
                                                strSql =
                                                    "delete from DeployDevice  where (Dep_DeployDevice_Id = '" +
                                                    SqlText(dtTableTemp.Rows[0][0].ToString()) + "' and DeployDevice_No = 1) or  (Dep_DeployDevice_Id = '" + SqlText(dtTableTemp.Rows[0][0].ToString()) + "' and DeployDevice_No = 2)";
                                                iRst = ConnectionData.AccessDB.ExecuteSql(strSql);
                                            }
                                        }

                                        // The door row is deleted last, after every table that
                                        // refers to it.
                                        strSql = "delete from door where DoorId = '" + SqlText(lbeDoorID1.Text) + "'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);
                                    }
                                }

                            }

                            // Door 2's block depends on chekAddDoor2, while chkDoor2 inside it
                            // only controls child device 4.
                            if (chekAddDoor2.Checked == true)
                            {
                                if (txtDoorName2.Text != "null")
                                {
                                    // Same update-or-insert as door 1, using lbeDoorID2 and
                                    // InsertDoor2.
                                    strSql = "update door set doorname ='" + SqlText(txtDoorName2.Text) +
                                             "',Holiday_ID='" + SqlText(txtDeployDeviceId.Text) +
                                             "' where doorid = '" + SqlText(lbeDoorID2.Text) + "'";
                                    iRst = ConnectionData.AccessDB.ExecuteSql(strSql);
                                    if (iRst <= 0)
                                    {
                                        InsertDoor2();

                                    }
                                    // Only DoorSerial '3' is renamed here; serial 4 keeps the name
                                    // from the earlier update that covered serials 3 and 4.
                                    strSql = "update AuthGroupDoors set doorname ='" + SqlText(txtDoorName2.Text) + "' WHERE DeployDevice_Id='" + SqlText(txtDeployDeviceId.Text) + "' AND DoorSerial = '3'";
                                    iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                    //门2处理
                                    if (chkDoor2.Checked == true)
                                    {
                                        strSql = "update DeployDevice set IsDelete = '1' where Dep_DeployDevice_Id = '" + SqlText(txtDeployDeviceId.Text) + "' and DeployDevice_No = 4";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);
                                    }
                                    else
                                    {
                                        strSql = "update DeployDevice set IsDelete = '0' where Dep_DeployDevice_Id = '" + SqlText(txtDeployDeviceId.Text) + "' and DeployDevice_No = 4";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);
                                    }
                                }
                            }
                            else
                            {
                                // Mirrors the door 1 cleanup, using door serial 3 and child
                                // devices 3 and 4.
                                if (!string.IsNullOrEmpty(lbeDoorID2.Text))
                                {
                                    if (lbeDoorID2.Text != "null")
                                    {
                                        strSql = "delete from DoorDDAuth where DoorId  ='" + SqlText(lbeDoorID2.Text) + "'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        strSql = "delete from DoorDepAuth where DoorId ='" + SqlText(lbeDoorID2.Text) + "'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        strSql = "delete from DoorDPAuth where DoorId ='" + SqlText(lbeDoorID2.Text) + "'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        strSql = "delete from DoorPersonAuth where DoorId ='" + SqlText(lbeDoorID2.Text) + "'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        strSql = "delete from AuthGroupDoors where DeployDevice_Id = '" + SqlText(txtDeployDeviceId.Text) + "' AND DoorSerial='3'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        strSql = "delete from AuthGroupDUMerge where DeployDevice_Id = '" + SqlText(txtDeployDeviceId.Text) + "' AND DoorSerial='3'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                        // As with door 1, the parent id is found before its
                                        // children are deleted.
                                        strSql = "select Dep_DeployDevice_Id from DeployDevice where Door_ID = '" + SqlText(lbeDoorID2.Text) + "'";
                                        DataTable dtTableTemp = ConnectionData.AccessDB.Query(strSql).Tables[0];
                                        if (dtTableTemp != null)
                                        {
                                            if (dtTableTemp.Rows.Count > 0)
                                            {
                                                strSql = "update UploadData set [Action] = '0',IsDownLoad='1' where DeployDevice_Id = '" + SqlText(dtTableTemp.Rows[0][0].ToString()) + "'";
                                                iRst = ConnectionData.AccessDB.ExecuteSql(strSql);

                                                strSql =
                                                    "delete from DeployDevice  where (Dep_DeployDevice_Id = '" +
                                                    SqlText(dtTableTemp.Rows[0][0].ToString()) + "' and DeployDevice_No = 3) or  (Dep_DeployDevice_Id = '" + SqlText(dtTableTemp.Rows[0][0].ToString()) + "' and DeployDevice_No = 4)";
                                                iRst = ConnectionData.AccessDB.ExecuteSql(strSql);
                                            }
                                        }

                                        // Door 2's row is removed after its authorizations, group
                                        // entries and child devices.
                                        strSql = "delete from door where DoorId = '" + SqlText(lbeDoorID2.Text) + "'";
                                        iRst = ConnectionData.AccessDB.ExecuteSql(strSql);
                                    }
                                }
                            }



                        }
                        //修改技号设备信息
                        strSql = "select DeployDevice_Id, DeployDevice_No from DeployDevice where Dep_DeployDevice_Id ='" + SqlText(txtDeployDeviceId.Text) + "'";
                        // The four child devices are renamed whenever the query returns a table,
                        // even one with no rows, and even if the config update failed. An update
                        // that matches no child just affects nothing.
                        var dtTable = ConnectionData.AccessDB.Query(strSql).Tables[0];
                        if (dtTable != null)
                        {
                            string DeployDeviceName = "";
                            int iTemp = 0;
                            try
                            {
                                // Children 1 and 2 take the device name, door 1's name and the
                                // child number. Device "Gate-5" with door 1 "Lobby" gives
                                // "Gate-5-Lobby[1]" and "Gate-5-Lobby[2]".
                                DeployDeviceName = txtDeployDeviceName.Text + "-" + txtDoorName1.Text + "[1]";
                                strSql = "update DeployDevice set DeployDeviceName = '" + SqlText(DeployDeviceName) + "' where Dep_DeployDevice_Id='" + SqlText(txtDeployDeviceId.Text) + "' and DeployDevice_No=1";
                                // Any exception is swallowed, so a failure on one child does not
                                // stop the other renames.
                                iTemp = ConnectionData.AccessDB.ExecuteSql(strSql);
                            }
                            catch
                            { }



                            try
                            {
                                DeployDeviceName = txtDeployDeviceName.Text + "-" + txtDoorName1.Text + "[2]";
                                strSql = "update DeployDevice set DeployDeviceName = '" + SqlText(DeployDeviceName) + "' where Dep_DeployDevice_Id='" + SqlText(txtDeployDeviceId.Text) + "' and DeployDevice_No=2";
                                iTemp = ConnectionData.AccessDB.ExecuteSql(strSql);
                            }
                            catch
                            { }



                            try
                            {
                                // Children 3 and 4 use door 2's name. With door 2 "Rear" the names
                                // are "Gate-5-Rear[3]" and "Gate-5-Rear[4]".
                                DeployDeviceName = txtDeployDeviceName.Text + "-" + txtDoorName2.Text + "[3]";
                                strSql = "update DeployDevice set DeployDeviceName = '" + SqlText(DeployDeviceName) + "' where Dep_DeployDevice_Id='" + SqlText(txtDeployDeviceId.Text) + "' and DeployDevice_No=3";
                                iTemp = ConnectionData.AccessDB.ExecuteSql(strSql);
                            }
                            catch { }


                            try
                            {
                                DeployDeviceName = txtDeployDeviceName.Text + "-" + txtDoorName2.Text + "[4]";
                                strSql = "update DeployDevice set DeployDeviceName = '" + SqlText(DeployDeviceName) + "' where Dep_DeployDevice_Id='" + SqlText(txtDeployDeviceId.Text) + "' and DeployDevice_No=4";
                                iTemp = ConnectionData.AccessDB.ExecuteSql(strSql);
                            }
                            catch { }

                        }

                    }
                    else
                    {
                        // Shown when the device update changed no rows. Config, doors and child
                        // names are then left as they were.
                        MessageBox.Show(GetString("STR_WCLDevice_006"), GetString("STR_WCLDevice_017"));
                    }
                }
                else
                {
                    string sDeployDevice_No = txtDeployDevice_No.Text;
                    string sDevIP = txtIPAddress.Text;
                    string sDevPort = txtIpPort.Text;

                    string sDevCom = cbmCOM.Text;
                    string sDevBaudRate = cmbBaudRate.Text;

                    // For a new device the clash check has no id to exclude. It also matches only
                    // rows whose DeviceType_Id starts with "RAC", so devices of other types on the
                    // same connection are not counted.
                    if (rdbTCP.Checked == true)
                    {
                        strSql = "select * from DeployDevice where DeployConnType ='0' and isdelete ='1' and DeployDevice_IP = '" +
                                 SqlText(sDevIP) + "' and IP_Port = '" + SqlText(sDevPort) + "' and DeployDevice_No =" + sDeployDevice_No +
                                 " and DeviceType_Id like 'RAC%'"
                                 + " and Dep_DeployDevice_Id is Null";
                        DataTable dSearch = ConnectionData.AccessDB.Query(strSql).Tables[0];
                        if (dSearch.Rows.Count > 0)
                        {
                            MessageBox.Show(GetString("STR_WCLDevice_024"), GetString("STR_WCLDevice_017"));
                            return;
                        }
                    }
                    else
                    {
                        // The serial clash check compares the COM name held in DeployDevice_IP,
                        // the baud rate and the device number.
                        strSql = "select * from DeployDevice where DeployConnType ='1' and isdelete ='1' and DeployDevice_IP = '" +
                                 SqlText(sDevCom) + "' and BaudRate = '" +
                                 SqlText(sDevBaudRate) + "' and DeployDevice_No =" + sDeployDevice_No +
                                 " and DeviceType_Id like 'RAC%'"
                                 + " and Dep_DeployDevice_Id is Null";
                        DataTable dSearch = ConnectionData.AccessDB.Query(strSql).Tables[0];
                        if (dSearch.Rows.Count > 0)
                        {
                            MessageBox.Show(GetString("STR_WCLDevice_024"), GetString("STR_WCLDevice_017"));
                            return;
                        }
                    }

                    string strSql1 = string.Empty;
                    string sHoliday = string.Empty;
                    // Same HolidayControl values as the update path: "1" ticked, "2" not.
                    if (chkHoliday.Checked == true)
                    {
                        sHoliday = "1";
                    }
                    else
                    {
                        sHoliday = "2";
                    }

                    int inum = 0;
                    // Keeps the typed device type text only when it equals the display text of
                    // some list item; otherwise the box is cleared so that no unknown type is
                    // stored.
                    for (int j = 0; j < tspCmbDeviceType_Id.Items.Count; j++)
                    {
                        if (tspCmbDeviceType_Id.ComboBox.GetItemText(tspCmbDeviceType_Id.Items[j]) == tspCmbDeviceType_Id.Text)
                        {
                            inum = 1;
                        }
                    }
                    if (inum != 1)
                    {
                        tspCmbDeviceType_Id.Text = "";
                    }



                    string pDevice_No = string.Empty;

                    // Falls back to "1" when the number is empty, unlike the "0" used on the
                    // update path.
                    if (!(string.IsNullOrEmpty(txtDeployDevice_No.Text)))
                    {
                        pDevice_No = txtDeployDevice_No.Text;
                    }
                    else
                    {
                        pDevice_No = "1";
                    }

                    string sDeviceTypeTd = string.Empty;
                    string pDevType = string.Empty;

                    // The type lookup is skipped when the text was cleared above, and then
                    // CustomDevice is stored empty.
                    if (!(string.IsNullOrEmpty(tspCmbDeviceType_Id.Text)))
                    {
                        sDeviceTypeTd = tspCmbDeviceType_Id.ComboBox.SelectedValue.ToString();
                    }

                    if (!(string.IsNullOrEmpty(sDeviceTypeTd)))
                    {
                        strSql = "select CustomDevice from CustomDevice where CustomDevice_ID =" + sDeviceTypeTd;
                        DataSet dSet = ConnectionData.AccessDB.Query(strSql);

                        if (dSet.Tables[0].Rows.Count > 0)
                        {
                            pDevType = dSet.Tables[0].Rows[0]["CustomDevice"].ToString();
                        }
                    }

                    // Same default name as the update path: type text, a dash and the device
                    // number.
                    if (string.IsNullOrEmpty(txtDeployDeviceName.Text))
                    {
                        txtDeployDeviceName.Text = tspCmbDeviceType_Id.Text + "-" +
                                                   txtDeployDevice_No.Text;
                    }


                    // The sort number from getNextDeviceSortNo goes into the insert unquoted.
                    string sSortNo = getNextDeviceSortNo();

                    if (rdbTCP.Checked == true)
                    {
                        // The TCP insert creates the row with IsDelete '1', IsAccess '1', the
                        // other Is* flags '0' and DeployConnType '0'.
                        strSql1 =
                            "insert into DeployDevice(CustomDevice,DeployDevice_Id,DeviceType_Id,DeployDeviceName,DeployDevice_IP,IP_Port,HolidayControl,DeployConnType,DeployDevice_No,IsDelete,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator,SortNo)values('" +
                            SqlText(pDevType) + "','" +
                            SqlText(txtDeployDeviceId.Text) + "','" + SqlText(tspCmbDeviceType_Id.Text) + "','" +
                            SqlText(txtDeployDeviceName.Text) + "','" + SqlText(txtIPAddress.Text) + "','" +
                            SqlText(txtIpPort.Text) + "','" + sHoliday + "','0'," + pDevice_No + ",'1','1','0','0','0','0'," + sSortNo + ")";
                    }
                    else
                    {
                        // As in the update path, the COM and baud texts are blanked unless
                        // SelectComBoBoxIndex returns 1.
                        int index = SelectComBoBoxIndex(cbmCOM, cbmCOM.Text);
                        if (index != 1)
                        {
                            cbmCOM.Text = "";
                        }
                        index = SelectComBoBoxIndex(cmbBaudRate, cmbBaudRate.Text);
                        if (index != 1)
                        {
                            cmbBaudRate.Text = "";
                        }
                        // The serial insert stores the COM name in DeployDevice_IP, the baud rate
                        // in BaudRate and DeployConnType '1'.
                        strSql1 =
                            "insert into DeployDevice(CustomDevice,DeployDevice_Id,DeviceType_Id,DeployDeviceName,DeployDevice_IP,BaudRate,HolidayControl,DeployConnType,DeployDevice_No,IsDelete,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator,SortNo)values('" +
                            SqlText(pDevType) + "','" + SqlText(txtDeployDeviceId.Text) + "','" + SqlText(tspCmbDeviceType_Id.Text) +
                            "','" + SqlText(txtDeployDeviceName.Text) + "','" + SqlText(cbmCOM.Text) +
                            "','" + SqlText(cmbBaudRate.Text) + "','" + sHoliday + "','1'," + pDevice_No + ",'1','1','0','0','0','0'," + sSortNo + ")";
                    }

                    int iRst = ConnectionData.AccessDB.ExecuteSql(strSql1);
                    // The config row and the doors are only created after the device row was
                    // inserted.
                    if (iRst > 0)
                    {
                        string sSql = string.Empty;
                        string sTwoDoorLock = string.Empty;
                        string sSelRelaseCode1 = string.Empty;
                        string sSelDataOverWrite = string.Empty;
                        string sSelSDuressCode = string.Empty;
                        string sSelOverFlowAlarm = string.Empty;
                        if (chbTwoDoorLock.Checked == true)
                        {
                            sTwoDoorLock = "1";
                        }
                        else
                        {
                            sTwoDoorLock = "0";
                        }
                        if (chbRelaseCode1.Checked == true)
                        {
                            sSelRelaseCode1 = "1";
                        }
                        else
                        {
                            sSelRelaseCode1 = "0";
                        }
                        if (chbDataOverWrite.Checked == true)
                        {
                            sSelDataOverWrite = "1";
                        }
                        else
                        {
                            sSelDataOverWrite = "0";
                        }
                        if (chbSDuressCode.Checked == true)
                        {
                            sSelSDuressCode = "1";
                        }
                        else
                        {
                            sSelSDuressCode = "0";
                        }
                        if (chbOverFlowAlarm.Checked == true)
                        {
                            sSelOverFlowAlarm = "1";
                        }
                        else
                        {
                            sSelOverFlowAlarm = "0";
                        }

                        string sD1RelayAlarm = string.Empty;
                        string sD1Relay = string.Empty;
                        string sD1SwipPass = string.Empty;
                        string sD1StartCaseSensor = string.Empty;

                        string sD2RelayAlarm = string.Empty;
                        string sD2Relay = string.Empty;
                        string sD2SwipPass = string.Empty;
                        string sD2StartCaseSensor = string.Empty;

                        if (chkDoor1RelayAlarm.Checked == true)
                        {
                            sD1RelayAlarm = "1";
                        }
                        else
                        {
                            sD1RelayAlarm = "0";
                        }

                        if (chkDoor1Relay.Checked == true)
                        {
                            sD1Relay = "1";
                        }
                        else
                        {
                            sD1Relay = "0";
                        }
                        if (chkDoor1SwipPass.Checked == true)
                        {
                            sD1SwipPass = "1";
                        }
                        else
                        {
                            sD1SwipPass = "0";
                        }

                        sD1StartCaseSensor = cmbDoor1StartCaseSensor.SelectedIndex.ToString();

                        if (chkDoor2RelayAlarm.Checked == true)
                        {
                            sD2RelayAlarm = "1";
                        }
                        else
                        {
                            sD2RelayAlarm = "0";
                        }

                        if (chkDoor2Relay.Checked == true)
                        {
                            sD2Relay = "1";
                        }
                        else
                        {
                            sD2Relay = "0";
                        }
                        if (chkDoor2SwipPass.Checked == true)
                        {
                            sD2SwipPass = "1";
                        }
                        else
                        {
                            sD2SwipPass = "0";
                        }

                        // As on the update path, a hidden door 2 sensor combo makes door 2 copy
                        // door 1's index.
                        if (cmbDoor2StartCaseSensor.Visible == true)
                        {
                            sD2StartCaseSensor = cmbDoor2StartCaseSensor.SelectedIndex.ToString();
                        }
                        else
                        {
                            sD2StartCaseSensor = cmbDoor1StartCaseSensor.SelectedIndex.ToString();
                        }

                        string sId = string.Empty;
                        // The next config id is the largest existing id, converted to a long
                        // number with CLNG, plus one. A maximum of 41 gives BuildId("42").
                        strSql = "select max(CLNG(DeviceConfig_Id)) from DeployDeviceConfig";
                        DataSet dsConfig = ConnectionData.AccessDB.Query(strSql);
                        if (dsConfig != null)
                        {
                            if (dsConfig.Tables[0].Rows.Count > 0)
                            {
                                // An empty table, or a null MAX that turns into empty text, starts
                                // the numbering at "0000000001".
                                if (!string.IsNullOrEmpty(dsConfig.Tables[0].Rows[0][0].ToString()))
                                {
                                    int iNumTemp = int.Parse(dsConfig.Tables[0].Rows[0][0].ToString());
                                    iNumTemp = iNumTemp + 1;
                                    sId = BuildId(iNumTemp.ToString());
                                }
                                else
                                {
                                    sId = "0000000001";
                                }
                            }
                            else
                            {
                                sId = "0000000001";
                            }
                        }
                        string strIlleagleCard1 = "0";
                        if (chkIlleagleCard1.Checked == true)
                        {
                            strIlleagleCard1 = "1";
                        }
                        string strIlleagleCard2 = "0";
                        if (chkIlleagleCard2.Checked == true)
                        {
                            strIlleagleCard2 = "1";
                        }
                        string strStartDoor1SensorAlarm = cmbStartDoor1SensorAlarm.SelectedIndex.ToString();
                        string strStartOpenDoor2Alarm = cmbStartOpenDoor2Alarm.SelectedIndex.ToString();

                        // Same encoding as the update path: HIDReader 1/0, and ContinueFirstCard 1
                        // for door 1 plus 16 for door 2.
                        int HIDReader = cbHIDReader.Checked ? 1:0;               
                        int sContinueFirstCard = ckContinueFirstCard1.Checked?1:0;
                        sContinueFirstCard  += ckContinueFirstCard2.Checked?16:0; 

                        // Inserts the config row with the same column mapping as the update.
                        // DuplicateCardSec, HIDReader and ContinueFirstCard go in unquoted, so
                        // DuplicateCardSec must be the integer text validated above.
                        sSql =
                            "insert into DeployDeviceConfig(DeviceConfig_Id,DeployDevice_Id,TwoDoorLock,RelaseCode1,DataOverWrite,SDuressCode,OverFlowAlarm,MasterCard,DuressCard,DuressCode,MaxWrongNo,MaxNormalCardNo,TakeEffectCodeStart,TakeEffectCodeNo,CompareEffectCodeStart,CompareEffectCodeNo,OverErrNo,Door1RelayAlarm,Door1Relay,Door1SwipPass,Door1StartCaseSensor,Door1DetectTime,Door2RelayAlarm,Door2Relay,Door2SwipPass,Door2StartCaseSensor,Door2DetectTime,Param12,Param19,Param20,AntiMode,Param17,Param18,Param15,Param16,DuplicateCardSec,HIDReader,ContinueFirstCard)values('" + sId + "','" + SqlText(txtDeployDeviceId.Text) + "','" +
                            sTwoDoorLock + "','" + sSelRelaseCode1 + "','" + sSelDataOverWrite + "','" +
                            sSelSDuressCode + "','" + sSelOverFlowAlarm + "','" + txtMasterCard.Text + "','" +
                            txtDuressCard.Text + "','" + txtDuressCode.Text + "','" + txtMaxWrongNo.Text + "','" +
                            txtMaxNormalCardNo.Text + "','" + txtTakeEffectCodeStart.Text + "','" +
                            txtTakeEffectCodeNo.Text + "','" + txtCompareEffectCodeStart.Text + "','" +
                            txtCompareEffectCodeNo.Text + "','" + txtOverErrNo.Text + "','" + sD1RelayAlarm + "','" +
                            sD1Relay + "','" + sD1SwipPass + "','" + sD1StartCaseSensor + "','" +
                            txtDoor1DetectTime.Text + "','"
                            + sD2RelayAlarm + "','" + sD2Relay + "','" + sD2SwipPass + "','" + sD2StartCaseSensor + "','" +
                            txtDoor2DetectTime.Text + "','" + txtParam12.Text + "','" + txtDoor1Time.Text + "','" + txtDoor2Time.Text
                            + "','" + cmbAnti.SelectedIndex + "','" + strStartDoor1SensorAlarm + "','" + strStartOpenDoor2Alarm +
                            "','" + strIlleagleCard1 + "','" +
                            strIlleagleCard2 + "'," + txtDuplicateCardSec.Text + "," + HIDReader.ToString()+ ","+sContinueFirstCard.ToString()+")";
                        iRst = ConnectionData.AccessDB.ExecuteSql(sSql);
                        // Door rows are created only after the config insert succeeded, and only
                        // for ticked doors with a non-empty name.
                        if (iRst > 0)
                        {
                            if (chkDoor1.Checked == true)
                            {
                                if (!string.IsNullOrEmpty(txtDoorName1.Text))
                                {
                                    InsertDoor1();
                                }
                            }
                            if (chekAddDoor2.Checked == true)
                            {
                                if (!string.IsNullOrEmpty(txtDoorName2.Text))
                                {
                                    InsertDoor2();
                                }
                            }
                        }

                        // Stores sWiegandDecode on the new device through a separate Operation
                        // object. It runs whenever the device row was inserted, even if the config
                        // insert failed.
                        BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
                        op.ExecuteNoQuery("UPDATE deploydevice set wieganddecode='" + SqlText(sWiegandDecode) + "' WHERE deploydevice_id='" + SqlText(txtDeployDeviceId.Text) + "'");
                    }
                }
            }
            // Reached after any save attempt and when the id box is empty, but not after a
            // validation or clash return. It reloads the list and puts the toolbar back into
            // browse mode.
            GetDeployDeviceList();
            tvwRAC2000.Enabled = true;
            stpBtnAdd.Enabled = true;
            toolStripButton1.Enabled = true;
            tspBtnDelete.Enabled = true;
            stbCancel.Enabled = false;
            tsbSave.Enabled = false;
            // The HID reader and continue-first-card boxes are locked again until the next edit.
            cbHIDReader.Enabled = false;
            ckContinueFirstCard1.Enabled = false;
            ckContinueFirstCard2.Enabled = false;
            CloseControl();
            btnSetTime.Enabled = true;
            tsbDataDownLoad.Enabled = true;
            tsbDataRead.Enabled = true;
            #region 选中树控件前选择的设备
            // Without a remembered node there is nothing to re-select.
            if (selectNode == null)
            {
                return;
            }
            // Resets the colors of the top-level tree nodes only; child nodes keep whatever colors
            // they had.
            foreach (TreeNode tvdeployDevice in tvwRAC2000.Nodes)
            {
                tvdeployDevice.BackColor = SystemColors.Window;
                tvdeployDevice.ForeColor = SystemColors.WindowText;
            }
            // Re-selects the remembered node and paints it with the active caption colors. Any
            // exception, for example if the node is no longer in the reloaded tree, is swallowed.
            try
            {
                tvwRAC2000.SelectedNode = selectNode;
                tvwRAC2000.SelectedNode.BackColor = SystemColors.ActiveCaption;
                tvwRAC2000.SelectedNode.ForeColor = SystemColors.ActiveCaptionText;

            }
            catch { }
            #endregion
        }

        /// <summary>
        /// Makes text ready to sit inside single-quoted SQL literals by doubling each quote, so
        /// "Bob's door" becomes "Bob''s door". Null returns null. It is used only for quoted string
        /// values, not for the numbers or hex fields that are appended without quotes.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
