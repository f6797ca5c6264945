/*
 * Removes a card from an employee, either as lost or by swapping it for a new card id, by building
 * SQL strings and running them through ConnectionData.AccessDB. The constructor stores the
 * employee id and the original card id. When _bShow is false, it selects the lost option and calls
 * DeleteCard at once; otherwise DeleteCard waits for the OK button. DeleteCard reads the radio
 * buttons and the text box, which the two CheckedChanged handlers keep in step: lost locks the box
 * to the original id, and change empties it for a new id. Card, Card_Emp, UploadData, EFZ_FP and
 * CardCar rows are changed one statement at a time, and a failed step shows a resource string.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CommLibrary;
using MultiLanguage;
using PelreVik.Properties;
using ConnectionData;
namespace PelreVik
{
	public partial class frmSetDeletCardProperty : HDLanguageForm
	{
	    /// <summary>
	    /// Employee id written into Card_Emp by the change path and matched against by the lost
	    /// path.
	    /// </summary>
	    private string emp_Id;
        /// <summary>
        /// Card id the form was opened with; the change path treats it as the old card whose rows
        /// move to the id typed in txtCardId.
        /// </summary>
        private string Card_id;
        /// <summary>
        /// When true, the change path stores Card_Status '0' instead of '1' on the new card, and a
        /// default inserted card row gets type '3' and status '0'.
        /// </summary>
        public  bool bEVS = false;
        /// <summary>
        /// False makes the constructor delete immediately and suppresses the success message in the
        /// lost path.
        /// </summary>
        private bool bShow = false;

		public frmSetDeletCardProperty(string Id,string carid,bool _bShow)
		{
			InitializeComponent();
            RMMessageResource = Resources.ResourceManager;
            emp_Id = Id;
            txtCardId.Text = carid;            
            // Card_id must be assigned before rdbLost is checked below, because the lost handler
            // copies Card_id back into the text box.
            Card_id = carid;
            // Locked so the original id cannot be edited; the change-card handler unlocks it.
            txtCardId.ReadOnly = true;
            bShow = _bShow;
            if (!bShow)
            {
                // Setting Checked raises rdbLost_CheckedChanged, which hides the old-id labels and
                // refills the box, so DeleteCard then runs in lost mode on the original id.
                rdbLost.Checked = true;
                DeleteCard();
            }
		}

		/// <summary>
		/// Runs the same DeleteCard that the constructor calls when the form is not shown.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			DeleteCard();
		}

        /// <summary>
        /// Doubles each single quote so the value fits inside a '...' SQL literal, e.g. O'Hara
        /// becomes O''Hara; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Both modes first refuse an id that already has a card row with IsDelete '1' and
        /// Card_Type '2'. Lost then resets the card's flags and its link to this employee. Change
        /// marks the new id for the employee and moves the old card's data onto it. DialogResult
        /// becomes OK once that first check passes, even if a later step showed a failure message,
        /// but every early return skips it.
        /// </summary>
        private void DeleteCard()
        {
            int iResult;
            int carflag;
            string sResult = string.Empty;
            if (rdbChangeCard.Checked)
            {
                sResult = GetString("STR_PelreVik_058");
                // In change mode an empty box means no new id was entered, so the method stops
                // before any query.
                if (txtCardId.Text.Length == 0)
                {
                    sResult =GetString("STR_PelreVik_108");
                    MessageBox.Show(sResult);
                    return;
                }
            }
            else
            {
                sResult =GetString("STR_PelreVik_033");
            }
            // Trimmed back into the box so every later query uses the same value; the assignment
            // raises TextChanged.
            txtCardId.Text = txtCardId.Text.Trim();
            string processing_card = "select * from card where Card_Id = '" + SqlText(txtCardId.Text) + "' and IsDelete ='1' and Card_Type ='2'";

            DataTable processing_data = ConnectionData.AccessDB.Query(processing_card).Tables[0];

            // The check uses the id in the box, not the original, so in change mode a new id
            // already held this way is rejected with STR_PelreVik_109 and nothing is written.
            if (processing_data.Rows.Count > 0)
            {
                MessageBox.Show(GetString("STR_PelreVik_109"), GetString("STR_PelreVik_036"));
                
            }
            else
            {
                // An empty id skips all writes but still reaches DialogResult OK below.
                if (!string.IsNullOrEmpty(txtCardId.Text))
                {
                    string SqlString = string.Empty;
                    string sql = string.Empty;
                    DateTime dtNow;
                    if (rdbLost.Checked)
                    {
                        sql = "select IsDelete from card where Card_Id = '" + SqlText(txtCardId.Text) + "'"; // 找出遗失的卡片是不是本机创建的卡
                        // Read before the update below overwrites IsDelete, so carflag holds the
                        // card's previous value.
                        carflag = Convert.ToInt32(ConnectionData.AccessDB.GetSingle(sql));
                        dtNow = DateTime.Now;
                        dtNow = dtNow.Date;
                        string sDate = dtNow.ToString("yy-MM-dd");
                        dtNow = DateTime.Now;
                        dtNow = dtNow.Date;
                        // Because Date truncates to midnight, sTime is always 00:00:00.
                        string sTime = dtNow.ToString("HH:mm:ss");
                        // Resets the card's flags, clears its main-card and group values and sets
                        // status '0', stamping the current admin.
                        SqlString = "update card set IsDelete = '0',Need_MainCard='',CardGroup=Null, MODIFYMAN ='"
                                    + SqlText(clHamsInfo.strAdmin) + "',MODIFYDATE = '" + sDate + "',MODIFYTIME = '" + sTime + "',Card_Status ='0' where Card_Id = '" + SqlText(txtCardId.Text) + "'";
                        iResult = ConnectionData.AccessDB.ExecuteSql(SqlString);
                        // The card update must hit a row and the previous IsDelete must be
                        // non-zero; otherwise STR_PelreVik_048 is shown and the lost path ends.
                        if (iResult > 0 && carflag != 0)
                        {
                            // Only the link between this card and this employee is changed; links
                            // to other employees are left alone.
                            SqlString = "update Card_Emp set IsDelete = '0', MODIFYMAN ='" + SqlText(clHamsInfo.strAdmin) + "',MODIFYDATE = '" + sDate + "',MODIFYTIME = '" + sTime + "' where Card_Id = '" + SqlText(txtCardId.Text) + "' and  Emp_Id= '" + SqlText(emp_Id) + "'";
                            iResult = ConnectionData.AccessDB.ExecuteSql(SqlString);
                            if(iResult>0)
                                {
                                // EFZ_FP rows are removed and UploadData rows flagged only after
                                // the Card_Emp update hit a row.
                                SqlString = "DELETE FROM EFZ_FP where cardnum='" + SqlText(txtCardId.Text) + "'";
                                iResult = ConnectionData.AccessDB.ExecuteSql(SqlString);
                                if (bShow)
                                    MessageBox.Show(GetString("STR_PelreVik_030"), GetString("STR_PelreVik_036"));
                                DeleteUploadData();
                            }

                        }
                        else
                        {
                            MessageBox.Show(GetString("STR_PelreVik_048"), GetString("STR_PelreVik_036"));
                        }
                    }
                    if (rdbChangeCard.Checked)
                    {
                       
                        dtNow = DateTime.Now;
                        dtNow = dtNow.Date;
                        string sDate = dtNow.ToString("yy-MM-dd");

                        dtNow = DateTime.Now;
                        dtNow = dtNow.Date;
                        string sTime = dtNow.ToString("HH:mm:ss");
                        SqlString = "select * from Card_Emp where IsDelete ='1' and Card_Id = '" + SqlText(txtCardId.Text) + "'";
                        // When hex ids are required, the new id must parse as an unsigned 64-bit
                        // base-16 value: '1A2F' passes, '12G4' fails, and more than 16 hex digits
                        // overflow. Any failure shows STR_PelreVik_088 and returns before writing.
                        if (clHamsConfig.bCheckHexCard)
                        {
            
                            try
                            {
                                if (txtCardId.Text.Length > 0)
                                {
                                    ulong result = Convert.ToUInt64(txtCardId.Text, 16);
                                }
                            }
                            catch
                            {
                                MessageBox.Show(GetString("STR_PelreVik_088"), GetString("STR_PelreVik_036"));
                                txtCardId.Focus();
                                return;
                            }
                        }

                        DataSet ds = ConnectionData.AccessDB.Query(SqlString);
                        if (ds != null)
                        {
                            // A Card_Emp row with IsDelete '1' already on the new id blocks the
                            // swap with STR_PelreVik_061.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                MessageBox.Show(GetString("STR_PelreVik_061"), GetString("STR_PelreVik_036"));
                                return;
                            }
                        }
                        // If the new id has no card row, this update affects nothing and a row is
                        // inserted below.
                        SqlString = "update card set IsDelete = '1',Card_Status='1', ModifyMan ='"
                                    + SqlText(clHamsInfo.strAdmin) + "',ModifyDate = '" + sDate + "',ModifyTime = '" + sTime + "' where Card_Id ='" + SqlText(txtCardId.Text) + "'";
                        if (bEVS)
                        {
                            // The replace only takes effect while the fragment ,Card_Status='1'
                            // appears verbatim in the statement above.
                            SqlString = SqlString.Replace(",Card_Status='1'", ",Card_Status='0'");
                        }
                        iResult = ConnectionData.AccessDB.ExecuteSql(SqlString);
                        if (iResult <= 0)
                        {
                            // STR_PelreVik_034 is shown here whenever the new id had no card row,
                            // before the insert is tried.
                            MessageBox.Show(GetString("STR_PelreVik_034"), GetString("STR_PelreVik_036"));
                            SqlString = "SELECT * FROM card WHERE Card_Id='" + SqlText(Card_id) + "'";
                            DataSet dsCard = ConnectionData.AccessDB.Query(SqlString);
                            // With exactly one old-card row, the new row copies its type, status,
                            // IsDelete and main-card values; Card_UseNo and CardGroup are added
                            // only when non-empty, and are appended without quotes.
                            if(dsCard.Tables[0].Rows.Count == 1)
                            {
                                string c_UseNo = dsCard.Tables[0].Rows[0]["Card_UseNo"].ToString();
                                string c_CardGroup = dsCard.Tables[0].Rows[0]["CardGroup"].ToString();
                                string c_MainCard = dsCard.Tables[0].Rows[0]["Need_MainCard"].ToString();
                                SqlString = "insert into card(Card_id,Card_Type,Card_Status,IsDelete,Need_MainCard" + (c_UseNo.Length>0?",Card_UseNo":"") + (c_CardGroup.Length > 0 ? ",CardGroup" : "") + ") values('" +
                                    SqlText(txtCardId.Text) + "','" + SqlText(dsCard.Tables[0].Rows[0]["Card_Type"].ToString()) + "','" + SqlText(dsCard.Tables[0].Rows[0]["Card_Status"].ToString()) + "','" + SqlText(dsCard.Tables[0].Rows[0]["IsDelete"].ToString()) + "','" + SqlText(dsCard.Tables[0].Rows[0]["Need_MainCard"].ToString()) + "'" + (c_UseNo.Length>0?","+c_UseNo:"") + (c_CardGroup.Length > 0 ? "," + c_CardGroup : "") + ")";
                            }
                            else
                            {
                                // Without a unique old-card row, a default row with type '1' and
                                // status '1' is built instead.
                                SqlString = "insert into card(Card_Id,Card_Type,Card_Status,ModifyMan,ModifyDate,ModifyTime)values('"
                                        + SqlText(txtCardId.Text) + "','1','1','" + SqlText(clHamsInfo.strAdmin) + "','" + sDate + "','" + sTime + "')";
                            if (bEVS)
                            {
                                SqlString = "insert into card(Card_Id,Card_Type,Card_Status,ModifyMan,ModifyDate,ModifyTime)values('"
                                    + SqlText(txtCardId.Text) + "','3','0','" + SqlText(clHamsInfo.strAdmin) + "','" + sDate + "','" + sTime + "')";
                            }
                        }
                            iResult = ConnectionData.AccessDB.ExecuteSql(SqlString);
                            // A failed insert ends the swap before any Card_Emp, UploadData,
                            // EFZ_FP or CardCar change.
                            if (iResult <= 0)
                            {
                                MessageBox.Show(GetString("STR_PelreVik_034"), GetString("STR_PelreVik_036"));
                                return;
                            }
                           
                        }
                        // Reassigns any existing Card_Emp row for the new id to this employee;
                        // zero affected rows means the new id has no link yet, and one is
                        // inserted.
                        SqlString = "update Card_Emp set IsDelete ='1' ,Emp_Id='"+SqlText(emp_Id)+"',ModifyMan ='"
                                    + SqlText(clHamsInfo.strAdmin) + "',ModifyDate = '" + sDate + "',ModifyTime = '" + sTime + "' where Card_Id = '" + SqlText(txtCardId.Text) + "'";
                        iResult = ConnectionData.AccessDB.ExecuteSql(SqlString);
                        if (iResult <= 0)
                        {
                            SqlString = "insert into Card_Emp(Card_Id,Emp_Id,IsDelete,ModifyMan,ModifyDate,ModifyTime)values('"
                                    + SqlText(txtCardId.Text) + "','" + SqlText(emp_Id) + "','1','" + SqlText(clHamsInfo.strAdmin) + "','" + sDate + "','" + sTime + "')";
                            iResult = ConnectionData.AccessDB.ExecuteSql(SqlString);
                            if (iResult <= 0)
                            {
                                MessageBox.Show(GetString("STR_PelreVik_034"), GetString("STR_PelreVik_036"));
                            }
                            else
                            {
                                // After a fresh link is inserted, the old card's link is cleared,
                                // its card row gets status and IsDelete '0', and its UploadData
                                // rows get Action '0' before being copied to the new id.
                                SqlString = "update Card_Emp set IsDelete = '0' where Card_Id='" + SqlText(Card_id) + "'";
                                iResult = ConnectionData.AccessDB.ExecuteSql(SqlString);
                                SqlString = "update Card set Card_Status = '0',IsDelete='0' where Card_Id = '" + SqlText(Card_id) + "'";
                                iResult = ConnectionData.AccessDB.ExecuteSql(SqlString);
                                SqlString = "update UploadData set [Action] = '0',IsDownLoad = '1' where CardId = '" + SqlText(Card_id) + "'";
                                iResult = ConnectionData.AccessDB.ExecuteSql(SqlString);
                                // The explicit column list fixes the positions read below: 1 Name,
                                // 2 WorkNo, 3 DeptId, 4 DeptName, 5 DeviceType, 6 DeployDevice_Id,
                                // 7 UpLoadData.
                                SqlString = "select CardId,[Name],WorkNo,DeptId,DeptName,DeviceType,DeployDevice_Id,UpLoadData from UploadData where CardId ='" + SqlText(Card_id) + "'";
                                DataSet uploadDs = ConnectionData.AccessDB.Query(SqlString);
                                if (uploadDs.Tables[0].Rows.Count > 0)
                                {
                                    for (int j = 0; j < uploadDs.Tables[0].Rows.Count; j++)
                                    {
                                        // sCarId is the new id, so each old row is matched or
                                        // recreated under the new card on the same
                                        // DeployDevice_Id.
                                        string sCarId = txtCardId.Text;
                                        string sName = uploadDs.Tables[0].Rows[j][1].ToString();
                                        string sWorkNo = uploadDs.Tables[0].Rows[j][2].ToString();
                                        string sDeptId = uploadDs.Tables[0].Rows[j][3].ToString();
                                        string sDeptName = uploadDs.Tables[0].Rows[j][4].ToString();
                                        string sDeviceType = uploadDs.Tables[0].Rows[j][5].ToString();
                                        string sDeviceId = uploadDs.Tables[0].Rows[j][6].ToString();
                                        string sData = uploadDs.Tables[0].Rows[j][7].ToString();
                                        // Updating first and inserting only when nothing matched
                                        // means a card and device pair that already has a row is
                                        // changed rather than duplicated.
                                        SqlString = "update UploadData set [Action] = '1',IsDownLoad = '1',[Name] = '" + SqlText(sName) + "',WorkNo='" + SqlText(sWorkNo) + "',DeptId ='" + SqlText(sDeptId) + "',DeptName='" + SqlText(sDeptName) + "'where CardId='" + SqlText(sCarId) + "' and DeployDevice_Id='" + SqlText(sDeviceId) + "'";
                                        int uploaddata = ConnectionData.AccessDB.ExecuteSql(SqlString);
                                        if (uploaddata <= 0)
                                        {
                                            // The new row carries Action '1', IsDownLoad '1' and
                                            // the old row's payload; a failed insert shows
                                            // STR_PelreVik_059 and the loop continues with the
                                            // next row.
                                            SqlString = "insert into UploadData(CardId,[Name],WorkNo,DeptId,DeptName,DeviceType,DeployDevice_Id,IsDownLoad,[Action],UpLoadData)values('" + SqlText(sCarId) + "','" + SqlText(sName) + "','" + SqlText(sWorkNo) + "','" + SqlText(sDeptId) + "','" + SqlText(sDeptName) + "','" + SqlText(sDeviceType) + "','" + SqlText(sDeviceId) + "','1','1','" + SqlText(sData) + "')";
                                            uploaddata = ConnectionData.AccessDB.ExecuteSql(SqlString);
                                            if (uploaddata <= 0)
                                            {
                                                MessageBox.Show(GetString("STR_PelreVik_059"), GetString("STR_PelreVik_036"));
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            // The new id already had a Card_Emp link. The old card's link and
                            // status are cleared, but its card row keeps its IsDelete value,
                            // unlike the branch above.
                            SqlString = "update Card_Emp set IsDelete = '0' where Card_Id='" + SqlText(Card_id) + "'";
                            int row = ConnectionData.AccessDB.ExecuteSql(SqlString);
                            SqlString = "update Card set Card_Status = '0' where Card_Id = '" + SqlText(Card_id) + "'";
                            row = ConnectionData.AccessDB.ExecuteSql(SqlString);
                            SqlString = "update UploadData set [Action] = '0',IsDownLoad = '1' where CardId = '" + SqlText(Card_id) + "' ";
                            row = ConnectionData.AccessDB.ExecuteSql(SqlString);
                            // select * makes the positional indexes below, including column 9 for
                            // the payload, depend on the column order of the UploadData table.
                            SqlString = "select * from UploadData where CardId ='" + SqlText(Card_id) + "'";
                            DataSet uploadDs = ConnectionData.AccessDB.Query(SqlString);
                            if (uploadDs.Tables[0].Rows.Count > 0)
                            {
                                for (int j = 0; j < uploadDs.Tables[0].Rows.Count; j++)
                                {
                                    string sCarId = txtCardId.Text;
                                    string sName = uploadDs.Tables[0].Rows[j][1].ToString();
                                    string sWorkNo = uploadDs.Tables[0].Rows[j][2].ToString();
                                    string sDeptId = uploadDs.Tables[0].Rows[j][3].ToString();
                                    string sDeptName = uploadDs.Tables[0].Rows[j][4].ToString();
                                    string sDeviceType = uploadDs.Tables[0].Rows[j][5].ToString();
                                    string sDeviceId = uploadDs.Tables[0].Rows[j][6].ToString();
                                    string sData = uploadDs.Tables[0].Rows[j][9].ToString();
                                    SqlString = "update UploadData set [Action] = '1',IsDownLoad = '1',[Name] = '" + SqlText(sName) + "',WorkNo='" + SqlText(sWorkNo) + "',DeptId ='" + SqlText(sDeptId) + "',DeptName='" + SqlText(sDeptName) + "'where CardId='" + SqlText(sCarId) + "' and DeployDevice_Id='" + SqlText(sDeviceId) + "'";
                                    int uploaddata = ConnectionData.AccessDB.ExecuteSql(SqlString);
                                    if (uploaddata <= 0)
                                    {
                                        SqlString = "insert into UploadData(CardId,[Name],WorkNo,DeptId,DeptName,DeviceType,DeployDevice_Id,IsDownLoad,[Action],UpLoadData)values('" + SqlText(sCarId) + "','" + SqlText(sName) + "','" + SqlText(sWorkNo) + "','" + SqlText(sDeptId) + "','" + SqlText(sDeptName) + "','" + SqlText(sDeviceType) + "','" + SqlText(sDeviceId) + "','1','1','" + SqlText(sData) + "')";
                                        uploaddata = ConnectionData.AccessDB.ExecuteSql(SqlString);
                                        if (uploaddata <= 0)
                                        {
                                            MessageBox.Show(GetString("STR_PelreVik_059"), GetString("STR_PelreVik_036"));
                                        }
                                    }
                                }
                            }
                        }
                        // Runs whichever Card_Emp branch was taken. Rows already under the new id
                        // are deleted first, so after the old card's EFZ_FP rows are renamed with
                        // fig set to 1, the new id holds only the old card's rows.
                        SqlString = "DELETE from EFZ_FP WHERE cardnum='" + SqlText(txtCardId.Text) + "'";
                        carflag = ConnectionData.AccessDB.ExecuteSql(SqlString);
                        SqlString = "UPDATE EFZ_FP SET cardnum='" + SqlText(txtCardId.Text) + "',fig=1 WHERE cardnum='" + SqlText(Card_id) + "'";
                        carflag = ConnectionData.AccessDB.ExecuteSql(SqlString);
                        // CardCar entries follow the old card to the new id.
                        SqlString = "UPDATE CardCar SET Card_Id='" + SqlText(txtCardId.Text) + "' WHERE Card_Id='" + SqlText(Card_id) + "'";
                        carflag = ConnectionData.AccessDB.ExecuteSql(SqlString);

                    }
                }
                // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to
                // the caller.
                this.DialogResult = DialogResult.OK;
            }
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        // 删除离线时间 上传的数据
        private void DeleteUploadData()
        {
            // Uses the id in the box, which in the lost path is the original card id restored by
            // rdbLost_CheckedChanged.
            string Sql = "update UploadData set [Action] = '0',IsDownLoad = '1' where CardId = '" + SqlText(txtCardId.Text) + "'";
            int row = ConnectionData.AccessDB.ExecuteSql(Sql);
        }

        /// <summary>
        /// Runs whenever the checked state changes, including when the button is unchecked. Shows
        /// the original id in lbeCarid and, when there is one, empties and unlocks the box for the
        /// new id.
        /// </summary>
        private void rdbChangeCard_CheckedChanged_1(object sender, EventArgs e)
        {
            lbeCardid.Visible = true;
            lbeCarid.Visible = true;
            if (!string.IsNullOrEmpty(Card_id))
            {
                lbeCarid.Text =Card_id;
                txtCardId.Clear();
                txtCardId.ReadOnly = false;
            } 
        }

        /// <summary>
        /// Puts the original id back and locks the box, so the lost path acts on the card the form
        /// was opened with.
        /// </summary>
        private void rdbLost_CheckedChanged(object sender, EventArgs e)
        {
            lbeCardid.Visible = false;
            lbeCarid.Visible = false;
            txtCardId.Text = Card_id;
            txtCardId.ReadOnly = true;
        }

        private void UpdateData()
        {
            // The old id comes from the label filled by the change-card handler and the new id
            // from the text box; only UploadData rows whose WorkNo equals emp_Id are targeted.
            string old_carid = lbeCarid.Text;
            string newCardId = txtCardId.Text;
            string sql = "update UploadData set CardId = '" + SqlText(newCardId) + "' IsDownLoad ='1' where CardId = '" + SqlText(old_carid) + "' and WorkNo = '" + SqlText(emp_Id) + "'";
            int number = ConnectionData.AccessDB.ExecuteSql(sql);
        }
        private void txtCardId_TextChanged(object sender, EventArgs e)
        {
            // A byte count that differs from the character count means the text holds a character
            // the default encoding stores in more than one byte, so the box is cleared. Clearing
            // raises this handler again, which passes because an empty string has zero bytes and
            // zero characters.
            if (System.Text.Encoding.Default.GetByteCount(txtCardId.Text) != txtCardId.Text.Length)
            {
                MessageBox.Show(CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_PelreVik_099"));
                txtCardId.Text = "";
            }
        }
	}
}
