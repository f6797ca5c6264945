/*
 * Edits one elevator controller's settings and exchanges them with the unit. BytesDataInput
 * attaches a controller object and InitializeUI turns bytes 0 and 1 of its EE_Data record into
 * combo selections. BytesDataOutput packs the combos back into that record, and SaveUI_Setting
 * stores it through CAdd2DB_HDE. Every device action first resolves IP, port and node with
 * TryGetParameters, then calls the matching library and reports the result code in a message box.
 * The write and read buttons also move the reader open-time, floor and reader-MCU tables between
 * the controller's ReaderList and the unit. MultiLang must have filled the combo lists before
 * InitializeUI runs, because item counts bound the accepted byte values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibraryGroup.DeviceProfiles;
using CommLibrary;
using SDKLibrary;
using ClassLibraryGroup;
using ClassLibraryGroup.DraromexUC;
using SDKLibrary.CommunicateTools;

namespace WCLDevice24
{
    /// <summary>
    /// Settings panel for one elevator controller. It edits the shared CELV_Controller object in
    /// place and talks to the unit through CHDE200_DLL or CHDE200N_DLL, chosen by DeviceType_ID.
    /// </summary>
    public class ucHDE200 : ucTemplate
  {
    #region 宣告區
    /// <summary>
    /// Set only by BytesDataInput. SaveUI_Setting and every device handler except the hidden test
    /// button return early while it is null.
    /// </summary>
    private CELV_Controller mController = null; // 裝置參數物件

    private Button btnSetOtherParam_1;
    private Button btnGetOtherParam_1;
    private Label lbCtrlName;
    public Button btnPcDateTime;
    public Button btnMyDateTime;
    public DateTimePicker dateTimePicker1;
    private Button btnVersion;

    // 新增屬性設定
    private CAdd2DB_HDE mAddToDatabase = new CAdd2DB_HDE();
    private Label OverWrite_Lab;
    private ComboBox OverWrite_CBox;
    private ComboBox NotCardOpen_CBox;
    private Label NotCardOpen_Lab;
    private Button AutoPing_Btn;
    private Button Polling_Btn;
    private Button Test_1_Btn;
    /// <summary>
    /// These three boxes choose which tables travel with the general parameters. All start checked,
    /// and the MCU box is hidden, so the MCU table goes out on every write unless code unchecks it.
    /// </summary>
    private CheckBox FloorTimeZone_ChkBox;
    private CheckBox ReaderTimeZone_ChkBox;
    private CheckBox ReaderMCU_ChkBox;

    private System.ComponentModel.IContainer components = null;
    #endregion

    public ucHDE200()
    {
      // Builds the designer's controls, including Chinese combo items in the same order and count
      // as the localized lists MultiLang puts in their place.
      InitializeComponent();
      if (EnableLang == true)
        this.MultiLang(XmlHashtable);
    }

    // 由外部(frm)傳資料引用進來
    public void BytesDataInput(CELV_Controller inController)
    {
      // A null controller leaves the current object and the UI as they were.
      if (inController == null)
        return;
      // 資料都是在物件上做事，故，原型之物件不變動時，設備不必注入參數
      if (mController != null && mController.ObjectID == inController.ObjectID)
        return;

      // The reference is kept, not a copy, so BytesDataOutput and the device reads change the
      // caller's own object.
      mController = inController; // 引用到本地端

      // Shown as name(Address:AddressExt@DeployDevice_NO), the same three values TryGetParameters
      // turns into IP, port and node.
      lbCtrlName.Text = mController.DeployDeviceName + "(" + mController.Address + ":" + mController.AddressExt + "@" +
                        mController.DeployDevice_NO.ToString() + ")";

      // The combos are refreshed only when a different controller arrives, because of the ObjectID
      // check above.
      InitializeUI();
    }

    private void InitializeUI()
    {

      if (mController == null)
        return;

      // Only a record of at least 64 bytes is shown. Bytes 0 and 1 become combo indexes; a value
      // outside a list's item count leaves that combo with no selection.
      if (mController.EE_Data != null && mController.EE_Data.Length >= 64)
      {
        // For example, a stored 2 selects the third OverWrite item, while a stored 3 matches no
        // item.
        OverWrite_CBox.SelectedIndex = mController.EE_Data[0] < OverWrite_CBox.Items.Count ? mController.EE_Data[0] : -1;
        NotCardOpen_CBox.SelectedIndex = mController.EE_Data[1] < NotCardOpen_CBox.Items.Count ? mController.EE_Data[1] : -1;
      }
    }

    /// <summary>
    /// Also called by the write button before it contacts the unit. The whole controller object
    /// goes to SaveParameterToDB_ELV, not just the two bytes.
    /// </summary>
    public void SaveUI_Setting()
    {
      if (mController == null)
        return;

      // The combos must be packed first so the database gets the values now on screen, not the
      // last ones read or loaded.
      this.BytesDataOutput();

      // 新加入一筆記錄或更新一筆記錄
      mAddToDatabase.SaveParameterToDB_ELV(mController);
    }

    /// <summary>
    /// EEPROM資料的組合
    /// #0 flags
    /// #1 flag2
    /// </summary>
    private void BytesDataOutput()
    {
      byte[] bs = new byte[64];
      // Every byte other than 0 and 1 is sent as 0xFF.
      for (int i = bs.Length - 1; i >= 0; i--) bs[i] = 0xFF;

      // A combo with no selection has index -1. In the default unchecked context, that becomes
      // 0xFF, the same as the filler bytes.
      bs[0] = (byte)OverWrite_CBox.SelectedIndex;
      bs[1] = (byte)NotCardOpen_CBox.SelectedIndex;

      // A missing or short record is replaced by this buffer. Otherwise its first 64 bytes are
      // overwritten and anything after them is kept.
      if (mController.EE_Data == null || mController.EE_Data.Length < bs.Length)
        mController.EE_Data = bs;
      else
        Array.Copy(bs, mController.EE_Data, bs.Length);    
    }

    /// <summary>
    /// Each caption is looked up by key. The control's current text, or the built-in Chinese
    /// string, is kept when the key is missing.
    /// </summary>
    public void MultiLang(Hashtable xmlLang)
    {
      // The resource table is reloaded here, before any of the lookups below use it.
      MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");

      // 這樣設計是爲了安裝過程中刪除Locale或Title檔案無異常
      OverWrite_Lab.Text =
        MultiLanguage.HDLanguageResource.GetControlText(this.Name, "NG0031", this.OverWrite_Lab.Text);

      // The list is rebuilt here. Item order is the stored byte value: 0, 1, 2 for OverWrite and
      // 0, 1 for NotCardOpen.
      OverWrite_CBox.Items.Clear();
      OverWrite_CBox.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "NG0032", "不記錄"));
      OverWrite_CBox.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "NG0033", "覆蓋"));
      OverWrite_CBox.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "HTA003", "不覆蓋"));
      // The constructor runs this before BytesDataInput, so the first item shows until
      // InitializeUI maps the stored bytes.
      OverWrite_CBox.SelectedIndex = 0;

      NotCardOpen_Lab.Text =
        MultiLanguage.HDLanguageResource.GetControlText(this.Name, "NG0021", this.NotCardOpen_Lab.Text);

      NotCardOpen_CBox.Items.Clear();
      NotCardOpen_CBox.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "NG0022", "不開"));
      NotCardOpen_CBox.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "NG0023", "開"));
      // As with OverWrite, the first item is selected until a controller's bytes are applied.
      NotCardOpen_CBox.SelectedIndex = 0;

      // The three clock and version buttons keep their designer text if their keys are absent.
      this.btnMyDateTime.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96010", this.btnMyDateTime.Text);
      this.btnVersion.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96011", this.btnVersion.Text);
      this.btnPcDateTime.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96009", this.btnPcDateTime.Text);
      this.btnSetOtherParam_1.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "fds011", this.btnSetOtherParam_1.Text);
      this.btnGetOtherParam_1.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "fds010", this.btnGetOtherParam_1.Text);
      this.ReaderTimeZone_ChkBox.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "HDE003", this.ReaderTimeZone_ChkBox.Text);
      this.FloorTimeZone_ChkBox.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "HDE005", this.FloorTimeZone_ChkBox.Text);
    }

    #region Function Buttons
    // #1 PC 校時
    private void btnPcDateTime_Click(object sender, EventArgs e)
    {
      // Sends the PC's local clock.
      SetTime(DateTime.Now);
    }

    // #1 My 校時
    private void btnMyDateTime_Click(object sender, EventArgs e)
    {
      // Sends the picker's value, which the picker edits down to the second in yyyy/MM/dd HH:mm:ss
      // form.
      SetTime(dateTimePicker1.Value);
    }

    /// <summary>
    /// Writes the clock, reads it back, and shows either the device time or the error code. Both
    /// button handlers funnel through here.
    /// </summary>
    private void SetTime(DateTime inDateTime)
    {
      if (mController == null)
        return;

      string outIP = string.Empty;
      int outPort = -1;
      int outNode = -1;
      // The -1 defaults are always replaced, because TryGetParameters sets all three outputs.
      TryGetParameters(ref outIP, ref outPort, ref outNode);

      int lastErr = -1;
      DateTime outDateTime = new DateTime();
      // If neither library accepts the device type, lastErr stays -1 and the failure message shows
      // -1.
      if (CHDE200_DLL.IsAllowDevice(mController.DeviceType_ID))
      {
        lastErr = CHDE200_DLL.SetDateTime(outIP, outPort, outNode, inDateTime, 5000);
        // The clock is read back after a successful set, so the message shows the device's own
        // time and not the requested one.
        if (lastErr == 0) lastErr = CHDE200_DLL.GetDateTime(outIP, outPort, outNode, ref outDateTime, 3000);
      }
      else if (CHDE200N_DLL.IsAllowDevice(mController.DeviceType_ID))
      {
        lastErr = CHDE200N_DLL.SetDateTime(outIP, outPort, outNode, inDateTime, 5000);
        if (lastErr == 0) lastErr = CHDE200N_DLL.GetDateTime(outIP, outPort, outNode, ref outDateTime, 3000);
      }

      if (lastErr == 0)
      {
        // Month and day are padded to two digits, so 3 becomes "03", giving for example 2024/03/07
        // 08:05:09.
        string s = "0" + outDateTime.Month.ToString();
        // Keeping the last two characters turns "012" into "12" and "07" into "07".
        s = s.Substring(s.Length - 2, 2);
        string d = "0" + outDateTime.Day.ToString();
        d = d.Substring(d.Length - 2, 2);
        // The year is not padded. The time part uses the 24-hour HH pattern, so 20:05:09 stays
        // 20:05:09.
        string pcDateTime = outDateTime.Year.ToString() + "/" + s + "/" + d + outDateTime.ToString(" HH:mm:ss");
        CommMsg.Myinformation(string.Format("{0}\n{1}",
          MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E002", "Set Time OK"), pcDateTime));
      }
      else
        CommMsg.Myinformation(string.Format("{0}, {1}",
          MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E001", "Error Code of Set Time"),
          lastErr.ToString()));
    }

    /// <summary>
    /// Every device action uses this. A bad port string never throws out of it, because the
    /// conversion failure is caught.
    /// </summary>
    private void TryGetParameters(ref string outIP, ref int outPort, ref int outNode)
    {
      outIP = mController.Address;
      try
      {
        // AddressExt normally holds the port.
        outPort = Convert.ToInt32(mController.AddressExt);
      }
      catch
      {
        // If AddressExt is not a number, the port falls back by connection type: "0" uses 4660,
        // anything else uses 19200.
        if (mController.DeployConnType == "0") outPort = 4660;
        else outPort = 19200;
      }

      // The node passed to the libraries is the controller's DeployDevice_NO.
      outNode = mController.DeployDevice_NO;
    }

    // #1
    private void btnVersion_Click(object sender, EventArgs e)
    {
      // Reads the firmware version string from whichever library accepts the device type.
      if (mController == null)
        return;

      string sIP = string.Empty;
      int iPort = -1;
      int iNode = -1;
      TryGetParameters(ref sIP, ref iPort, ref iNode);

      string getVersion = string.Empty;
      int lastErr = -1;

      // If neither library accepts the type, lastErr stays -1 and the Failure message shows -1.
      if (CHDE200_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200_DLL.GetVersion(sIP, iPort, iNode, ref getVersion, 3000);
      else if (CHDE200N_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200N_DLL.GetVersion(sIP, iPort, iNode, ref getVersion, 3000);

      if (lastErr == 0)
        CommMsg.Myinformation(string.Format("{0}\n{1}",
          MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96011", "Version"), getVersion));
      else
        CommMsg.Myinformation(string.Format("{0}, {1}",
          MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E003", "Failure"), lastErr.ToString()));
    }

    /// <summary>
    /// Sends the controller's polling ID list to the unit in one call and reports OK or the error
    /// code.
    /// </summary>
    private void Polling_Btn_Click(object sender, EventArgs e)
    {
      if (mController == null)
        return;

      string sIP = string.Empty;
      int iPort = -1;
      int iNode = -1;
      TryGetParameters(ref sIP, ref iPort, ref iNode);

      // The list is built by the controller object from its own data. This handler only forwards
      // it.
      List<int> polls = mController.GetPollingID_List();
      int lastErr = -1;

      if (CHDE200_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200_DLL.SetPollingID(sIP, iPort, iNode, polls, 5000);
      else if (CHDE200N_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200N_DLL.SetPollingID(sIP, iPort, iNode, polls, 5000);

      if (lastErr == 0) 
        CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
      else
        CommMsg.Myinformation(string.Format("{0}, {1}",
          MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), lastErr.ToString()));

    }

    /// <summary>
    /// Saves to the database, then sends the parameters and each checked table in a fixed order:
    /// reader, floor, MCU. The first nonzero result shows Failure and stops, so later tables are
    /// not sent.
    /// </summary>
    private void btnOtherParam_Click(object sender, EventArgs e)
    {
      if (mController == null)
        return;

      // The record is stored in the database before anything is sent, so the database is updated
      // even when the device write fails.
      this.SaveUI_Setting();

      string sIP = string.Empty;
      int iPort = -1;
      int iNode = -1;
      TryGetParameters(ref sIP, ref iPort, ref iNode);

      this.BytesDataOutput();

      // Only bytes 0 and 1 of the 64-byte record go to the device, at parameter offset 0.
      int len = 2;
      byte[] buf = new byte[len];
      // After BytesDataOutput, EE_Data holds at least 64 bytes, so copying 2 stays inside it.
      Array.Copy(mController.EE_Data, buf, len);

      int lastErr = -1;
      // The 0 is the parameter offset, so the two bytes land at device parameter positions 0 and
      // 1.
      if (CHDE200_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200_DLL.SetParameter(sIP, iPort, iNode, 0, buf, buf.Length, 5000);
      else if (CHDE200N_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200N_DLL.SetParameter(sIP, iPort, iNode, 0, buf, buf.Length, 5000);

      // A failed parameter write skips every table.
      if (lastErr != 0)
      {
        CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), lastErr.ToString()));
        return;
      }

      #region Reader Open Time Zone
      // Table addresses are consecutive: 33491 + 240 = 33731 for the floor table, and 33731 + 240
      // = 33971 for the MCU table.
      if (this.ReaderTimeZone_ChkBox.Checked)
      {
        int bufSize = 240;
        byte[] timeZoneBuf = new byte[bufSize];

        Array.Clear(timeZoneBuf, 0, bufSize);
        // Bytes 150 to 179 default to 0x0A (10). A reader that is not in ReaderList keeps the
        // value 10.
        for (int i = 150; i < 180; i++) timeZoneBuf[i] = 0x0A;

        foreach (CELV_Reader rder in mController.ReaderList)
        {
          // Each reader's open time is written twice, 16 bytes apart. Reader 3 fills bytes 153 and
          // 169.
          int iReaderIdx = 150 + rder.DeployDevice_NO;
          // Both writes must land inside 240 bytes, so DeployDevice_NO must lie between 0 and 73.
          // The byte cast keeps the low 8 bits, so 300 is sent as 44.
          timeZoneBuf[iReaderIdx] = (byte)rder.KeepOpenTime;
          timeZoneBuf[iReaderIdx + 16] = (byte)rder.KeepOpenTime;
        }

        if (CHDE200_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200_DLL.SetTable(sIP, iPort, iNode, 33491, timeZoneBuf, timeZoneBuf.Length, 5000);
        else if (CHDE200N_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200N_DLL.SetTable(sIP, iPort, iNode, 33491, timeZoneBuf, timeZoneBuf.Length, 5000);
        if (lastErr != 0)
        {
          CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), lastErr.ToString()));
          return;
        }
      }
      #endregion

      #region Floor Timezone
      // Writes one lift-time byte per floor, laid out as MCU blocks of 16 IO bytes.
      if (this.FloorTimeZone_ChkBox.Checked)
      {
        int bufSize = 240;
        byte[] timeZoneBuf = new byte[bufSize];

        // Floors not in the list stay 0.
        Array.Clear(timeZoneBuf, 0, bufSize);
        foreach (CELV_Reader rder in mController.ReaderList)
          foreach (CELV_MCU mcu in rder.MCU_List)
            foreach (CELV_Floor floor in mcu.FloorList)
            {
              // There are 16 bytes per MCU, both numbers starting at 1. MCU 2, IO 5 maps to 16 + 4
              // = byte 20.
              int iFloorIdx = (mcu.DeployDevice_NO - 1) * 16 + (floor.IO_ID - 1);
              // Indexes stay inside 240 bytes only for MCU numbers 1 to 15 and IO numbers 1 to 16.
              // MCU 1 with IO 1 gives byte 0, and MCU 15 with IO 16 gives byte 239.
              timeZoneBuf[iFloorIdx] = (byte)floor.AllPassValue;
            }

        if (CHDE200_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200_DLL.SetTable(sIP, iPort, iNode, 33731, timeZoneBuf, timeZoneBuf.Length, 5000);
        else if (CHDE200N_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200N_DLL.SetTable(sIP, iPort, iNode, 33731, timeZoneBuf, timeZoneBuf.Length, 5000);
        if (lastErr != 0)
        {
          CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), lastErr.ToString()));
          return;
        }
      }
      #endregion

      #region Reader MCU
      // 256 bytes make 16 blocks of 16, so reader numbers 0 to 15 fit.
      if (this.ReaderMCU_ChkBox.Checked)
      {
        int bufSize = 256;
        byte[] mcuBuf = new byte[bufSize];

        Array.Clear(mcuBuf, 0, bufSize);
        foreach (CELV_Reader rder in mController.ReaderList)
        {
          // Each reader owns a 16-byte block. The first byte holds the MCU count, and the MCU
          // numbers follow in list order. Reader 2 puts its count at byte 32 and its MCUs from
          // byte 33.
          int iMCU = rder.DeployDevice_NO * 16;
          // The count comes from MCU_Amount, not from the list length. A reader with more than 15
          // MCUs would write into the next reader's block.
          mcuBuf[iMCU] = (byte)rder.MCU_Amount;
          foreach (CELV_MCU mcu in rder.MCU_List)
            mcuBuf[++iMCU] = (byte)mcu.DeployDevice_NO;
        }

        if (CHDE200_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200_DLL.SetTable(sIP, iPort, iNode, 33971, mcuBuf, mcuBuf.Length, 5000);
        else if (CHDE200N_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200N_DLL.SetTable(sIP, iPort, iNode, 33971, mcuBuf, mcuBuf.Length, 5000);
        if (lastErr != 0)
        {
          CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), lastErr.ToString()));
          return;
        }
      }
      #endregion

      // Reached only when the parameter write and every checked table write returned 0.
      CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
    }

    /// <summary>
    /// Reads the parameters, then the reader and floor tables if checked, and updates the
    /// controller in place. The MCU table is not read back, and nothing is saved to the database
    /// here.
    /// </summary>
    private void btnGetOtherParam_Click(object sender, EventArgs e)
    {
      if (mController == null)
        return;

      string sIP = string.Empty;
      int iPort = -1;
      int iNode = -1;
      TryGetParameters(ref sIP, ref iPort, ref iNode);

      // len goes in as the buffer size, and the library sets it to the number of bytes returned.
      int len = 64;
      byte[] buf = new byte[len];

      int lastErr = -1;
      // Offset 0 matches the write path, so bytes 0 and 1 come back as the two combo values.
      if (CHDE200_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200_DLL.GetParameter(sIP, iPort, iNode, 0, buf, ref len, 3000);
      else if (CHDE200N_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200N_DLL.GetParameter(sIP, iPort, iNode, 0, buf, ref len, 3000);


      // On failure, EE_Data and the tables are left untouched.
      if (lastErr != 0)
      {
        CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E003", "Failure"), lastErr.ToString()));
        return;
      }
      else
      {
        // A short or missing record is replaced by the 64-byte buffer. Otherwise only the len
        // bytes actually read are copied over it.
        if (mController.EE_Data == null || mController.EE_Data.Length < buf.Length)
          mController.EE_Data = buf;
        else
          Array.Copy(buf, mController.EE_Data, len);

        #region Reader Open Time Zone
        // This table is read from address 33491, the same one the write path uses.
        if (this.ReaderTimeZone_ChkBox.Checked)
        {
          int bufSize = 240;
          byte[] timeZoneBuf = new byte[bufSize];

          Array.Clear(timeZoneBuf, 0, bufSize);
          if (CHDE200_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200_DLL.GetTable(sIP, iPort, iNode, 33491, timeZoneBuf, ref bufSize, 3000);
          else if (CHDE200N_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200N_DLL.GetTable(sIP, iPort, iNode, 33491, timeZoneBuf, ref bufSize, 3000);

          // The reader table is used only when all 240 bytes arrive, because indexes up to 150
          // plus a reader number are read from it.
          if (lastErr != 0 || bufSize < 240)
          {
            // When the call succeeds but returns fewer than 240 bytes, the message shows error
            // code 0.
            CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), lastErr.ToString()));
            return;
          }

          foreach (CELV_Reader rder in mController.ReaderList)
          {
            // Only the first of the two copies the write path stores is read. The copy 16 bytes
            // later is ignored.
            int iReaderIdx = 150 + rder.DeployDevice_NO;
            // A zero byte is read as 10, the same default the write path puts in bytes 150 to 179.
            rder.KeepOpenTime = (0 == timeZoneBuf[iReaderIdx] ? 10 : timeZoneBuf[iReaderIdx]);
          }
        }
        #endregion

        #region Floor TimeZone
        // The returned size is not checked here. Bytes the unit does not fill stay 0, and their
        // floors read back as 0.
        if (this.FloorTimeZone_ChkBox.Checked)
        {
          int bufSize = 240;
          byte[] timeZoneBuf = new byte[bufSize];

          Array.Clear(timeZoneBuf, 0, bufSize);
          if (CHDE200_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200_DLL.GetTable(sIP, iPort, iNode, 33731, timeZoneBuf, ref bufSize, 3000);
          else if (CHDE200N_DLL.IsAllowDevice(mController.DeviceType_ID)) lastErr = CHDE200N_DLL.GetTable(sIP, iPort, iNode, 33731, timeZoneBuf, ref bufSize, 3000);

          if (lastErr != 0)
          {
            CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), lastErr.ToString()));
            return;
          }

          foreach (CELV_Reader rder in mController.ReaderList)
            foreach (CELV_MCU mcu in rder.MCU_List)
              foreach (CELV_Floor floor in mcu.FloorList)
              {
                // This uses the same MCU/IO to byte mapping as the write path: (MCU - 1) * 16 +
                // (IO - 1).
                int iFloorIdx = (mcu.DeployDevice_NO - 1) * 16 + (floor.IO_ID - 1);
                // This overwrites AllPassValue for every floor listed, including floors whose byte
                // was never filled.
                floor.AllPassValue = timeZoneBuf[iFloorIdx]; // LiftTime
              }
        }
        #endregion

        // Refreshes the combos from the newly read bytes 0 and 1.
        InitializeUI();

        // The OK message shows only when the parameters and every checked table were read.
        CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));
      }
    }

    /// <summary>
    /// This runs only from the hidden test button. Each click appends to the controller label, so
    /// the results pile up until BytesDataInput sets the label again.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
      string sIP = string.Empty;
      int iPort = -1;
      int iNode = -1;
      TryGetParameters(ref sIP, ref iPort, ref iNode);

      // Timeout is passed by reference. The value shown afterwards is whatever IsIP_Alive leaves
      // in it.
      int Timeout = 0x64;
      // 0x64 is 100. IsIP_Alive may change the value, and the label shows what it leaves.
      Boolean isAlive = CPingUtil.IsIP_Alive(sIP, ref Timeout);
      if (isAlive)
        lbCtrlName.Text += (" , Is Alive , Timeout:" + Timeout.ToString());
      else
        lbCtrlName.Text += " , Unexisted! ";
    }
    #endregion

    /// <summary>
    /// Releases the designer container if one exists, then lets the base control dispose its child
    /// controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The three table boxes start checked, and the auto-detect, test and MCU
    /// controls are hidden. Only the test button among the hidden ones is wired to a handler.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnSetOtherParam_1 = new System.Windows.Forms.Button();
      this.btnGetOtherParam_1 = new System.Windows.Forms.Button();
      this.lbCtrlName = new System.Windows.Forms.Label();
      this.btnPcDateTime = new System.Windows.Forms.Button();
      this.btnMyDateTime = new System.Windows.Forms.Button();
      this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
      this.btnVersion = new System.Windows.Forms.Button();
      this.OverWrite_Lab = new System.Windows.Forms.Label();
      this.OverWrite_CBox = new System.Windows.Forms.ComboBox();
      this.NotCardOpen_CBox = new System.Windows.Forms.ComboBox();
      this.NotCardOpen_Lab = new System.Windows.Forms.Label();
      this.AutoPing_Btn = new System.Windows.Forms.Button();
      this.Polling_Btn = new System.Windows.Forms.Button();
      this.Test_1_Btn = new System.Windows.Forms.Button();
      this.FloorTimeZone_ChkBox = new System.Windows.Forms.CheckBox();
      this.ReaderTimeZone_ChkBox = new System.Windows.Forms.CheckBox();
      this.ReaderMCU_ChkBox = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // btnSetOtherParam_1
      // 
      this.btnSetOtherParam_1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSetOtherParam_1.Location = new System.Drawing.Point(186, 239);
      this.btnSetOtherParam_1.Margin = new System.Windows.Forms.Padding(4);
      this.btnSetOtherParam_1.Name = "btnSetOtherParam_1";
      this.btnSetOtherParam_1.Size = new System.Drawing.Size(166, 31);
      this.btnSetOtherParam_1.TabIndex = 69;
      this.btnSetOtherParam_1.Text = "設定一般參數";
      this.btnSetOtherParam_1.UseVisualStyleBackColor = true;
      this.btnSetOtherParam_1.Click += new System.EventHandler(this.btnOtherParam_Click);
      // 
      // btnGetOtherParam_1
      // 
      this.btnGetOtherParam_1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnGetOtherParam_1.Location = new System.Drawing.Point(12, 239);
      this.btnGetOtherParam_1.Margin = new System.Windows.Forms.Padding(4);
      this.btnGetOtherParam_1.Name = "btnGetOtherParam_1";
      this.btnGetOtherParam_1.Size = new System.Drawing.Size(166, 31);
      this.btnGetOtherParam_1.TabIndex = 70;
      this.btnGetOtherParam_1.Text = "讀取一般參數";
      this.btnGetOtherParam_1.UseVisualStyleBackColor = true;
      this.btnGetOtherParam_1.Click += new System.EventHandler(this.btnGetOtherParam_Click);
      // 
      // lbCtrlName
      // 
      this.lbCtrlName.AutoSize = true;
      this.lbCtrlName.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbCtrlName.ForeColor = System.Drawing.Color.Blue;
      this.lbCtrlName.Location = new System.Drawing.Point(9, 9);
      this.lbCtrlName.Name = "lbCtrlName";
      this.lbCtrlName.Size = new System.Drawing.Size(14, 13);
      this.lbCtrlName.TabIndex = 71;
      this.lbCtrlName.Text = "_";
      // 
      // btnPcDateTime
      // 
      this.btnPcDateTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnPcDateTime.ImageIndex = 6;
      this.btnPcDateTime.Location = new System.Drawing.Point(186, 161);
      this.btnPcDateTime.Margin = new System.Windows.Forms.Padding(4);
      this.btnPcDateTime.Name = "btnPcDateTime";
      this.btnPcDateTime.Size = new System.Drawing.Size(166, 31);
      this.btnPcDateTime.TabIndex = 64;
      this.btnPcDateTime.Text = "電腦校時";
      this.btnPcDateTime.UseVisualStyleBackColor = true;
      this.btnPcDateTime.Click += new System.EventHandler(this.btnPcDateTime_Click);
      // 
      // btnMyDateTime
      // 
      this.btnMyDateTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnMyDateTime.ImageIndex = 6;
      this.btnMyDateTime.Location = new System.Drawing.Point(12, 161);
      this.btnMyDateTime.Margin = new System.Windows.Forms.Padding(4);
      this.btnMyDateTime.Name = "btnMyDateTime";
      this.btnMyDateTime.Size = new System.Drawing.Size(166, 31);
      this.btnMyDateTime.TabIndex = 67;
      this.btnMyDateTime.Text = "自訂校時";
      this.btnMyDateTime.UseVisualStyleBackColor = true;
      this.btnMyDateTime.Click += new System.EventHandler(this.btnMyDateTime_Click);
      // 
      // dateTimePicker1
      // 
      this.dateTimePicker1.CustomFormat = "yyyy/MM/dd HH:mm:ss";
      this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePicker1.Location = new System.Drawing.Point(12, 130);
      this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(4);
      this.dateTimePicker1.Name = "dateTimePicker1";
      this.dateTimePicker1.Size = new System.Drawing.Size(340, 23);
      this.dateTimePicker1.TabIndex = 65;
      // 
      // btnVersion
      // 
      this.btnVersion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnVersion.Location = new System.Drawing.Point(12, 200);
      this.btnVersion.Margin = new System.Windows.Forms.Padding(4);
      this.btnVersion.Name = "btnVersion";
      this.btnVersion.Size = new System.Drawing.Size(166, 31);
      this.btnVersion.TabIndex = 66;
      this.btnVersion.Text = "版本";
      this.btnVersion.UseVisualStyleBackColor = true;
      this.btnVersion.Click += new System.EventHandler(this.btnVersion_Click);
      // 
      // OverWrite_Lab
      // 
      this.OverWrite_Lab.AutoSize = true;
      this.OverWrite_Lab.Location = new System.Drawing.Point(9, 34);
      this.OverWrite_Lab.Name = "OverWrite_Lab";
      this.OverWrite_Lab.Size = new System.Drawing.Size(111, 13);
      this.OverWrite_Lab.TabIndex = 72;
      this.OverWrite_Lab.Text = "刷卡記錄是否覆蓋";
      // 
      // OverWrite_CBox
      // 
      this.OverWrite_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.OverWrite_CBox.FormattingEnabled = true;
      this.OverWrite_CBox.Items.AddRange(new object[] {
            "不記錄",
            "記錄覆蓋",
            "記錄不覆蓋"});
      this.OverWrite_CBox.Location = new System.Drawing.Point(12, 54);
      this.OverWrite_CBox.Name = "OverWrite_CBox";
      this.OverWrite_CBox.Size = new System.Drawing.Size(166, 21);
      this.OverWrite_CBox.TabIndex = 73;
      // 
      // NotCardOpen_CBox
      // 
      this.NotCardOpen_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.NotCardOpen_CBox.FormattingEnabled = true;
      this.NotCardOpen_CBox.Items.AddRange(new object[] {
            "不開門",
            "開門"});
      this.NotCardOpen_CBox.Location = new System.Drawing.Point(12, 102);
      this.NotCardOpen_CBox.Name = "NotCardOpen_CBox";
      this.NotCardOpen_CBox.Size = new System.Drawing.Size(166, 21);
      this.NotCardOpen_CBox.TabIndex = 75;
      // 
      // NotCardOpen_Lab
      // 
      this.NotCardOpen_Lab.AutoSize = true;
      this.NotCardOpen_Lab.Location = new System.Drawing.Point(9, 82);
      this.NotCardOpen_Lab.Name = "NotCardOpen_Lab";
      this.NotCardOpen_Lab.Size = new System.Drawing.Size(137, 13);
      this.NotCardOpen_Lab.TabIndex = 74;
      this.NotCardOpen_Lab.Text = "沒有合法卡時是否開門";
      // 
      // AutoPing_Btn
      // 
      this.AutoPing_Btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.AutoPing_Btn.Location = new System.Drawing.Point(12, 346);
      this.AutoPing_Btn.Margin = new System.Windows.Forms.Padding(4);
      this.AutoPing_Btn.Name = "AutoPing_Btn";
      this.AutoPing_Btn.Size = new System.Drawing.Size(166, 31);
      this.AutoPing_Btn.TabIndex = 76;
      this.AutoPing_Btn.Text = "自動偵測";
      this.AutoPing_Btn.UseVisualStyleBackColor = true;
      this.AutoPing_Btn.Visible = false;
      // 
      // Polling_Btn
      // 
      this.Polling_Btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.Polling_Btn.Location = new System.Drawing.Point(186, 200);
      this.Polling_Btn.Margin = new System.Windows.Forms.Padding(4);
      this.Polling_Btn.Name = "Polling_Btn";
      this.Polling_Btn.Size = new System.Drawing.Size(166, 31);
      this.Polling_Btn.TabIndex = 77;
      this.Polling_Btn.Text = "Polling ID";
      this.Polling_Btn.UseVisualStyleBackColor = true;
      this.Polling_Btn.Click += new System.EventHandler(this.Polling_Btn_Click);
      // 
      // Test_1_Btn
      // 
      this.Test_1_Btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.Test_1_Btn.Location = new System.Drawing.Point(186, 346);
      this.Test_1_Btn.Margin = new System.Windows.Forms.Padding(4);
      this.Test_1_Btn.Name = "Test_1_Btn";
      this.Test_1_Btn.Size = new System.Drawing.Size(166, 31);
      this.Test_1_Btn.TabIndex = 78;
      this.Test_1_Btn.Text = "測試";
      this.Test_1_Btn.UseVisualStyleBackColor = true;
      this.Test_1_Btn.Visible = false;
      this.Test_1_Btn.Click += new System.EventHandler(this.button1_Click);
      // 
      // FloorTimeZone_ChkBox
      // 
      this.FloorTimeZone_ChkBox.AutoSize = true;
      this.FloorTimeZone_ChkBox.Checked = true;
      this.FloorTimeZone_ChkBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.FloorTimeZone_ChkBox.Location = new System.Drawing.Point(12, 299);
      this.FloorTimeZone_ChkBox.Name = "FloorTimeZone_ChkBox";
      this.FloorTimeZone_ChkBox.Size = new System.Drawing.Size(130, 17);
      this.FloorTimeZone_ChkBox.TabIndex = 79;
      this.FloorTimeZone_ChkBox.Text = "樓層不管制時段表";
      this.FloorTimeZone_ChkBox.UseVisualStyleBackColor = true;
      // 
      // ReaderTimeZone_ChkBox
      // 
      this.ReaderTimeZone_ChkBox.AutoSize = true;
      this.ReaderTimeZone_ChkBox.Checked = true;
      this.ReaderTimeZone_ChkBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ReaderTimeZone_ChkBox.Location = new System.Drawing.Point(12, 277);
      this.ReaderTimeZone_ChkBox.Name = "ReaderTimeZone_ChkBox";
      this.ReaderTimeZone_ChkBox.Size = new System.Drawing.Size(98, 17);
      this.ReaderTimeZone_ChkBox.TabIndex = 80;
      this.ReaderTimeZone_ChkBox.Text = "Reader時段表";
      this.ReaderTimeZone_ChkBox.UseVisualStyleBackColor = true;
      // 
      // ReaderMCU_ChkBox
      // 
      this.ReaderMCU_ChkBox.AutoSize = true;
      this.ReaderMCU_ChkBox.Checked = true;
      this.ReaderMCU_ChkBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ReaderMCU_ChkBox.Location = new System.Drawing.Point(12, 322);
      this.ReaderMCU_ChkBox.Name = "ReaderMCU_ChkBox";
      this.ReaderMCU_ChkBox.Size = new System.Drawing.Size(90, 17);
      this.ReaderMCU_ChkBox.TabIndex = 81;
      this.ReaderMCU_ChkBox.Text = "Reader MCU";
      this.ReaderMCU_ChkBox.UseVisualStyleBackColor = true;
      this.ReaderMCU_ChkBox.Visible = false;
      // 
      // ucHDE200
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.ReaderMCU_ChkBox);
      this.Controls.Add(this.ReaderTimeZone_ChkBox);
      this.Controls.Add(this.FloorTimeZone_ChkBox);
      this.Controls.Add(this.Test_1_Btn);
      this.Controls.Add(this.Polling_Btn);
      this.Controls.Add(this.AutoPing_Btn);
      this.Controls.Add(this.NotCardOpen_CBox);
      this.Controls.Add(this.NotCardOpen_Lab);
      this.Controls.Add(this.OverWrite_CBox);
      this.Controls.Add(this.OverWrite_Lab);
      this.Controls.Add(this.btnSetOtherParam_1);
      this.Controls.Add(this.btnGetOtherParam_1);
      this.Controls.Add(this.lbCtrlName);
      this.Controls.Add(this.btnVersion);
      this.Controls.Add(this.dateTimePicker1);
      this.Controls.Add(this.btnPcDateTime);
      this.Controls.Add(this.btnMyDateTime);
      this.Name = "ucHDE200";
      this.Size = new System.Drawing.Size(363, 392);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
