/*
 * Builds a reader parameter block from an XML data file and a control template. XML name=value
 * pairs fill "$name$" placeholders in the template lines after the "====" marker. Lines still
 * holding '$' are dropped, and each remaining line is encoded by every encoder whose "@tag@" it
 * contains into a 256-byte buffer. MakeParameter returns BytesLength bytes from BytesStart, by
 * default the 84 bytes at offsets 20-103.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace XProtocol
{
    class HPReader960
    {
        ClassBP bp = new ClassBP();
        ClassMB mb = new ClassMB();
        ClassHS hs = new ClassHS();
        ClassSB sb = new ClassSB();
        ClassCB cb = new ClassCB();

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

        int bytesStart = 20;

        public int BytesStart
        {
            get { return bytesStart; }
            set { bytesStart = value; }
        }
        int bytesLength = 84;

        public int BytesLength
        {
            get { return bytesLength; }
            // The setter takes an end offset: with BytesStart 20, setting 104 stores 84.
            set { bytesLength = value - bytesStart; }
        }

        private void LoadCtrlFile(string inDataPath)
        {

            StreamReader srReader = new StreamReader(
                new System.IO.FileStream(inDataPath, FileMode.Open, FileAccess.Read, FileShare.Read)
            );
            bool bUserReg = false;
            String sLine = null;
            while (srReader.Peek() != -1)
            {
                sLine = srReader.ReadLine();
                if (string.IsNullOrEmpty(sLine))
                    continue;
                // Only lines from the first one with "====" at positions 1-4 onward are kept. A
                // line shorter than five characters is never taken as the marker.
                if (sLine.Length >= 5 && sLine.Substring(1, 4) == "====")
                    bUserReg = true;
                if (bUserReg)
                    sbCtrl.Add(sLine);
            }
            srReader.Close();

            // This removes the marker line itself, and throws when no marker was found.
            sbCtrl.RemoveAt(0);

        }
        private void LoadCtrlFile()
        {
            LoadCtrlFile("");

        }

        private void LoadXmlDataFile(string inDataPath)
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
                sbXml.Add(nodeRoot.ChildNodes[i].Name + "=" + nodeRoot.ChildNodes[i].InnerText);
            }
        }

        private void Merge()
        {
            if (sbCtrl.Count == 0) return;
            // If either list is empty, nothing is merged and the '$' lines stay in.
            if (SbXml.Count == 0) return;

            foreach (string sda in SbXml)
            {
                string[] values = sda.Split('=');
                string data;
                for (int i = 0; i < sbCtrl.Count; i++)
                {
                    data = sbCtrl[i];
                    // Only the text between the first and second '=' of a pair replaces its
                    // "$name$".
                    sbCtrl[i] = data.Replace('$' + values[0] + '$', values[1]);
                }
            }
            string sdb;
            // Going backwards keeps the indexes of unvisited lines valid after each RemoveAt.
            for (int i = sbCtrl.Count - 1; i >= 0; i--)
            {
                sdb = sbCtrl[i].ToString();
                if (sdb.IndexOf('$') >= 0) sbCtrl.RemoveAt(i);
            }
        }

        private byte[] DoDataToByte()
        {
            byte[] bytes;
            bytes = new byte[256];
            Array.Clear(bytes, 0, bytes.Length);
            foreach (string sctrl in sbCtrl)
            {
                if (sctrl.IndexOf("@BP@") > 0)
                {
                    bp.MakeValue(bytes, sctrl);
                }
                if (sctrl.IndexOf("@MB@") > 0)
                {
                    // There is no shared ref address here. mb keeps its own running address across
                    // lines and across MakeParameter calls, because this reader only clears sbXml
                    // and sbCtrl.
                    mb.MakeValue(bytes, sctrl);
                }
                if (sctrl.IndexOf("@HS@") > 0)
                {
                    hs.MakeValue(bytes, sctrl);
                }
                if (sctrl.IndexOf("@SB@") > 0)
                {
                    sb.MakeValue(bytes, sctrl);
                }
                if (sctrl.IndexOf("@CB@") > 0)
                {
                    cb.MakeValue(bytes, sctrl);
                }
            }
            return bytes;
        }

        public byte[] MakeParameter(string inXmlPath, string inCtrlPath)
        {
            sbXml.Clear();
            sbCtrl.Clear();
            LoadXmlDataFile(inXmlPath);//加载XML数据文件
            LoadCtrlFile(inCtrlPath);//加载控制文件
            Merge();
            byte[] binaryData = new byte[bytesLength];
            byte[] bytes = DoDataToByte();
            // BytesStart + BytesLength must not pass 256, or this copy throws.
            Array.ConstrainedCopy(bytes, bytesStart, binaryData, 0, bytesLength);
            return binaryData;
        }

    }
}
