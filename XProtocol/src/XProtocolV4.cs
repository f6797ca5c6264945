/*
 * Turns a tab-separated control template into card bytes. Lines from a "====" marker on are loaded
 * into sbCtrl. Their $name$ placeholders are filled either from the XML file's root children
 * (Merge) or, per card, by position from each comma-separated text line (MergeText), and #Bn#
 * placeholders come from SystemParam (VarDataLength). DoDataToByte then hands each line to the
 * encoder named by its @TAG@ marker, with all encoders writing one 256-byte buffer. MakeParameter
 * returns a window of that buffer, while the text path appends StdCardLen bytes per card to a new
 * .bin file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;

namespace XProtocol
{
    public class HP2400CardData
    {
        public class AlarmEventArgs : EventArgs
        {
            private string _message;
            public string Message
            {
                get { return _message; }
                set { _message = value; }
            }
        }

public delegate void onUpdateDelegate(string s);
/// <summary>
/// Raised after each text line's record is written, with that raw line.
/// </summary>
public event onUpdateDelegate onUpdate = null;
public event EventHandler onUpdateEventHandler = null;
        /// <summary>
        /// Reused encoders; the ref overloads reload each one's address from _Address on every
        /// call.
        /// </summary>
        ClassDateByte databyte = new ClassDateByte();
        ClassBP bp = new ClassBP();
        ClassBPP bpp = new ClassBPP();
        ClassMB mb = new ClassMB();
        ClassHS hs = new ClassHS();
        ClassSBZIP sbzip = new ClassSBZIP();
        ClassSB sb = new ClassSB();
        ClassSBFix sbFix = new ClassSBFix();
        ClassCB cb = new ClassCB();
        ClassGcuCardNum gcucard = new ClassGcuCardNum();
        ClassGucMessage gcuMess = new ClassGucMessage();
        ClassGcuPassword gcuPassword = new ClassGcuPassword();
        //--------------------------------------------------------------
        int _StdCardLen = 0;
        /// <summary>
        /// Bytes written per card; 0 until MergeText computes it.
        /// </summary>
        public int StdCardLen
        {
            get { return _StdCardLen; }
        }
        //------------------------------------------------
        List<string> sbBinary = new List<string>();
        public List<string> SbBinary
        {
            get { return sbBinary; }
            set { sbBinary = value; }
        }


        /// <summary>
        /// Raw card lines, empty ones included.
        /// </summary>
        List<string> sbText = new List<string>();
        public List<string> SbText
        {
            get { return sbText; }
            set { sbText = value; }
        }
        
        //------------------------------------------------
        private int _Address = 0;
        private int _CardZip = 0;
        
        /// <summary>
        /// Untouched template copy restored into sbCtrl before each text line.
        /// </summary>
        List<string> sCtlTemp = new List<string>();
        List<string> sbXml = new List<string>();
        public List<string> SbXml
        {
            get { return sbXml; }
            set { sbXml = value; }
        }


        List<string> sbCtrl = new List<string>();
        public List<string> SbCtrl
        {
            get { return sbCtrl; }
            set { sbCtrl = value; }
        }
        //------------------------------------------------
        int bytesStart = 0;
        int bytesLength = 49;
        public int BytesStart
        {
            get { return bytesStart; }
            set { bytesStart = value; }
        }
        /// <summary>
        /// Stores value minus bytesStart, so set BytesStart first and pass an end offset; e.g. 4
        /// then 53 stores 49, returns bytes 4 to 52, and reads back as 49.
        /// </summary>
        public int BytesLength
        {
            get { return bytesLength; }
            set { bytesLength = value - bytesStart; }
        }
        private void LoadCtrlFile()
        {
            LoadCtrlFile("");
        }
        /// <summary>
        /// An empty path selects the default file under the current directory. Empty lines are
        /// skipped; the first line with "====" in characters 1 to 4 and all later lines are kept,
        /// then the marker line is dropped. Without a marker the list stays empty and RemoveAt
        /// throws.
        /// </summary>
        private void LoadCtrlFile(string inDataPath)
        {
            string sPath;
            if (inDataPath == String.Empty) sPath = ".\\ContrlFile\\DCF960.ctf"; else sPath = inDataPath;
            StreamReader sr = new StreamReader(new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.Read));
            bool GetData = false;
            
            string tem = null;
            sbCtrl.Clear();
            while (sr.Peek() != -1)
            {
                tem = sr.ReadLine();
                if (string.IsNullOrEmpty(tem))
                {
                    continue;
                }
                // A line shorter than five characters is never taken as the marker.
                if (tem.Length >= 5 && tem.Substring(1, 4) == "====")
                {
                    GetData = true;
                }
                if (true == GetData)
                {
                    sbCtrl.Add(tem);
                }
            }
            sr.Close();
            sbCtrl.RemoveAt(0);
        }
        /// <summary>
        /// Fills the list afresh with each child of the root as "name=inner text".
        /// </summary>
        private void LoadXmlDataFile(string inDataPath)
        {
            XmlReader reader = null;
            sbXml.Clear();

            reader = new XmlTextReader(inDataPath);

            XmlDocument document = new XmlDocument();
            document.Load(reader);

            XmlNode element = document.DocumentElement;

            // Only direct children of the root are read; InnerText joins nested text.
            for (int i = 0; i < element.ChildNodes.Count; i++)
                sbXml.Add(element.ChildNodes[i].Name + "=" + element.ChildNodes[i].InnerText);
            reader.Close();
        }
        /// <summary>
        /// Replaces each $name$ with its XML value, e.g. "Name=AB" turns "$Name$" into "AB", then
        /// drops lines still holding '$'. Text after a second '=' in an entry is not used. Nothing
        /// changes when either list is empty.
        /// </summary>
        private void Merge()
        {
            if (sbCtrl.Count == 0) return;
            if (SbXml.Count == 0) return;

            foreach (string I in SbXml)
            {
                string[] s = I.Split('=');
                for (int x = 0; x < sbCtrl.Count; x++)
                {
                    string str = sbCtrl[x];
                    sbCtrl[x] = str.Replace('$' + s[0] + '$', s[1]);
                }
            }

            for (int x = sbCtrl.Count - 1; x >= 0; x--)
            {
                string stmp = sbCtrl[x].ToString();
                if (stmp.IndexOf('$') >= 0)
                    sbCtrl.RemoveAt(x);
            }
        }

        /// <summary>
        /// Encodes the current template into a zeroed 256-byte buffer. _Address starts at 0 and
        /// carries over between lines, so a line without a hex offset is placed right after the
        /// previous field.
        /// </summary>
        private byte[] DoDataToByte()
        {
            _Address = 0;

            byte[] bytes = new byte[256];
            Array.Clear(bytes, 0, bytes.Length);

			foreach (string s in sbCtrl)
            {
                // IndexOf > 0 misses a tag at position 0. Tags are tested one by one, so a line
                // with two tags is encoded twice; "@SB@" is not found inside "@SBFIX@" or
                // "@SBZIP@", nor "@BP@" inside "@BPP@".
                if (s.IndexOf("@BP@") > 0)
                {
                    bp.MakeValue(bytes, s, ref _Address);
                }
                if (s.IndexOf("@BPP@") > 0)
                {
                    bpp.MakeValue(bytes, s, ref _Address);
                }
                if (s.IndexOf("@MB@") > 0)
                {
                    mb.MakeValue(bytes, s, ref _Address);
                }
                if (s.IndexOf("@HS@") > 0)
                {
                    // This call and the cb call pass no address, so they never move _Address.
                    hs.MakeValue(bytes, s);
                }
                if (s.IndexOf("@GCUCARD@") > 0)
                {
                    gcucard.MakeValue(bytes, s, ref _Address);
                }
                if (s.IndexOf("@GCUMESSAGE@") > 0)
                {
                    gcuMess.MakeValue(bytes, s, ref _Address);
                }
                if (s.IndexOf("@GCUPASSWORD@") > 0)
                {
                    gcuPassword.MakeValue(bytes, s, ref _Address);
                }
                if (s.IndexOf("@SBFIX@") > 0)
                {
                    sbFix.MakeValue(bytes, s, ref _Address);
                }
                if (s.IndexOf("@SB@") > 0)
                {
                    sb.MakeValue(bytes, s, ref _Address);
                }
                if (s.IndexOf("@SBZIP@") > 0)
                {
                    sbzip.MakeValue(bytes, s, ref _Address);
                }
                if (s.IndexOf("@DATEBYTE@") > 0)
                {
                    databyte.MakeValue(bytes, s, ref _Address);
                }
                if (s.IndexOf("@CB@") > 0)
                {
                    cb.MakeValue(bytes, s);
                }
            }
            return bytes;
        }

        /// <summary>
        /// Order matters: the template must be loaded before VarDataLength trims it and Merge fills
        /// it. bytesStart plus bytesLength must stay within 256 or ConstrainedCopy throws.
        /// </summary>
        public byte[] MakeParameter(string inXmlPath, string inCtrlPath, byte[] SystemParam)
        {
            this.LoadXmlDataFile(inXmlPath);
            this.LoadCtrlFile(inCtrlPath);

            this.VarDataLength(SystemParam);
            this.Merge();

            byte[] bData = new byte[bytesLength];
            System.Array.ConstrainedCopy(DoDataToByte(), bytesStart, bData, 0, bytesLength);

            return bData;
        }

        public void MakeParameterText(string inTextPath, string inCtrlPath, byte[] SystemParam, ref string outBinFileName)
        {
            //讀取明卡檔
            this.LoadTextDataFile(inTextPath);
            //讀取控制碼檔
            this.LoadCtrlFile(inCtrlPath);

            //暫存控制碼檔
            this.sCtlTemp.Clear();
            this.sCtlTemp.AddRange(this.sbCtrl);

            // MergeText replaces this with the path of the new .bin file.
            outBinFileName = inTextPath;
            this.MergeText(SystemParam, ref outBinFileName);
        }

        private void MergeText(byte[] SystemParam, ref string outBinFileName)
        {
            // The length is 1 plus the low six bits of SystemParam[2], plus [3], [4], four times
            // [5], [6], [7] and [8]; e.g. 0x45, 4, 2, 1, 0, 0, 8 give 1+5+4+2+4+0+0+8 = 24.
            _StdCardLen = 0;
            _StdCardLen++;
            _StdCardLen += (SystemParam[2] & 0x3F);
            _StdCardLen += SystemParam[3];
            _StdCardLen += SystemParam[4];
            _StdCardLen += SystemParam[5] * 4;
            _StdCardLen += SystemParam[6];
            _StdCardLen += SystemParam[7];
            _StdCardLen += SystemParam[8];

            string[] sTemp = null;
            string s = null;
            string sTextLine = null;
            string sTemp2 = null;

            byte[] bytes = new byte[255];

            sbBinary.Clear();

            //打開一個binary
            string binFile = AppDomain.CurrentDomain.BaseDirectory.ToString();
            binFile += "\\Logs\\Binary\\";
            if (!System.IO.Directory.Exists(binFile))
            {
                System.IO.Directory.CreateDirectory(binFile);
            }
            // Named to the second; CreateNew throws IOException if the file exists, as on two runs
            // in one second.
            binFile += DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".bin";
            outBinFileName = binFile; //Output the path of binFile
            System.IO.FileStream fs = new System.IO.FileStream(binFile, System.IO.FileMode.CreateNew);
            System.IO.BinaryWriter bin = new System.IO.BinaryWriter(fs);

            for (int TextLine = 0; TextLine < this.sbText.Count; TextLine++)
            {
                sbCtrl.Clear();
                this.sbCtrl.AddRange(this.sCtlTemp);
                sTextLine = this.sbText[TextLine];

                sTemp = sTextLine.Split(',');

                for (int x = 0; x < sTemp.Length; x++)
                {
                    // Column x replaces everything from the first to the last '$' of template line
                    // x; e.g. "a\t$Id$\tb" with "12" gives "a\t12\tb". Each such line must contain
                    // '$', and a text line with more columns than template lines throws.
                    s = sbCtrl[x];
                    s = s.Substring(0, s.IndexOf('$')) + sTemp[x] + s.Substring(s.LastIndexOf('$') + 1);
                    sbCtrl[x] = s;
                }

                // Trimming runs on each restored copy, after the columns are placed by position.
                this.VarDataLength(SystemParam);

                for (int x = sbCtrl.Count - 1; x >= 0; x--)
                {
                    sTemp2 = sbCtrl[x].ToString();
                    if (sTemp2.IndexOf('$') >= 0)
                        sbCtrl.RemoveAt(x);
                }

                bytes = DoDataToByte();
                // Only the first _StdCardLen bytes of the 256-byte buffer are written.
                bin.Write(bytes, 0, _StdCardLen);

                if (this.onUpdate != null)
                {
                    this.onUpdate(sTextLine);
                }
            }
            bin.Close();
            fs.Close();
        }

        private void LoadTextDataFile(string inTextPath)
        {
            StreamReader sr = new StreamReader(inTextPath, Encoding.Default);

            sbText.Clear();
            while (!sr.EndOfStream)
            {
                sbText.Add(sr.ReadLine());
            }
            sr.Close();
        }

        /// <summary>
        /// Removes the last 16 - SystemParam[8] template lines, e.g. 10 removes 6; above 16 the
        /// count is negative and RemoveRange throws. For indexes 2 to 8, a nonzero value replaces
        /// "#Bn#" with its decimal text, e.g. [3] = 4 turns "#B3#" into "4"; lines still holding
        /// "#B", those of zero values, are dropped.
        /// </summary>
        private void VarDataLength(byte[] SystemParam)
        {
            int itemp = 16 - SystemParam[8];
            sbCtrl.RemoveRange(sbCtrl.Count - itemp, itemp);

            string s;

            for (int b = 2; b < 9; b++)
            {
                if (SystemParam[b] > 0)
                {
                    for (int x = 0; x < sbCtrl.Count; x++)
                    {
                        s = sbCtrl[x];
                        sbCtrl[x] = s.Replace("#B" + b.ToString() + '#', SystemParam[b].ToString());
                    }
                }
            }

            for (int x = sbCtrl.Count - 1; x >= 0; x--)
            {
                s = sbCtrl[x].ToString();
                if (s.IndexOf("#B") >= 0)
                    sbCtrl.RemoveAt(x);
            }
        }

        /// <summary>
        /// Uses the default control file and skips VarDataLength, so #Bn# placeholders are not
        /// resolved or removed.
        /// </summary>
        public byte[] MakeParameter(string inDataPath)
        {
            this.LoadXmlDataFile(inDataPath);

            this.LoadCtrlFile();
            this.Merge();

            byte[] bytes = DoDataToByte();
            byte[] bData = new byte[bytesLength];
            System.Array.ConstrainedCopy(bytes, bytesStart, bData, 0, bytesLength);

            return bData;
        }

        /// <summary>
        /// Two uppercase hex digits and a space per byte; e.g. {0x0A, 0xFF} gives "0A FF ".
        /// </summary>
        public string Bytes2HexStr(byte[] bData)
        {
            string SS = string.Empty;
            for (int i = 0; i < bData.Length; i++)
                SS = SS + bData[i].ToString("X2") + ' ';
            return SS;
        }
    }

    /// <summary>
    /// Like ClassBPP, but the value shifted by column 2 is column 3 read as hex, e.g. "4" and "1"
    /// add 0x10. One byte is consumed whatever column 0 says.
    /// </summary>
    class ClassBP
    {
        int _iAddress = 0;

        public void MakeValue(byte[] ba, string sCtrl, ref int iAddress)
        {
            _iAddress = iAddress;
            this.MakeValue(ba, sCtrl);
            iAddress = _iAddress;
        }
        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] s = sCtrl.Split('\t');

            byte bLength, bStart;
            byte bSite;
            byte bFlag;
            byte bSiteNum;

            bLength = Convert.ToByte(s[0]);
            bStart = 0;
            try
            {
                bStart = Convert.ToByte(s[1], 16);
                _iAddress = bStart;
            }
            catch
            {
                bStart = Convert.ToByte(_iAddress);
            }

            bSite = Convert.ToByte(s[2]);
            bFlag = Convert.ToByte(s[3], 16);
            bSiteNum = Convert.ToByte(s[4]);
            bFlag <<= bSite;
            ba[bStart] = (byte)(ba[bStart] + bFlag);
            _iAddress++;
        }
    }
}
