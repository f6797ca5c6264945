/*
 * Reads and writes one setting as the text of a child element of the XML root, loading the whole
 * file on every call and, on save, writing all of it back. The key goes to SelectSingleNode as
 * XPath, so a plain element name picks that direct child of the root. The overloads without a file
 * name use ConfigFile.
 */
using System.IO;
using System.Xml;

namespace CommLibrary
{
    /// <summary>
    /// Key/value settings kept as child elements of an XML file's root element, e.g.
    /// &lt;HAMS&gt;&lt;DataBaseType&gt;ACCESS&lt;/DataBaseType&gt;&lt;/HAMS&gt;. Without a file name the
    /// program's settings file HAMS.xml beside the program is used.
    /// </summary>
    public class XmlINI
    {
        /// <summary>
        /// Static and shared by all instances; assigning it redirects every GetKey and SaveKey call
        /// that takes no file name.
        /// </summary>
        public static string ConfigFile = clHAMSConnection.HamsPath + "HAMS.xml";

        public string GetKey(string key, string def)
        {
            return GetFileKey(ConfigFile, key, def);
        }

        public string GetKey(string file, string key, string def)
        {
            return GetFileKey(file, key, def);
        }

        public void SaveKey(string key, string value)
        {
            SaveFileKey(ConfigFile, key, value);
        }

        public string GetFileKey(string file, string key, string def)
        {
            // Reading never creates the file; a missing file, root or element all yield def.
            if (!File.Exists(file)) return def;
            XmlDocument doc = new XmlDocument();
            // No external resources are resolved while the file loads.
            doc.XmlResolver = null;
            doc.Load(file);
            XmlNode node = doc.DocumentElement == null ? null : doc.DocumentElement.SelectSingleNode(key);
            return node == null ? def : node.InnerText;
        }

        public void SaveFileKey(string file, string key, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            if (File.Exists(file))
                doc.Load(file);
            // A file that does not exist yet starts as an empty HAMS root.
            if (doc.DocumentElement == null)
                doc.AppendChild(doc.CreateElement("HAMS"));
            XmlNode node = doc.DocumentElement.SelectSingleNode(key);
            // A missing key is appended as a new child of the root; an existing key keeps its
            // place and only its text changes.
            if (node == null)
                node = doc.DocumentElement.AppendChild(doc.CreateElement(key));
            node.InnerText = value;
            doc.Save(file);
        }
    }
}
