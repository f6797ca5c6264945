/*
 * Builds a table of 32-byte parameter rows from an XML data file and a tab-separated control file.
 * MakeParameter runs the steps in order: load XML child elements as name=value pairs, picking up
 * nodeid and timeout; load control lines after the marker; substitute each $name$ in them with its
 * value; drop lines still holding a $ or with an empty field 4; size the table by the largest row
 * number in field 7; write nodeid and timeout into bytes 0-3 of every row; then hand each line to
 * the row writer its tag names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace XProtocol
{
    class HPLReaderWT
    {
        int _nodeid = 0;
        int _timeout = 0;
        int _MaxRow = 0;
        /// <summary>
        /// Row-major table, one row per row number from 0 to _MaxRow; each row is 32 bytes, built
        /// fresh on each MakeParameter.
        /// </summary>
        byte[,] _LPDATA = null;

        /// <summary>
        /// Name=value strings from the XML file and the control lines they fill in; both are
        /// cleared at the start of each MakeParameter.
        /// </summary>
        List<string> sbXml = new List<string>();
        List<string> sbCtrl = new List<string>();

        public int Nodeid
        {
            get { return _nodeid; }
            set { _nodeid = value; }
        }
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        public int MaxRow
        {
            get { return _MaxRow; }
            set { _MaxRow = value; }
        }
        public byte[,] LPDATA
        {
            get { return _LPDATA; }
            set { _LPDATA = value; }
        }
        public List<string> SbXml
        {
            get { return sbXml; }
            set { sbXml = value; }
        }
        public List<string> SbCtrl
        {
            get { return sbCtrl; }
            set { sbCtrl = value; }
        }

        /// <summary>
        /// Keeps only lines from the first one whose characters 1-4 are "====" onward, then drops
        /// that marker line; a file with no marker leaves sbCtrl empty and RemoveAt(0) throws.
        /// A line shorter than five characters is never taken as the marker.
        /// </summary>
        private void LoadCtrlFile(string inDataPath)
        {
            // An empty path falls back to the default control file; a null path is passed on as
            // is.
            if (inDataPath == "") inDataPath = (".\\ContrlFile\\LReader.ctf");
            StreamReader sr = new StreamReader(new FileStream(inDataPath, FileMode.Open, FileAccess.Read, FileShare.Read));
            bool isHot = false;
            string sLine = null;
            while (sr.Peek() != -1)
            {
                sLine = sr.ReadLine();
                if (string.IsNullOrEmpty(sLine)) continue;
                if (sLine.Length >= 5 && sLine.Substring(1, 4) == "====") isHot = true;
                if (isHot) sbCtrl.Add(sLine);
            }
            sr.Close();
            sbCtrl.RemoveAt(0);
        }

        /// <summary>
        /// Same as the one-argument form, always reading the default control file.
        /// </summary>
        private void LoadCtrlFile()
        {
            string inDataPath = (".\\ContrlFile\\LReader.ctf");
            StreamReader sr = new StreamReader(new FileStream(inDataPath, FileMode.Open, FileAccess.Read, FileShare.Read));
            bool isHot = false;
            string sLine = null;
            while (sr.Peek() != -1)
            {
                sLine = sr.ReadLine();
                if (string.IsNullOrEmpty(sLine)) continue;
                if (sLine.Length >= 5 && sLine.Substring(1, 4) == "====") isHot = true;
                if (isHot) sbCtrl.Add(sLine);
            }
            sr.Close();
            sbCtrl.RemoveAt(0);
        }

        /// <summary>
        /// Only direct children of the root element are read; a nodeid or timeout child with blank
        /// text leaves the earlier value. Convert.ToInt16 throws on text that isn't a 16-bit
        /// number.
        /// </summary>
        private void LoadXmlDataFile(string inDataPath)
        {
            XmlReader xmlfile = null;
            xmlfile = new XmlTextReader(inDataPath) { DtdProcessing = DtdProcessing.Ignore };
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlfile);
            XmlNode node = doc.DocumentElement;
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                sbXml.Add(node.ChildNodes[i].Name + "=" + node.ChildNodes[i].InnerText);
                if (node.ChildNodes[i].Name.ToLower() == "nodeid" & node.ChildNodes[i].InnerText.Trim() != "")
                    _nodeid = Convert.ToInt16(node.ChildNodes[i].InnerText);
                if (node.ChildNodes[i].Name.ToLower() == "timeout" & node.ChildNodes[i].InnerText.Trim() != "")
                    _timeout = Convert.ToInt16(node.ChildNodes[i].InnerText);
            }
            xmlfile.Close();
            xmlfile = null;
            doc = null;
        }

        private void Merge()
        {
            // Without either input there is nothing to merge, and _MaxRow keeps its previous
            // value.
            if (sbCtrl.Count == 0) return;
            if (SbXml.Count == 0) return;
            string[] spLine;
            string sCtrl;
            foreach (string sXml in SbXml)
            {
                // Each XML pair replaces every $name$ placeholder in every control line: with pair
                // nodeid=5, "$nodeid$" becomes "5". A value containing '=' is cut at its first
                // '='.
                spLine = sXml.Split(new char[] { '=' });
                for (int idx = 0; idx < sbCtrl.Count; idx++)
                {
                    sCtrl = sbCtrl[idx];
                    sbCtrl[idx] = sCtrl.Replace((char)0x24 + spLine[0] + (char)0x24, spLine[1]);
                }
            }

            // Lines still holding a $ had a placeholder no XML element filled, so they are
            // dropped; walking backwards keeps RemoveAt from skipping entries.
            for (int idx = sbCtrl.Count - 1; idx >= 0; idx--)
            {
                sCtrl = sbCtrl[idx].ToString();
                if (sCtrl.IndexOf((char)0x24) >= 0) sbCtrl.RemoveAt(idx);
            }

            int iMaxrow = 0;
            _MaxRow = 0;
            // Lines with a blank field 4 are dropped; for the rest the largest field 7 becomes
            // _MaxRow, which sets the table height.
            for (int idx = sbCtrl.Count - 1; idx >= 0; idx--)
            {
                spLine = sbCtrl[idx].Split(new char[] { '\t' });
                if (spLine[4].Trim() == "") sbCtrl.RemoveAt(idx);
                else
                {
                    iMaxrow = Convert.ToInt16(spLine[7]);
                    if (iMaxrow > _MaxRow) _MaxRow = iMaxrow;
                }
            }


        }

        private void DoFactory(IClassLReaderWT iwt, string sCtrl)
        {
            iwt.MakeValue(_LPDATA, sCtrl);
        }

        /// <summary>
        /// A line goes to each writer whose tag it contains, so one line can feed several. IndexOf
        /// &gt; 0 means a tag at the very start of the line is not matched.
        /// </summary>
        private void DoDataToByte()
        {
            string sCtrl;
            
            foreach (string Record in sbCtrl)
            {
                sCtrl = Record;
                if (sCtrl.IndexOf("@VS@") > 0)
                {
                    DoFactory(new ClassLReaderWT_VS(), sCtrl);
                }
                if (sCtrl.IndexOf("@MB@") > 0)
                {
                    DoFactory(new ClassLReaderWT_MB(), sCtrl);
                }
                if (sCtrl.IndexOf("@PDB@") > 0)
                {
                    DoFactory(new ClassLReaderWT_PDB(), sCtrl);
                }
                if (sCtrl.IndexOf("@BP@") > 0)
                {
                    DoFactory(new ClassLReaderWT_BP(), sCtrl);
                }
            }
        }

        
        public void MakeParameter(string inXmlPath,string inCtrlPath)
        {
            sbXml.Clear();
            sbCtrl.Clear();
            LoadXmlDataFile(inXmlPath);
            LoadCtrlFile(inCtrlPath);
            Merge();
            // Height is _MaxRow + 1 so row numbers 0 through _MaxRow are valid indexes.
            _LPDATA = new byte[_MaxRow + 1, 32];
            for (int i = 0; i <= _MaxRow; i++)
            {
                // Every row starts with nodeid and timeout, each low byte first: nodeid 258 gives
                // 02 01.
                _LPDATA[i, 0] = (byte)(_nodeid & 0xFF);
                _LPDATA[i, 1] = (byte)(_nodeid >> 8);
                _LPDATA[i, 2] = (byte)(_timeout & 0xFF);
                _LPDATA[i, 3] = (byte)(_timeout >> 8);
            }   //header 
            DoDataToByte();            
        }

        /// <summary>
        /// Same steps as the two-path form, using the default control file.
        /// </summary>
        public void MakeParameter(string inDataPath)
        {
            sbXml.Clear();
            sbCtrl.Clear();
            LoadXmlDataFile(inDataPath);
            LoadCtrlFile();
            Merge();
            _LPDATA = new byte[_MaxRow + 1, 32];
            for (int i = 0; i <= _MaxRow; i++)
            {
                _LPDATA[i, 0] = (byte)(_nodeid & 0xFF);
                _LPDATA[i, 1] = (byte)(_nodeid >> 8);
                _LPDATA[i, 2] = (byte)(_timeout & 0xFF);
                _LPDATA[i, 3] = (byte)(_timeout >> 8);
            }   //header 
            DoDataToByte();
        }
    }
}
