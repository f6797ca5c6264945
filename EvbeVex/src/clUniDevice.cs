  /*
   * Adapts the shared clUniBase command handlers to one device family by supplying its field lists
   * and reshaping one reply. Each doGET_ method passes the reply bytes, and where needed a
   * {code:label} field list, to the matching base method and returns its flag, passing iError
   * through by reference. Each doSET_ method returns or fills the payload the base builds. Only
   * the info reply is reworked here: after the base fills dicSYS01, doGET_INFO2001 rewrites raw
   * entries into readable text. Date and time are packed here into seven BCD bytes for sending and
   * unpacked from a reply.
   */
  using CommLibrary;
  using SDKLibrary;
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.IO.Ports;
  using System.Net.NetworkInformation;
  using System.Net.Sockets;
  using System.Text;
  using System.Windows.Forms;
  namespace EvbeVex
  {
    public class clUniDevice : clUniBase
    {
      #region 指令
      #region 訊息指令
      /// <summary>
      /// Field list passed to doGET_INFO2001Base, written as {code:label} entries separated by
      /// semicolons.
      /// </summary>
      public string sCMD20_01 = @"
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
      /// Lets the base parse the reply into dicSYS01, then converts selected entries in place; an
      /// entry missing from the dictionary is left as it is. The base result is kept unless a
      /// conversion throws, in which case false is returned and entries converted before the
      /// failure stay converted.
      /// </summary>
      public bool doGET_INFO2001(byte[] inData, ref int iError)
      {
        bool bRet = doGET_INFO2001Base(inData, sCMD20_01, ref iError);
        try
        {
          byte[] sTemp = new byte[0];
          String sItem = "";
          String sField = "";
          sField = "0002";
          if (dicSYS01.TryGetValue(sField, out sItem))
          {
            // The model entry becomes the ASCII text of its bytes.
            sTemp = CommMsg.HexStrToBytes(dicSYS01[sField]);
            dicSYS01[sField] = System.Text.Encoding.ASCII.GetString(sTemp);
          }
          sField = "0003";
          {
            if (dicSYS01.TryGetValue(sField, out sItem))
            {
              // Version is the first byte in unpadded hex, a dot, then the second byte in
              // two-digit hex, so bytes 0x01, 0x05 give "1.05" and 0x12, 0x03 give "12.03".
              sTemp = CommMsg.HexStrToBytes(dicSYS01[sField]);
              dicSYS01[sField] = sTemp[0].ToString("X") + "." + sTemp[1].ToString("X2");
            }
          }
          sField = "0004";
          {
            if (dicSYS01.TryGetValue(sField, out sItem))
            {
              // Capacity is three bytes, lowest first: 0x10, 0x27, 0x00 gives 16 + 39*256 = 10000.
              // Fewer than three bytes throws and the method returns false.
              sTemp = CommMsg.HexStrToBytes(dicSYS01[sField]);
              dicSYS01[sField] = (sTemp[0] + (sTemp[1]) * 256 + (sTemp[2]) * 256 * 256).ToString();
            }
          }
          sField = "0005";
          {
            if (dicSYS01.TryGetValue(sField, out sItem))
            {
              sTemp = CommMsg.HexStrToBytes(dicSYS01[sField]);
              dicSYS01[sField] = (sTemp[0] + (sTemp[1]) * 256 + (sTemp[2]) * 256 * 256).ToString();
            }
          }
          sField = "0012";
          {
            if (dicSYS01.TryGetValue(sField, out sItem))
            {
              // Two bytes, lowest first: 0xE8, 0x03 gives 232 + 3*256 = 1000.
              sTemp = CommMsg.HexStrToBytes(dicSYS01[sField]);
              dicSYS01[sField] = (sTemp[0] + (sTemp[1]) * 256).ToString();
            }
          }
          sField = "0013";
          {
            if (dicSYS01.TryGetValue(sField, out sItem))
            {
              sTemp = CommMsg.HexStrToBytes(dicSYS01[sField]);
              dicSYS01[sField] = (sTemp[0] + (sTemp[1]) * 256).ToString();
            }
          }
          sField = "0020";
          {
            if (dicSYS01.TryGetValue(sField, out sItem))
            {
              // The entry is read as YYMMDD text and becomes 20YY/MM/DD; text shorter than six
              // characters throws.
              dicSYS01[sField] = "20" + dicSYS01[sField].Substring(0, 2) + "/" + dicSYS01[sField].Substring(2, 2) + "/" + dicSYS01[sField].Substring(4, 2);
            }
          }
          sField = "0021";
          {
            if (dicSYS01.TryGetValue(sField, out sItem))
            {
              sTemp = CommMsg.HexStrToBytes(dicSYS01[sField]);
              dicSYS01[sField] = sTemp[0].ToString();
            }
          }
          {
            // Single-byte fields become the decimal text of their first byte. 000C, 0010, 0019 and
            // 001D must pass through here before the bit splitting below, which parses them with
            // Convert.ToInt16 and expects decimal text.
            string[] sFieldList = { "0006", "0007", "0008", "0009", "000A", "000B", "000C", "0010", "0015", "0016", "0017", "0018",
                                    "0019", "001A", "001B", "001C", "001D", "001E" };
            foreach (string sF in sFieldList)
            {
              if (dicSYS01.TryGetValue(sF, out sItem))
              {
                sTemp = CommMsg.HexStrToBytes(dicSYS01[sF]);
                dicSYS01[sF] = sTemp[0].ToString();
              }
            }
          }
          sField = "000C";
          {
            if (dicSYS01.TryGetValue(sField, out sItem))
            {
              // Each flag entry is replaced by one key per bit, named by appending the bit index:
              // a value of 3 yields 000C0 = 1 and 000C1 = 1 and removes 000C. If such a key
              // already exists, Add throws and the method returns false.
              Int16 i2 = (Int16)(Convert.ToInt16(sItem) & 0x01);
              Int16 i3 = (Int16)((Convert.ToInt16(sItem) & 0x02) >> 1);
              dicSYS01.Add(sField + "0", i2.ToString());
              dicSYS01.Add(sField + "1", i3.ToString());
              dicSYS01.Remove(sField);
            }
          }
          sField = "0010";
          {
            if (dicSYS01.TryGetValue(sField, out sItem))
            {
              Int16 i2 = (Int16)(Convert.ToInt16(sItem) & 0x01);
              Int16 i3 = (Int16)((Convert.ToInt16(sItem) & 0x02) >> 1);
              dicSYS01.Add(sField + "0", i2.ToString());
              dicSYS01.Add(sField + "1", i3.ToString());
              dicSYS01.Remove(sField);
            }
          }
          sField = "0019";
          {
            if (dicSYS01.TryGetValue(sField, out sItem))
            {
              Int16 i2 = (Int16)(Convert.ToInt16(sItem) & 0x01);
              Int16 i3 = (Int16)((Convert.ToInt16(sItem) & 0x02) >> 1);
              dicSYS01.Add(sField + "0", i2.ToString());
              dicSYS01.Add(sField + "1", i3.ToString());
              dicSYS01.Remove(sField);
            }
          }
          sField = "001D";
          {
            if (dicSYS01.TryGetValue(sField, out sItem))
            {
              Int16 i2 = (Int16)(Convert.ToInt16(sItem) & 0x01);
              Int16 i3 = (Int16)((Convert.ToInt16(sItem) & 0x02) >> 1);
              // The reader interface keeps three bits, giving 001D0, 001D1 and 001D2.
              Int16 i4 = (Int16)((Convert.ToInt16(sItem) & 0x04) >> 2);
              dicSYS01.Add(sField + "0", i2.ToString());
              dicSYS01.Add(sField + "1", i3.ToString());
              dicSYS01.Add(sField + "2", i4.ToString());
              dicSYS01.Remove(sField);
            }
          }
        }
        catch
        {
          bRet = false;
        }
        return bRet;
      }
      public byte[] doCMD_SET_DATETIME_2002(DateTime inDT)
      {
        //byte[] = {0x20,0x02,Y(BCD),M,D,W(1~7),H,MM,SS}
        byte[] data = new byte[7];
        // Sunday, which DayOfWeek reports as 0, is sent as 07, and the other days as 01 to 06. The
        // 14 decimal digits then go to HexStrToBytes, so each pair becomes one byte whose hex
        // digits match the decimal ones, as with hour 13 sent as 0x13.
        string sTime = inDT.ToString("yyMMdd") + (inDT.DayOfWeek == 0 ? "07" : ((int)inDT.DayOfWeek).ToString("00")) + inDT.ToString("HHmmss");
        return CommMsg.HexStrToBytes(sTime);
      }
      /// <summary>
      /// Expects a status byte followed by the seven BCD bytes of the set command. A nonzero
      /// status, or bytes that do not form a valid date, return false and leave outDateTime
      /// unchanged.
      /// </summary>
      public bool doGET_DATETIME2003(byte[] inData, ref DateTime outDateTime, ref int iError)
      {
        bool bRet = true;
        try
        {
          if (inData[0] == 0)
          {
            // Each BCD byte is printed as two hex digits, so 0x24 reads as 24. The century comes
            // from the local clock, inData[4] (the weekday) is skipped, and the text is parsed
            // with the current culture.
            outDateTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy").Substring(0, 2) + inData[1].ToString("X2") + "-" + inData[2].ToString("X2") + "-" + inData[3].ToString("X2") + " " + inData[5].ToString("X2") + ":" + inData[6].ToString("X2") + ":" + inData[7].ToString("X2"));
          }
          else
          {
            throw new Exception();
          }
        }
        catch
        {
          bRet = false;
        }

        return bRet;
      }
      #endregion 
      #region 設定
      #region 環境設定
      /// <summary>
      /// Field list for the UI settings; doGET_UIFORMAT2007 and doSET_UIFORMAT2005 both hand this
      /// same list to the base.
      /// </summary>
      private string suniDeviceCMD20_07 = @"{0001:門號};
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
        bool bRet = doGET_UIFORMAT2007Base(inData, suniDeviceCMD20_07, ref iError);
        return bRet;
      }
      public bool doSET_UIFORMAT2005(ref byte[] inData)
      {
        bool bRet = doSET_UIFORMAT2006Base(ref inData, suniDeviceCMD20_07);
        return bRet;
      }
      #endregion
      #region 狀態設定 門禁輸入檢查
      public bool doGET_DOORIO2104(byte[] inData, ref int iError)
      {
        return doGET_DOORIO2104Base(inData, ref iError);
      }
      #endregion
      #region 門禁設定 樓層程控
      public byte[] doSET_FLOOCTRL2600()
      {
        return doSET_FLOOCTRL2600Base();
      }
      public bool doGET_FLOOCTRL2601(byte[] inData, ref int iError)
      {
        return doGET_FLOOCTRL2601Base(inData, ref iError);
      }
      #endregion
      #region 門禁設定 樓層參數設定
      public byte[] doSET_FLRPARAM2602()
      {
        return doSET_FLRPARAM2602Base();
      }
      public bool doGET_FLRPARAM2603(byte[] inData, ref int iError)
      {
        return doGET_FLRPARAM2603Base(inData, ref iError);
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
      /// Its entries carry a second number after a hyphen, such as 0010-16, unlike the plain codes
      /// of sCMD21_0607. This is the list given to both MCODE base methods in this class.
      /// </summary>
      private string sCMD21_07 = @"{0003-2:持續開門功能星期表索引};
{0005-1:持續開門首卡開門};
{0006-1:儲存非法卡};
{0007-1:假日不常開};
{0008-2:按鍵鎖定功能星期表索引};
{000C-2:內讀頭不管制星期表索引};
{000E-2:內讀頭密碼檢查星期表索引};
{0010-16:管理碼內容};
{0020-16:解除碼內容};
{0030-16:脅迫碼內容};
{0040-1:脅迫是否啟動ALARM繼電器};
{0041-1:強制關門是否接受脅迫碼};
{0042-1:是否有啟動AntiPassBack};
{0043-1:刷卡判斷模式};
{0044-2:主讀頭密碼檢查時段};
{0046-1:重複刷卡檢查時間};
{0047-1:副讀卡機介面};
";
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
      public bool doGET_MCODE2107(byte[] inData,int inLen, ref int iError)
      {
        int idoorno = inData[1];
        bool bRet = doGET_MCODE2107Base(inData,inLen, sCMD21_07, ref iError);
        return bRet;
      }

      public bool doSET_MCODE2106(ref byte[] inData)
      {
        bool bRet = doSET_MCODE2106Base(ref inData, sCMD21_07);
        return bRet;
      }
      #endregion
      #region 刷卡紀錄詳細
      /// <summary>
      /// The base reads the two totals from the reply into outCardRecord and outSwipRecords.
      /// </summary>
      public bool doGET_TOTAL2200(byte[] inData,ref int outCardRecord,ref int outSwipRecords, ref int iError)
      {
        bool bRet = doGET_TOTAL2200Base(inData,ref outCardRecord,ref outSwipRecords, ref iError);
        return bRet;
      }
      #endregion
      #endregion
      #endregion
    }
  }
