  /*
   * Supplies clUniBase with field lists for one device family and builds the byte payloads for
   * setting the clock, adding a card and deleting a card. Most methods pass the reply and iError
   * straight to the matching base method and return its flag. doGET_INFO2001 also rewrites a few
   * dicSYS01 entries after the base has parsed them. Both card payloads share one layout: a 0x01
   * byte, the 16-byte card id, a field count, then a closing zero, with any optional fields
   * between the count and the zero. clUniSwip is the element type of the record arrays passed to
   * the transaction readers.
   */
  using CommLibrary;
  using SDKLibrary;
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.IO.Ports;
  using System.Net.NetworkInformation;
  using System.Net.Sockets;
  using System.Text;
  using System.Windows.Forms;

  namespace EvbeVex
  {
    public class clUniRAC510 : clUniBase
    {
      #region 指令
      #region 訊息指令
      private string sCMD20_01 = @"
{0000:結束};
{0001:裝置代號};
{0002:裝置型號 (18=RAC-510PE , 19=RAC-510PM,20=RAC-530PM )};
{0003:韌體版本};
{0004:合法卡容量筆數};
{0005:刷卡紀錄容量筆數};
{0006:乙太網路埠數};
{0007:RS485埠數};
{0008:RS232埠數};
{000A:門數};
{000B:讀卡機數};
{000C:Bit0群組卡,Bit1雙重卡,Bit2黑名單};
{0010:Bit0 AntiPassback,Bit1 支援門互鎖}; 
{0015:合法卡最大位數};
{0016:密碼最大位數};
{0017:合法卡顯示訊息容量};
{0018:通訊緩衝區容量；1單位代表 32Bytes};
{0019:Bit0 IPv6,Bit1主動式TCP/IP};
{001A:合法卡是否支持有效期限};
{001B:Relay數量};
{001C:是否支援指紋 0:不支援   1:支援};
{001D:讀卡機介面};
{001E:記憶體模式(0: 標準漢軍模式, 1: 精簡模式, 2: 共通卡)};
{0020:韌體日期時間 (BCD)};";
      /// <summary>
      /// Unlike the handler in clUniDevice, entries are read by direct index, so a missing key
      /// throws KeyNotFoundException. Every exception is swallowed and the base result is returned
      /// as is, with entries after the failure left unconverted.
      /// </summary>
      public bool doGET_INFO2001(byte[] inData, ref int iError)
      {
        bool bRet = doGET_INFO2001Base(inData, sCMD20_01, ref iError);
        try
        {
          // Both capacities are three bytes, lowest first: 0xA0, 0x86, 0x01 gives 160 + 134*256 +
          // 65536 = 100000.
          byte[] sTemp = CommMsg.HexStrToBytes(dicSYS01["0004"]);
          dicSYS01["0004"] = (sTemp[0] + (sTemp[1]) * 256 + (sTemp[2]) * 256 * 256).ToString();
          sTemp = CommMsg.HexStrToBytes(dicSYS01["0005"]);
          dicSYS01["0005"] = (sTemp[0] + (sTemp[1]) * 256 + (sTemp[2]) * 256 * 256).ToString();
          sTemp = CommMsg.HexStrToBytes(dicSYS01["0003"]);
          // Version bytes are printed in unpadded decimal here, so 0x01, 0x05 gives "1.5" and
          // 0x10, 0x05 gives "16.5".
          dicSYS01["0003"] = sTemp[0].ToString() + "." + sTemp[1].ToString(); ;
          // YYMMDD text becomes 20YY/MM/DD.
          dicSYS01["0020"] = "20" + dicSYS01["0020"].Substring(0, 2) + "/" + dicSYS01["0020"].Substring(2, 2) + "/" + dicSYS01["0020"].Substring(4, 2);
        }
        catch
        { }
        return bRet;

      }
      #endregion
      #region 設定
      #region 環境設定
      /// <summary>
      /// This read list has field 0012, which the write list sCMD20_06 lacks. As a result,
      /// doSET_UIFORMAT2006 gives the base one field fewer than doGET_UIFORMAT2007 reads.
      /// </summary>
      private string sCMD20_07 = @"{0001:門號};
{0002:語系選擇};
        {0003:日期顯示格式};
        {0004:LCD背光模式};
        {0005:按鍵背光模式};
        {0006:訊息顯示超時};
        {0007:鎖定數字按鍵};
        {0008:鎖定功能按鍵};
        {0009:卡號顯示};
        {0010:背景};
        {0011:音量調整};
        {0012:語音開關};
";
      private string sCMD20_06 = @"{0001:門號};
{0002:語系選擇};
        {0003:日期顯示格式};
        {0004:LCD背光模式};
        {0005:按鍵背光模式};
        {0006:訊息顯示超時};
        {0007:鎖定數字按鍵};
        {0008:鎖定功能按鍵};
        {0009:卡號顯示};
        {0010:背景};
        {0011:音量調整};";

      public bool doGET_UIFORMAT2007(byte[] inData, ref int iError)
      {
        bool bRet = doGET_UIFORMAT2007Base(inData, sCMD20_07, ref iError);
        return bRet;
      }
      public bool doSET_UIFORMAT2006(ref byte[] inData)
      {
        bool bRet = doSET_UIFORMAT2006Base(ref inData, sCMD20_06);
        return bRet;
      }
      #endregion
      #region 狀態設定 門禁輸入檢查
      public bool doGET_DOORIO2104(byte[] inData, ref int iError)
      {
        bool bRet = doGET_DOORIO2104Base(inData, ref iError);
        return bRet;
      }
      #endregion
      #endregion
      #region 狀態
      #region 繼電器狀態
      public bool doGET_RELAY2101(byte[] inData, ref int iError)
      {
        bool bRet = doGET_RELAY2101Base(inData, ref iError);
        return bRet;
      }
      public byte[] doSET_RELAY2100()
      {
        byte[] data = doSET_RELAY2100Base();
        return data;
      }
      #endregion
      #region 狀態設定 門禁驅動
      public byte[] doSET_DOORIO2103()
      {
        byte[] data = doSET_DOORIO2103Base();
        return data;
      }
      #endregion
      #region 門磁狀態
      public bool doGET_DOORSEN2105(byte[] inData, ref int iError)
      {
        bool bRet = doGET_DOORSEN2105Base(inData, ref iError);
        return bRet;
      }
      #endregion
      #endregion
      #region 記錄
      #region 合法卡
      /// <summary>
      /// Plain sequential codes, used for both reading and writing through the MCODE base methods.
      /// </summary>
      private string sCMD21_0607 = @"{0001:門號};
{0002:持續開門功能星期表索引};
{0003:持續開門首卡開門};
{0004:儲存非法卡};
{0005:假日不常開};
{0006:按鍵鎖定功能星期表索引};
{0007:群組卡功能};
{0008:讀卡機燈號連接};
{0009:內讀頭不管制星期表索引};
{0010:內讀頭密碼檢查星期表索引};
{0011:管理碼內容};
{0012:解除碼內容};
{0013:脅迫碼內容};
{0014:脅迫是否啟動ALARM繼電器};
{0015:強制關門是否接受脅迫碼};
{0016:是否有啟動AntiPassBack};
{0017:刷卡判斷模式};
{0018:主讀頭密碼檢查時段};
{0019:重複刷卡檢查時間};
{0020:副讀卡機介面};
{0021:設定主讀頭為進或出};
{0022:設定副讀頭為進或出};
{0023:按 push button 是否要有聲音};
{0024:無效卡觸發警報器}; 
{0025:Anti星期表索引};
{0026:Anti重複刷卡延遲時間}; 
";
      public bool doGET_MCODE2107(byte[] inData, int inLen, ref int iError)
      {
        int idoorno = inData[1];
        bool bRet = doGET_MCODE2107Base(inData, inLen, sCMD21_0607, ref iError);
        return bRet;
      }
      public bool doSET_MCODE2106(ref byte[] inData)
      {
        bool bRet = doSET_MCODE2106Base(ref inData, sCMD21_0607);
        return bRet;
      }
      public bool doGET_MIFARE210D(byte[] inData, ref int iError)
      {
        bool bRet = doGET_MIFARE210DBase(inData, ref iError);
        return bRet;
      }
      #endregion
      #region 刷卡紀錄詳細
      public bool doGET_TOTAL2200(byte[] inData, ref int outCard, ref int outSwip, ref int iError)
      {
        bool bRet = doGET_TOTAL2200Base(inData, ref outCard, ref outSwip, ref iError);
        return bRet;
      }
      #endregion
      #region 讀取卡片/刷卡紀錄
      public bool doREADCARD2203(byte[] inData, ref clUniCardAccess[] cards, ref int iError)
      {
        bool bRet = doREADCARD2203Base(inData, ref cards, ref iError);
        return bRet;
      }
      public bool doREADTRANS2204(byte[] inData, ref clUniSwip[] swips, ref int iError)
      {
        bool bRet = doREADTRANS2204Base(inData, ref swips, ref iError);
        return bRet;
      }
      public bool doREADTRANS2204Dump(byte[] inData, ref clUniSwip[] swips, ref int iError)
      {
        bool bRet = doREADTRANS2204DumpBase(inData, ref swips, ref iError);
        return bRet;
      }
      #endregion
      #endregion
      #region 時間
      public byte[] doCMD_SET_DATETIME_2002(DateTime inDT)
      {
        //byte[] = {0x20,0x02,Y(BCD),M,D,W(1~7),H,MM,SS}
        byte[] data = new byte[7];
        // Sunday, DayOfWeek 0, is sent as 07, and the other days keep 01 to 06. The 14 digits
        // become seven bytes, so hour 09 is sent as 0x09 and 23 as 0x23.
        string sTime = inDT.ToString("yyMMdd") + (inDT.DayOfWeek == 0 ? "07" : ((int)inDT.DayOfWeek).ToString("00")) + inDT.ToString("HHmmss");
        data = CommMsg.HexStrToBytes(sTime);
        return data;
      }
      #endregion
      #region 寫入卡/刪除卡
      #region 新增卡號
      /// <summary>
      /// The buffer is imaxsize minus 8 bytes, and every write must fit inside it, otherwise an
      /// IndexOutOfRangeException escapes. bUniCardId needs at least 16 bytes.
      /// </summary>
      public byte[] doCMD_ADDCARD_2201(NormalCard inCard, int imaxsize)
      {
        imaxsize -= 8;
        int ipos = 0;
        byte[] adata = new byte[imaxsize];

        adata[ipos] = 0x01;
        ipos++;
        Array.Copy(inCard.bUniCardId, 0, adata, 1, 16);
        ipos += 16;
        // stPos is 17, the field-count byte; it stays zero unless a field is added.
        int stPos = ipos;
        // The validity field is added only for a 10-byte bUniValidTime; a null value or any other
        // length adds nothing.
        if (inCard.bUniValidTime != null)
        {
          if (inCard.bUniValidTime.Length == 10)
          {
            byte[] bTmp = inCard.doUniGenAuthItem(0x09, 0x0a, inCard.bUniValidTime);
            ipos++;
            Array.Copy(bTmp, 0, adata, ipos, bTmp.Length);
            ipos += bTmp.Length;
            // A field written here starts after the count byte at stPos.
            adata[stPos]++;
          }
        }

        // With a four-character password and no validity, count byte 17 becomes 1, 0x03 goes to
        // 18, 04 00 to 19 and 20, the password to 21 through 24 and the zero to 25, giving 26
        // bytes. Password.Length bytes are copied from bUniPassword, so it must be at least that
        // long.
        if (inCard.Password.Length > 0)
        {
          adata[stPos]++;
          // With no field before it, the count byte is skipped first; the password field is
          // written as 0x03, a two-byte little-endian length, then the password bytes.
          if (ipos == stPos) ipos++;
          adata[ipos] = 0x03;
          ipos++;
          byte[] bTmp = BitConverter.GetBytes(inCard.Password.Length);
          Array.Copy(bTmp, 0, adata, ipos, 2);
          ipos += 2;
          Array.Copy(inCard.bUniPassword, 0, adata, ipos, inCard.Password.Length);
          ipos += inCard.Password.Length;
          adata[ipos] = 0;
        }
        // The terminating zero follows the last field (the count byte when there is none), and
        // the buffer is cut down to the bytes actually written.
        if (ipos == stPos) ipos++;
        adata[ipos] = 0;
        // With no optional fields the result is 19 bytes: 0x01, the id, a zero count and the
        // closing zero.
        Array.Resize(ref adata, ipos + 1);
        return adata;
      }
      #endregion
      #region 刪除卡號
      /// <summary>
      /// Same shape as an add with no optional fields: 0x01, the 16-byte id, a count byte at 17
      /// that is skipped and so stays zero, and the closing zero at 18, for 19 bytes in all.
      /// </summary>
      public byte[] doCMD_DELCARD_2202(NormalCard inCard, int imaxsize)
      {
        imaxsize -= 8;
        int ipos = 0;
        byte[] adata = new byte[imaxsize];

        adata[ipos] = 0x01;
        ipos++;
        Array.Copy(inCard.bUniCardId, 0, adata, 1, 16);
        ipos += 16;
        ipos++;
        adata[ipos] = 0;
        Array.Resize(ref adata, ipos + 1);
        return adata;
      }
      #endregion
      #region LOGIN
      /// <summary>
      /// Returns the login payload built by the base from the user name and password.
      /// </summary>
      public byte[] doCMD_LOGIN(string inLoginUser, string inLoginPassword, ref int iError)
      {
        byte[] bRet = doLOGIN2009Base(inLoginUser, inLoginPassword, ref iError);
        return bRet;
      }
      #endregion
      #endregion
      #endregion
    }
    /// <summary>
    /// Element type of the arrays passed by reference to doREADTRANS2204 and doREADTRANS2204Dump;
    /// every member is a plain get/set property over a private field.
    /// </summary>
    public class clUniSwip
    {
      private string cardno;

      public string Cardno
      {
        get { return cardno; }
        set { cardno = value; }
      }
      private DateTime swipdate;

      public DateTime Swipdate
      {
        get { return swipdate; }
        set { swipdate = value; }
      }
      private string eventtype;

      public string Eventtype
      {
        get { return eventtype; }
        set { eventtype = value; }
      }
      private string nodeno;

      public string Nodeno
      {
        get { return nodeno; }
        set { nodeno = value; }
      }
      private string eventcode;

      public string Eventcode
      {
        get { return eventcode; }
        set { eventcode = value; }
      }
      private string inputmode;

      public string Inputmode
      {
        get { return inputmode; }
        set { inputmode = value; }
      }
      private string card7byte;

      public string Card7byte
      {
        get { return card7byte; }
        set { card7byte = value; }
      }
      private string cardevent;

      public string Cardevent
      {
        get { return cardevent; }
        set { cardevent = value; }
      }
      private string codeno;

      public string Codeno
      {
        get { return codeno; }
        set { codeno = value; }
      }
      private string shiftcode;

      public string Shiftcode
      {
        get { return shiftcode; }
        set { shiftcode = value; }
      }
      /// <summary>
      /// Prints card number, time as yyyy-MM-dd HH:mm:ss and event code, comma separated; a null
      /// Cardno or eventcode prints as empty text.
      /// </summary>
      public override string ToString()
      {
        return Cardno + "," + swipdate.ToString("yyyy-MM-dd HH:mm:ss") + "," + eventcode;
      }
      private string inout;

      public string Inout
      {
        get { return inout; }
        set { inout = value; }
      }
      private string eventnodeno;

      public string Eventnodeno
      {
        get { return eventnodeno; }
        set { eventnodeno = value; }
      }

    }

  }
