/*
 * Builds a card parameter block from an XML data file and a control template. Each child element
 * of the XML root becomes a name=value pair, which replaces "$name$" in the template lines kept
 * after the "====" marker. Lines still holding a '$' are then dropped. Each remaining line goes to
 * every encoder whose "@tag@" it contains, and the encoders write into one 256-byte buffer.
 * MakeParameter runs these steps in a fixed order: load XML, load template, merge, encode, then
 * copy BytesLength bytes from BytesStart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace XProtocol
{
    class HP960CardData
    {
        private ClassBP bp = new ClassBP();
        private ClassMB mb = new ClassMB();
        private ClassHS hs = new ClassHS();
        private ClassSBZIP sbzip = new ClassSBZIP();
        private ClassSB sb = new ClassSB();
        private ClassCB cb = new ClassCB();

        private List<string> sbXml = new List<string>();

        public List<string> SbXml
        {
            get { return sbXml; }
            set { sbXml = value; }
        }
        /// <summary>
        /// Shared by the ref-address encoders, so an unaddressed line continues where the previous
        /// one of any of those kinds stopped. It is reset to 0 at the start of each MakeParameter
        /// call.
        /// </summary>
        int _Address = 0;
        //控制
        private List<string> sbCtrl = new List<string>();

        public List<string> SbCtrl
        {
            get { return sbCtrl; }
            set { sbCtrl = value; }
        }

        int bytesStart = 0;

        public int BytesStart
        {
            get { return bytesStart; }
            set { bytesStart = value; }
        }
        int bytesLength = 32;

        public int BytesLength
        {
            get { return bytesLength; }
            // The setter takes an end offset, not a length. With BytesStart 4, setting 36 stores
            // 32. Set BytesStart first, because changing it later does not adjust the stored
            // length.
            set { bytesLength = value - bytesStart; }
        }

        private void LoadCtrlFile()
        {
            LoadCtrlFile("");

        }
        private void LoadCtrlFile(String inDataPath)
        {
            string sStopPath = "";

            // An empty path falls back to a relative default, resolved against the current working
            // directory.
            if (inDataPath == "")
                sStopPath = ".\\ContrlFile\\DCF960.ctf";
            else
                sStopPath = inDataPath;

            StreamReader srReader = new StreamReader(
                new System.IO.FileStream(sStopPath, FileMode.Open, FileAccess.Read, FileShare.Read)
            );
            bool bUserReg = false;
            String sLine = null;
            while (srReader.Peek() != -1)
            {
                sLine = srReader.ReadLine();
                if (string.IsNullOrEmpty(sLine))
                    continue;
                // Template lines before the first "====" marker are skipped. A line under five
                // characters is never taken as the marker.
                if (sLine.Length >= 5 && sLine.Substring(1, 4) == "====")
                    bUserReg = true;
                if (bUserReg)
                    sbCtrl.Add(sLine);
            }
            srReader.Close();

            // This drops the marker line itself. If the file has no marker, the list is empty and
            // this throws.
            sbCtrl.RemoveAt(0);

        }

        private void LoadXmlDataFile(String inDataPath)
        {
            XmlReader objXmlReader = null;
            XmlTextReader objTextReader = new XmlTextReader(inDataPath);
            // With no resolver, external DTDs and entities in the data file are not fetched.
            objTextReader.XmlResolver = null;
            objXmlReader = objTextReader;
            XmlDocument docResult = new XmlDocument();
            docResult.XmlResolver = null;
            docResult.Load(objXmlReader);
            XmlNode nodeRoot = docResult.DocumentElement;

            //构造需要处理的数据
            for (int i = 0; i < nodeRoot.ChildNodes.Count; i++)
            {
                // Only the root's direct children are read, and each contributes its whole inner
                // text as the value.
                sbXml.Add(nodeRoot.ChildNodes[i].Name + "=" + nodeRoot.ChildNodes[i].InnerText);
            }
        }

        private void Merge()
        {
            // If either list is empty, nothing is replaced and the '$' lines are not removed
            // either.
            if (sbCtrl.Count == 0) return;
            if (SbXml.Count == 0) return;

            foreach (String sda in SbXml)
            {
                // Text after a second '=' in a value is lost, because only values[1] is used.
                string[] values = sda.Split('=');
                String data;
                for (int i = 0; i < sbCtrl.Count; i++)
                {
                    data = sbCtrl[i];
                    // Example "Door=5" turns "$Door$" into "5" in every template line.
                    sbCtrl[i] = data.Replace('$' + values[0] + '$', values[1]);
                }
            }
            String sdb;
            // Removing from the end keeps the indexes of lines not yet visited stable.
            for (int i = sbCtrl.Count - 1; i >= 0; i--)
            {
                sdb = sbCtrl[i].ToString();
                if (sdb.IndexOf('$') >= 0) sbCtrl.RemoveAt(i);
            }
        }

        private byte[] DoDataToByte()
        {
            byte[] systemParam = new byte[256];
            Array.Clear(systemParam, 0, systemParam.Length);
            foreach (string sctrl in sbCtrl)
            {
                // "> 0" does not match a tag at position 0. The checks are independent, so a line
                // carrying several tags goes through each matching encoder in this order.
                if (sctrl.IndexOf("@BP@") > 0)
                {
                    bp.MakeValue(systemParam,sctrl);
                }
                if (sctrl.IndexOf("@MB@") > 0)
                {
                    mb.MakeValue(systemParam, sctrl,ref this._Address);
                }
                if (sctrl.IndexOf("@HS@") > 0)
                {
                    hs.MakeValue(systemParam, sctrl);
                }
                if (sctrl.IndexOf("@SB@") > 0)
                {
                    sb.MakeValue(systemParam, sctrl, ref this._Address);
                }
                if (sctrl.IndexOf("@SBZIP@") > 0)
                {
                    sbzip.MakeValue(systemParam, sctrl, ref this._Address);
                }
                if (sctrl.IndexOf("@CB@") > 0)
                {
                    cb.MakeValue(systemParam, sctrl);
                }
            }
            return systemParam;
        }

        public byte[] MakeParameter(string inXmlPath, string inCtrlPath)
        {
            byte[] cardParam;
            // sbXml, sbCtrl and the running address are reset so each call starts from fresh data.
            sbXml.Clear(); sbCtrl.Clear(); _Address = 0;
            LoadXmlDataFile(inXmlPath);//加载XML数据文件
            LoadCtrlFile(inCtrlPath);//加载控制文件
            Merge();
            cardParam = new byte[bytesLength];
            byte[] bytes = DoDataToByte();
            // The range BytesStart + BytesLength must stay within the 256-byte buffer, or this
            // throws.
            Array.ConstrainedCopy(bytes, bytesStart, cardParam, 0, bytesLength);
            return cardParam;
        }
        public byte[] MakeParameter( string inDataPath)
        {
            byte[] cardParam;
            sbXml.Clear(); sbCtrl.Clear(); _Address = 0;
            LoadXmlDataFile(inDataPath);//加载XML数据文件
            LoadCtrlFile();//加载控制文件
            Merge();
            cardParam = new byte[bytesLength];
            byte[] bytes = DoDataToByte();
            Array.ConstrainedCopy(bytes, bytesStart, cardParam, 0, bytesLength);
            return cardParam;
        }


    }
}
