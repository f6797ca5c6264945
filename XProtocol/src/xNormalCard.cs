/*
 * Holds one card's fields. Setting CardID or Password also rebuilds the byte forms in bCardID7 and
 * bPassWord, and any exception in those setters is swallowed, leaving the byte form unchanged.
 */
using System;
using System.Text;

namespace XProtocol
{
  public struct xNormalCard
  {
    private string _CardID;
    public string CardID
    {
      get { return _CardID; }

      set
      {
        _CardID = value;
        try
        {

          string pdid = "0000000000000000000000000000";
          byte[] hCardID = new byte[14];
          int len = ((_CardID.Length + 1) / 2) + 1;
          // IDs over 11 characters are read as hex: a prefix byte of length plus 128, then the ID
          // padded with '0' to 28 digits, keeping (L+1)/2+1 bytes. E.g. 12 digits give 8C and 6 ID
          // bytes, 7 in all; over 28 characters Substring throws.
          if (_CardID.Length > 11)
          {
            int length = _CardID.Length + 128;
            byte[] pSrc = new byte[14];
            pSrc = myHexStrToBytes(length.ToString("X2") + _CardID + pdid.Substring(0, 28 - _CardID.Length));

            Array.Copy(pSrc, 0, hCardID, 0, 14);
          }
          else
          {
            // Shorter IDs are kept as their ASCII bytes, one per character.
            byte[] pSrc = StringToByteArray(_CardID);
            hCardID = myHexStrToBytes(pdid);
            Array.Copy(pSrc, 0, hCardID, 0, (pSrc.Length > 14) ? 14 : pSrc.Length);
            len = _CardID.Length;
          }

          Array.Resize<byte>(ref bCardID7, len);
          Array.Copy(hCardID, 0, bCardID7, 0, ((len > 14) ? 14 : len));
        }
        catch { }
      }
    }

    private string _Password;
    public string Password
    {
      get { return _Password; }

      set

      {
        _Password = value; //设存取函数的参数的名字为value
        try
        {
          if (_Password.Length > 0)
          {
            // Hex digits are padded with 'F' to 20; e.g. "1234" gives 12 34 FF, (4+1)/2+1 = 3
            // bytes. An empty password leaves bPassWord unchanged.
            string pdid = "FFFFFFFFFFFFFFFFFFFF";
            byte[] hPass = new byte[10];
            int len = ((_Password.Length + 1) / 2) + 1;
            byte[] pSrc = new byte[10];
            pSrc = myHexStrToBytes(_Password + pdid.Substring(0, 20 - _Password.Length));

            Array.Copy(pSrc, 0, hPass, 0, 10);
            Array.Resize<byte>(ref bPassWord, len);
            Array.Copy(hPass, 0, bPassWord, 0, (len > 10) ? 10 : len);
          }
        }
        catch { }

      }
    }

    public byte status;
    public int timeIndex;
    public bool DeleteOnly;
    public string CardName;
    public byte[] F1;
    public byte[] F2;
    public byte[] F3;
    public string DLStatus;
    public string EmpID;
    public string DeviceID;
    public bool bUseF3;
    public bool b7Byte;
    public byte[] bCardID7;
    public byte[] bPassWord;

    /// <summary>
    /// Reads pairs of hex digits; an odd last digit is ignored and a pair that fails to parse stays
    /// 0.
    /// </summary>
    private byte[] myHexStrToBytes(string hexString)
    {
      byte[] b = new byte[hexString.Length / 2];
      for (int i = 0; i < b.Length; i++)
      {
        try
        {
          b[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);

        }
        catch { }
      }
      return b;
    }
    private byte[] StringToByteArray(string inString)
    {
      return Encoding.ASCII.GetBytes(inString);
    }
  }
}
