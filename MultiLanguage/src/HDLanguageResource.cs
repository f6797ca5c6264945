/*
 * Localises a WinForms user interface from per-language XML resource files kept in a Language
 * folder beside the executable, with shared settings in Language\LanguageSet.xml. Texts are looked
 * up by app name, form class and control ID, or by string ID. Lookups use XmlHashtable first or
 * the .hdres file, which is parsed on every call unless doLoadLangXml has cached it in _xmllang.
 * TranslateControls walks a control tree and replaces texts; SaveTranslateInfo walks the same tree
 * by the same type rules and writes the current texts back through SetResource, which loads and
 * saves the file once per entry. All state is static and shared: the language and app name set
 * through the properties decide which file and which APP element every later read and write uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using CommLibrary;
namespace MultiLanguage
{
    /// <summary>
    /// Provides support for localising application
    /// </summary>
    public static class HDLanguageResource
    {
        /// <summary>
        /// Explicit resource path, filled by the AppName and Language setters; while empty,
        /// ResourceFile derives the path from Language.
        /// </summary>
        private static string _resourceFile = string.Empty;
        /// <summary>
        /// While empty, PubResourceFile builds the CommonLanguage.xml path in the current language
        /// folder.
        /// </summary>
        private static string _pubresourceFile = string.Empty;
        /// <summary>
        /// Name of the APP element that GetResource and SetResource read and write. It starts
        /// non-empty, so the AppName getter's entry-assembly fallback applies only after the field
        /// is set to an empty string.
        /// </summary>
        private static string _appName = "HDLanguage";
        /// <summary>
        /// Empty means the Language getter resolves the language through GetCurrentLanguage on
        /// every read.
        /// </summary>
        private static string _language = string.Empty;
        /// <summary>
        /// Written into VersionInfo/Version when SetResource creates a new resource file.
        /// </summary>
        private static readonly string HUNRESVERSION = "1.0";
        /// <summary>
        /// Not a cache: the AutoSaveResource getter overwrites it from LanguageSet.xml on each
        /// read.
        /// </summary>
        private static bool _bAutoSaveResource = false;
        /// <summary>
        /// File name of every language's resource file; GetInstalledLanguage also uses it to decide
        /// which language folders count as installed.
        /// </summary>
        public const string _languageFile = "HDLanguage.hdres";
        /// <summary>
        /// Display mode for GetControlText, compared upper-case: "NAME" prefixes each text with the
        /// control ID in brackets, while "VALUE" and anything else show only the translated text.
        /// </summary>
        private static string _ShowNameOrValue = string.Empty;
        /// <summary>
        /// Any non-empty value makes GetControlText try XmlHashtable before the resource file. The
        /// text itself is never compared, so even "0" or "FALSE" turns the hashtable path on.
        /// </summary>
        private static string _useHashtable = "hashtable";
        private static Hashtable _xmlHashtable;
        /// <summary>
        /// Control ID to translated text map read by both GetControlText overloads; ReadResource
        /// builds a table of this shape. It must be assigned before GetControlText runs with the
        /// hashtable path on, or indexing it throws.
        /// </summary>
        public static Hashtable XmlHashtable
        {
            get { return HDLanguageResource._xmlHashtable; }
            set { HDLanguageResource._xmlHashtable = value; }
        }
        /// <summary>
        /// Automatically generate resource
        /// </summary>
        public static bool AutoSaveResource
        {
            get
            {
                // The getter re-reads LanguageSet.xml on each access, so a missing file or element
                // reads as false.
                HDLanguageResource._bAutoSaveResource = HDLanguageResource.GetAutoSave();
                return HDLanguageResource._bAutoSaveResource;
            }
            set
            {
                HDLanguageResource._bAutoSaveResource = value;
                // SetAutoSave swallows write errors. Because the getter re-reads the file, a
                // failed write shows up as the old value on the next read.
                HDLanguageResource.SetAutoSave(value);
            }
        }
        public static string AppName
        {
            get { return HDLanguageResource._appName == string.Empty ? Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().CodeBase) : HDLanguageResource._appName; }
            // The rebuilt path does not contain the app name: apps in one base directory share one
            // file per language and are kept apart by APP elements inside it.
            set { HDLanguageResource._appName = value; HDLanguageResource._resourceFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"\Language\" + HDLanguageResource.Language + @"\" + _languageFile; }
        }
        public static string Language
        {
            get { return HDLanguageResource._language == string.Empty ? HDLanguageResource.GetCurrentLanguage() : HDLanguageResource._language; }
            // Setting a language pins the resource path, e.g. "de-DE" gives
            // <base>\Language\de-DE\HDLanguage.hdres, so later changes in GetCurrentLanguage no
            // longer move it.
            set { HDLanguageResource._language = value; HDLanguageResource._resourceFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"\Language\" + HDLanguageResource._language + @"\" + _languageFile; }
        }

        public static string ResourceFile
        {
            // With no stored path, the file follows Language and therefore GetCurrentLanguage,
            // which defaults to "EN".
            get { return HDLanguageResource._resourceFile == string.Empty ? (AppDomain.CurrentDomain.BaseDirectory.ToString() + @"\Language\" + HDLanguageResource.Language + @"\" + _languageFile) : HDLanguageResource._resourceFile; }
        }
        public static string PubResourceFile
        {
            get { return HDLanguageResource._pubresourceFile == string.Empty ? (AppDomain.CurrentDomain.BaseDirectory.ToString() + @"\Language\" + HDLanguageResource.Language + @"\CommonLanguage.xml") : HDLanguageResource._pubresourceFile; }

        }
        /// <summary>
        /// Parsed copy of the resource file, filled by doLoadLangXml. When it is non-null,
        /// GetResource and ReadResource read from it instead of disk. SetResource writes only to
        /// disk, so this copy does not show those writes.
        /// </summary>
        public static XmlDocument _xmllang = null;
        /// <summary>
        /// An empty pLanguage falls back to "EN", the folder CommMsg picks too.
        /// </summary>
        public static string GetCurrentLanguage()
        {
            if (clHamsInfo.pLanguage.Length > 0)
            {
                return clHamsInfo.pLanguage;
            }

            return "EN";
        }
        /// <summary>
        /// Stores the name as ActiveLanguage in LanguageSet.xml, creating the file with a
        /// HUN-LANGUAGESET root, or creating the element, when missing. Returns 0 on success and 9
        /// when anything throws. That includes a missing Language folder, where Save fails, and an
        /// existing file with another root, where xmlRootElement is null and AppendChild throws.
        /// </summary>
        public static int SetCurrentLanguage(string strLanguageName)
        {
            string strFile = string.Format(@"{0}\Language\LanguageSet.xml", AppDomain.CurrentDomain.BaseDirectory.ToString());

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, loading fetches no external DTDs or entities; every
                // XmlDocument in this class is set up the same way.
                xmlDoc.XmlResolver = null;
                XmlElement xmlRootElement = null;
                if (!File.Exists(strFile))
                {
                    XmlDeclaration xmlDecl = xmlDoc.CreateXmlDeclaration("1.0", null, "yes");
                    xmlRootElement = xmlDoc.CreateElement("HUN-LANGUAGESET");
                    xmlDoc.AppendChild(xmlRootElement);
                    // The declaration is inserted before the root so the saved file starts with a
                    // standalone="yes" XML declaration.
                    xmlDoc.InsertBefore(xmlDecl, xmlRootElement);
                }
                else
                {
                    xmlDoc.Load(strFile);
                    xmlRootElement = (XmlElement)xmlDoc.SelectSingleNode("HUN-LANGUAGESET");
                }

                XmlElement xmlElementLanguage = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGESET/ActiveLanguage"));
                if (xmlElementLanguage == null)
                {
                    xmlElementLanguage = xmlDoc.CreateElement("ActiveLanguage");
                    xmlElementLanguage.InnerText = strLanguageName;
                    xmlRootElement.AppendChild(xmlElementLanguage);
                }
                else
                    xmlElementLanguage.InnerText = strLanguageName;

                xmlDoc.Save(strFile);

                return 0;
            }
            catch (Exception)
            {
                return 9;
            }
        }
        /// <summary>
        /// Returns SysLanguage from LanguageSet.xml, otherwise the current UI culture name such as
        /// "en-US". A file whose root is not HUN-LANGUAGESET returns an empty string and skips the
        /// culture fallback. A malformed file lets Load's exception escape.
        /// </summary>
        public static string GetSysLanguage()
        {
            string strSysLang = string.Empty;
            string strFile = string.Format(@"{0}\Language\LanguageSet.xml", AppDomain.CurrentDomain.BaseDirectory.ToString());
            if (File.Exists(strFile))
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                XmlElement xmlCurrentRootElement = null;
                xmlDocument.Load(strFile);
                xmlCurrentRootElement = (XmlElement)xmlDocument.SelectSingleNode("HUN-LANGUAGESET");
                if (xmlCurrentRootElement == null)
                    return string.Empty;

                XmlElement xmlElementSysLang = (XmlElement)xmlDocument.SelectSingleNode(string.Format("HUN-LANGUAGESET/SysLanguage"));
                if (xmlElementSysLang != null)
                    strSysLang = xmlElementSysLang.InnerText;
            }

            if (strSysLang == string.Empty)
                strSysLang = System.Globalization.CultureInfo.CurrentUICulture.Name;

            return strSysLang;
        }
        /// <summary>
        /// Same create-or-update steps and 0/9 results as SetCurrentLanguage, applied to the
        /// SysLanguage element.
        /// </summary>
        public static int SetSysLanguage(string strLanguageName)
        {
            string strFile = string.Format(@"{0}\Language\LanguageSet.xml", AppDomain.CurrentDomain.BaseDirectory.ToString());

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                XmlElement xmlRootElement = null;
                if (!File.Exists(strFile))
                {
                    XmlDeclaration xmlDecl = xmlDoc.CreateXmlDeclaration("1.0", null, "yes");
                    xmlRootElement = xmlDoc.CreateElement("HUN-LANGUAGESET");
                    xmlDoc.AppendChild(xmlRootElement);
                    xmlDoc.InsertBefore(xmlDecl, xmlRootElement);
                }
                else
                {
                    xmlDoc.Load(strFile);
                    xmlRootElement = (XmlElement)xmlDoc.SelectSingleNode("HUN-LANGUAGESET");
                }

                XmlElement xmlElementSysLanguage = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGESET/SysLanguage"));
                if (xmlElementSysLanguage == null)
                {
                    xmlElementSysLanguage = xmlDoc.CreateElement("SysLanguage");
                    xmlElementSysLanguage.InnerText = strLanguageName;
                    xmlRootElement.AppendChild(xmlElementSysLanguage);
                }
                else
                    xmlElementSysLanguage.InnerText = strLanguageName;

                xmlDoc.Save(strFile);

                return 0;
            }
            catch (Exception)
            {
                return 9;
            }
        }

        /// <summary>
        /// Only the exact text "1" counts as on. "true", " 1" and a missing file, root or element
        /// all give false. Load errors are not caught.
        /// </summary>
        public static bool GetAutoSave()
        {
            string strAutoSave = string.Empty;

            string strFile = string.Format(@"{0}\Language\LanguageSet.xml", AppDomain.CurrentDomain.BaseDirectory.ToString());
            if (File.Exists(strFile))
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                XmlElement xmlCurrentRootElement = null;
                xmlDocument.Load(strFile);
                xmlCurrentRootElement = (XmlElement)xmlDocument.SelectSingleNode("HUN-LANGUAGESET");
                if (xmlCurrentRootElement == null)
                    return false;

                XmlElement xmlElementAutoSave = (XmlElement)xmlDocument.SelectSingleNode(string.Format("HUN-LANGUAGESET/AutoGenerate"));
                if (xmlElementAutoSave != null)
                {
                    return xmlElementAutoSave.InnerText.Equals("1") ? true : false;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Writes "1" or "0" to AutoGenerate with the same create-or-update steps as
        /// SetCurrentLanguage, but any failure is silently ignored.
        /// </summary>
        public static void SetAutoSave(bool autoSave)
        {
            string strFile = string.Format(@"{0}\Language\LanguageSet.xml", AppDomain.CurrentDomain.BaseDirectory.ToString());

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                XmlElement xmlRootElement = null;
                if (!File.Exists(strFile))
                {
                    XmlDeclaration xmlDecl = xmlDoc.CreateXmlDeclaration("1.0", null, "yes");
                    xmlRootElement = xmlDoc.CreateElement("HUN-LANGUAGESET");
                    xmlDoc.AppendChild(xmlRootElement);
                    xmlDoc.InsertBefore(xmlDecl, xmlRootElement);
                }
                else
                {
                    xmlDoc.Load(strFile);
                    xmlRootElement = (XmlElement)xmlDoc.SelectSingleNode("HUN-LANGUAGESET");
                }

                XmlElement xmlElementAutoSave = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGESET/AutoGenerate"));
                if (xmlElementAutoSave == null)
                {
                    xmlElementAutoSave = xmlDoc.CreateElement("AutoGenerate");
                    xmlElementAutoSave.InnerText = autoSave ? "1" : "0";
                    xmlRootElement.AppendChild(xmlElementAutoSave);
                }
                else
                    xmlElementAutoSave.InnerText = autoSave ? "1" : "0";

                xmlDoc.Save(strFile);

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns a Value attribute from the APP element named by the _appName field, not the
        /// AppName getter's fallback. Returns an empty string when the file, root, app or entry is
        /// missing, and on any exception.
        /// </summary>
        public static string GetResource(string className, string resType, string resID)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                XmlElement xmlRootElement = null;

                // Without a cache the whole file is parsed for every single lookup.
                if (_xmllang == null)
                {
                    if (!File.Exists(ResourceFile))
                        return string.Empty;
                    xmlDoc.Load(ResourceFile);

                }
                else
                {
                    xmlDoc = _xmllang;
                }
                xmlRootElement = (XmlElement)xmlDoc.SelectSingleNode("HUN-LANGUAGE");
                if (xmlRootElement == null)
                    return string.Empty;

                XmlElement xmlAppNode = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']", _appName));
                if (xmlAppNode == null)
                    return string.Empty;


                XmlElement xmlElem;
                // Any type containing "string" in any case, e.g. "String" or "MyStrings", selects
                // StringResource and ignores className. Other types address
                // Class/{resType}/Control. SetResource instead requires the exact word "string".
                if (resType.ToLower().IndexOf("string") >= 0)
                    xmlElem = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']/StringResource/String[@ID='{1}']", _appName, resID));
                else
                    xmlElem = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']/Class[@Name='{1}']/{2}/Control[@ID='{3}']", _appName, className, resType, resID));

                if (xmlElem == null)
                    return string.Empty;

                // GetAttribute gives an empty string when Value is absent, so callers cannot tell
                // a missing entry from an empty translation.
                return xmlElem.GetAttribute("Value");
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Unlike the two-argument overload, this first sets AppName to the entry assembly's name,
        /// which also rebuilds _resourceFile from Language. The change persists for all later
        /// lookups and writes.
        /// </summary>
        public static string GetString(string strID)
        {
            AppName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().CodeBase);
            return GetResource(string.Empty, "string", strID);
        }

        /// <summary>
        /// Falls back to defaultRes whenever the lookup is empty, covering both missing entries and
        /// empty translations. It uses whatever _appName is current.
        /// </summary>
        public static string GetString(string strID, string defaultRes)
        {

            string strRes = GetResource(string.Empty, "string", strID);
            if (strRes == string.Empty)
                return defaultRes;
            else
                return strRes;

        }
        /// <summary>
        /// The result depends only on ctlID and XmlHashtable; no resource file is read. Returns an
        /// empty string when the entry is missing or empty.
        /// </summary>
        public static string GetControlText(string className, string ctlID)
        {

            if (!string.IsNullOrEmpty((string)(_xmlHashtable[ctlID])))
                return (string)(_xmlHashtable[ctlID]);
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns defaultRes for an empty ID, and also when the composed text ends up empty.
        /// </summary>
        public static string GetControlText(string className, string ctlID, string defaultRes)
        {
            if (ctlID == string.Empty)
                return defaultRes;
            string text = null;
            // text starts null, but C# concatenation treats null as empty, so the += steps below
            // always yield a real string.
            if (!string.IsNullOrEmpty(_ShowNameOrValue))
            {
                if (_ShowNameOrValue == "NAME")
                {
                    // Example: ID "btnOk" with translation "OK" gives "(btnOk)OK". With no
                    // translation it gives "(btnOk)", which is non-empty, so in this mode the
                    // default text is never used.
                    text = "(" + ctlID + ")";
                }
                if (_ShowNameOrValue == "VALUE")
                {
                    text = "";
                }
            }

            // The hashtable is only a first choice: a missing or empty entry falls through to the
            // resource file under className/Text.
            if (!string.IsNullOrEmpty(_useHashtable))
            {
                if (!string.IsNullOrEmpty((string)(_xmlHashtable[ctlID])))
                {
                    text += (string)(_xmlHashtable[ctlID]);
                }
                else
                {
                    text += GetResource(className, "Text", ctlID);
                }
            }
            else
            {
                text += GetResource(className, "Text", ctlID);
            }

            if (text == null)
            {
                text += GetResource(className, "Text", ctlID);
            }

            // Example: with no NAME prefix and no translation anywhere, text is "", so the control
            // keeps the defaultRes passed in, normally its current text.
            if (text == string.Empty)
                return defaultRes;
            return text;
        }

        /// <summary>
        /// Creates or updates one entry and saves the whole file on each call. Returns 0 on success
        /// or when resID is empty (nothing is written), 1 when an existing file lacks the
        /// HUN-LANGUAGE root, and 9 on any exception.
        /// </summary>
        public static int SetResource(string className, string resType, string resID, string ctlType, string resValue, string Version, string Translate, bool autoGen)
        {
            try
            {
                if (resID == string.Empty)
                    return 0;

                // The language folder is created first so that Save can write a new file into it.
                if (!Directory.Exists(Path.GetDirectoryName(ResourceFile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(ResourceFile));

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                XmlElement xmlRootElement = null;
                // A new file gets a header first: VersionInfo with HUNRESVERSION, and LanguageInfo
                // with Language, Description and Reference, which GetLanguageInfo reads back.
                if (!File.Exists(ResourceFile))
                {
                    XmlDeclaration xmlDecl = xmlDoc.CreateXmlDeclaration("1.0", null, "yes");
                    xmlRootElement = xmlDoc.CreateElement("HUN-LANGUAGE");
                    xmlDoc.AppendChild(xmlRootElement);
                    xmlDoc.InsertBefore(xmlDecl, xmlRootElement);

                    // Version
                    XmlElement xmlElemVersion = xmlDoc.CreateElement("VersionInfo");
                    XmlElement xmlElemVersionS = xmlDoc.CreateElement("Version"); xmlElemVersionS.InnerText = HUNRESVERSION;
                    xmlElemVersion.AppendChild(xmlElemVersionS);
                    xmlRootElement.AppendChild(xmlElemVersion);
                    // LanguageInfo
                    XmlElement xmlElemLanguage = xmlDoc.CreateElement("LanguageInfo");
                    XmlElement xmlElemLanguageLanguage = xmlDoc.CreateElement("Language"); xmlElemLanguageLanguage.InnerText = Language;
                    xmlElemLanguage.AppendChild(xmlElemLanguageLanguage);
                    XmlElement xmlElemLanguageLanguageD = xmlDoc.CreateElement("Description");
                    // CultureInfo rejects names it does not know, and the raw language code then
                    // serves as the description. For a known name such as "de-DE", the display
                    // name reads like "German (Germany)" on an English system.
                    try
                    {
                        xmlElemLanguageLanguageD.InnerText = new System.Globalization.CultureInfo(Language).DisplayName;
                    }
                    catch
                    {
                        xmlElemLanguageLanguageD.InnerText = Language;
                    }

                    xmlElemLanguage.AppendChild(xmlElemLanguageLanguageD);
                    XmlElement xmlElemLanguageLanguageR = xmlDoc.CreateElement("Reference"); xmlElemLanguageLanguageR.InnerText = Language;
                    xmlElemLanguage.AppendChild(xmlElemLanguageLanguageR);
                    xmlRootElement.AppendChild(xmlElemLanguage);
                }
                else
                {
                    xmlDoc.Load(ResourceFile);
                    xmlRootElement = (XmlElement)xmlDoc.SelectSingleNode("HUN-LANGUAGE");
                }

                if (xmlRootElement == null)
                    return 1;

                // Each app gets its own APP element in the shared per-language file, keyed by
                // _appName.
                XmlElement xmlAppNode = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']", _appName));
                if (xmlAppNode == null)
                {
                    xmlAppNode = xmlDoc.CreateElement("APP");
                    xmlAppNode.SetAttribute("Name", _appName);
                    xmlRootElement.AppendChild(xmlAppNode);
                }

                // Only resType equal to "string" in any case goes to StringResource; className and
                // ctlType are not stored for strings.
                if (resType.ToUpper() == "STRING")
                {
                    XmlElement xmlClassNode;
                    xmlClassNode = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']/StringResource", _appName));
                    if (xmlClassNode == null)
                    {
                        xmlClassNode = xmlDoc.CreateElement("StringResource");
                        xmlAppNode.AppendChild(xmlClassNode);
                    }

                    XmlElement xmlElem;
                    xmlElem = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']/StringResource/String[@ID='{1}']", _appName, resID));
                    // A new entry is filled in regardless of autoGen.
                    if (xmlElem == null)
                    {
                        xmlElem = xmlDoc.CreateElement("String");
                        xmlElem.SetAttribute("ID", resID);
                        xmlElem.SetAttribute("Value", resValue);
                        xmlElem.SetAttribute("Version", Version);
                        xmlElem.SetAttribute("Translate", Translate);
                        xmlClassNode.AppendChild(xmlElem);
                    }

                    // With autoGen true, an existing entry keeps its Value, Version and Translate,
                    // so automatic capture only adds missing IDs and leaves edited translations
                    // alone. With false, they are overwritten.
                    if (!autoGen)
                    {
                        xmlElem.SetAttribute("Value", resValue);
                        xmlElem.SetAttribute("Version", Version);
                        xmlElem.SetAttribute("Translate", Translate);
                    }
                }
                else 
                {
                    XmlElement xmlClassNode;
                    xmlClassNode = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']/Class[@Name='{1}']", _appName, className));
                    if (xmlClassNode == null)
                    {
                        xmlClassNode = xmlDoc.CreateElement("Class");
                        xmlClassNode.SetAttribute("Name", className);
                        xmlAppNode.AppendChild(xmlClassNode);
                    }

                    XmlElement xmlResNode;
                    // resType becomes an element name, e.g. "Text" gives
                    // Class[@Name='Form1']/Text/Control[@ID='btnOk']. A type that is not a valid
                    // XML name makes CreateElement throw, which returns 9.
                    xmlResNode = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']/Class[@Name='{1}']/{2}", _appName, className, resType));
                    if (xmlResNode == null)
                    {
                        xmlResNode = xmlDoc.CreateElement(resType);
                        xmlClassNode.AppendChild(xmlResNode);
                    }

                    XmlElement xmlElem = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']/Class[@Name='{1}']/{2}/Control[@ID='{3}']", _appName, className, resType, resID));
                    if (xmlElem == null)
                    {

                        xmlElem = xmlDoc.CreateElement("Control");
                        xmlElem.SetAttribute("ID", resID);
                        xmlElem.SetAttribute("Type", ctlType);
                        xmlElem.SetAttribute("Value", resValue);
                        xmlElem.SetAttribute("Version", Version);
                        xmlElem.SetAttribute("Translate", Translate);
                        xmlResNode.AppendChild(xmlElem);
                    }

                    // Same autoGen rule as for strings. Type is written only when the Control
                    // element is created and never updated afterwards.
                    if (!autoGen)
                    {
                        xmlElem.SetAttribute("Value", resValue);
                        xmlElem.SetAttribute("Version", Version);
                        xmlElem.SetAttribute("Translate", Translate);
                    }
                }


                // Saves to disk only. A cache loaded by doLoadLangXml keeps the old content until
                // it is reloaded.
                xmlDoc.Save(ResourceFile);

                return 0;
            }
            catch (Exception)
            {
                return 9;
            }
        }
        /// <summary>
        /// Defaults are Version "1.0", Translate "1" and autoGen false, so an existing value is
        /// overwritten.
        /// </summary>
        public static int SetString(string strID, string strValue)
        {

            return SetResource(string.Empty, "string", strID, string.Empty, strValue, "1.0", "1", false);

        }

        /// <summary>
        /// Passing auto as true adds the string only when its ID is absent.
        /// </summary>
        public static int SetString(string strID, string strValue, bool auto)
        {

            return SetResource(string.Empty, "string", strID, string.Empty, strValue, "1.0", "1", auto);
        }
        public static int SetString(string strID, string strValue, string strVersion, string strTranslate, bool auto)
        {

            return SetResource(string.Empty, "string", strID, string.Empty, strValue, strVersion, strTranslate, auto);
        }

        /// <summary>
        /// Control texts always use the "Text" resource type, the one GetControlText reads back
        /// from the file.
        /// </summary>
        public static int SetControlText(string className, string ctlID, string ctlType, string txtValue)
        {
            return SetResource(className, "Text", ctlID, ctlType, txtValue, "1.0", "1", false);

        }
        public static int SetControlText(string className, string ctlID, string ctlType, string txtValue, bool auto)
        {
            return SetResource(className, "Text", ctlID, ctlType, txtValue, "1.0", "1", auto);

        }
        public static int SetControlText(string className, string ctlID, string ctlType, string txtValue, string strVersion, string strTranslate, bool auto)
        {
            return SetResource(className, "Text", ctlID, ctlType, txtValue, strVersion, strTranslate, auto);

        }
        /// <summary>
        /// Walks the control tree recursively and replaces texts with translations looked up by
        /// control name; controls without a name or translation keep their current text through the
        /// default argument. Label, Button, CheckBox, RadioButton, ComboBox, CheckedListBox,
        /// DataGridView and ListView end with continue, so their children and context menus are not
        /// visited. Panel, GroupBox, ToolStrip and unmatched types go on to the context menu and
        /// the child controls.
        /// </summary>
        public static void TranslateControls(string className, Control.ControlCollection ctrls)
        {
            // Loads both display settings upper-cased, so "name" in LanguageSet.xml matches
            // "NAME". A missing useHashtable key gives an empty string, which turns the hashtable
            // path off.
            if (_ShowNameOrValue == null)
            {
                _ShowNameOrValue = GetLanguageSetKey("NameOrValue");
                _ShowNameOrValue = _ShowNameOrValue.ToUpper();

                _useHashtable = GetLanguageSetKey("useHashtable");
                _useHashtable = _useHashtable.ToUpper();


            }

            foreach (Control ctrl in ctrls)
            {
                if (ctrl is Label)
                {
                    ctrl.Text = HDLanguageResource.GetControlText(className, ctrl.Name, ctrl.Text);
                    continue;
                }
                else if (ctrl is Button)
                {
                    ctrl.Text = HDLanguageResource.GetControlText(className, ctrl.Name, ctrl.Text);
                    continue;
                }
                else if (ctrl is CheckBox)
                {
                    ctrl.Text = HDLanguageResource.GetControlText(className, ctrl.Name, ctrl.Text);
                    continue;
                }
                else if (ctrl is RadioButton)
                {
                    ctrl.Text = HDLanguageResource.GetControlText(className, ctrl.Name, ctrl.Text);
                    continue;
                }
                else if (ctrl is ComboBox)
                {
                    // The index is saved before the items are rebuilt so the same position can be
                    // reselected.
                    int iCurIndex = (ctrl as ComboBox).SelectedIndex;
                    // Uses the hashtable-only overload, so ComboBox items never come from the
                    // resource file directly.
                    string strCtrlText = HDLanguageResource.GetControlText(className, ctrl.Name);
                    if (strCtrlText != string.Empty)
                    {
                        try
                        {
                            (ctrl as ComboBox).Items.Clear();
                            // Items are stored as one ';'-separated string, the format
                            // SaveTranslateInfo writes.
                            string[] arrayText = strCtrlText.Split(new char[] { ';' });
                            foreach (string strItem in arrayText)
                            {
                                // Blank items are dropped except as the very first item. Example:
                                // "Red;;Green" gives Red and Green, while ";A" gives an empty
                                // first item and then A.
                                if ((ctrl as ComboBox).Items.Count > 0 && strItem.Trim() == string.Empty)
                                    continue;
                                (ctrl as ComboBox).Items.Add(strItem);
                            }

                            // Clearing the items left no selection. An old index at or past the
                            // new count stays unselected, and -1 is simply reapplied.
                            if (iCurIndex < (ctrl as ComboBox).Items.Count)
                                (ctrl as ComboBox).SelectedIndex = iCurIndex;
                        }
                        catch
                        {
                        }
                    }

                    continue;
                }
                else if (ctrl is CheckedListBox)
                {
                    continue;
                }
                else if (ctrl is Panel)
                {
                    // Panel also matches derived containers such as TabPage and FlowLayoutPanel;
                    // their text is translated and, with no continue, their children are walked
                    // below.
                    ctrl.Text = HDLanguageResource.GetControlText(className, ctrl.Name, ctrl.Text);
                }
                else if (ctrl is GroupBox)
                {
                    ctrl.Text = HDLanguageResource.GetControlText(className, ctrl.Name, ctrl.Text);
                }
                else if (ctrl is DataGridView)
                {
                    // Columns are looked up by column Name in the same className scope as
                    // controls, so a column and a control with the same name share one entry.
                    foreach (DataGridViewColumn dgvColumn in (ctrl as DataGridView).Columns)
                        dgvColumn.HeaderText = HDLanguageResource.GetControlText(className, dgvColumn.Name, dgvColumn.HeaderText);
                    continue;
                }
                else if (ctrl is ListView)
                {
                    foreach (ColumnHeader lvtColumn in (ctrl as ListView).Columns)
                        lvtColumn.Text = HDLanguageResource.GetControlText(className, lvtColumn.Name, lvtColumn.Text);
                    continue;
                }
                else if (ctrl is ToolStrip)
                {
                    // No continue follows, so the strip's own context menu and child controls are
                    // handled below as well.
                    HDLanguageResource.TranslateToolStripItem(className, (ctrl as ToolStrip).Items);
                }

                // is ContextMenu
                if (ctrl.ContextMenuStrip != null)
                    HDLanguageResource.TranslateToolStripItem(className, ctrl.ContextMenuStrip.Items);

                // This recursion reaches controls inside Panels, GroupBoxes and unmatched
                // containers such as a TabControl and its pages.
                HDLanguageResource.TranslateControls(className, ctrl.Controls);
            }
        }
        /// <summary>
        /// Translates tool-strip items by Name, recursing into the sub-items of menu items and
        /// drop-down buttons. ToolStripStatusLabel is covered as a ToolStripLabel; item kinds not
        /// tested here, such as separators, are left unchanged.
        /// </summary>
        public static void TranslateToolStripItem(string className, ToolStripItemCollection tsicItem)
        {
            foreach (ToolStripItem toolStripItem in tsicItem)
            {
                if (toolStripItem is ToolStripButton ||
                   toolStripItem is ToolStripLabel ||
                   toolStripItem is ToolStripTextBox ||
                   toolStripItem is ToolStripMenuItem)
                {
                    // For a ToolStripTextBox this replaces the box's contents, not a caption.
                    toolStripItem.Text = HDLanguageResource.GetControlText(className, toolStripItem.Name, toolStripItem.Text);

                    // is ToolStripMenuItem
                    if (toolStripItem is ToolStripMenuItem)
                        HDLanguageResource.TranslateToolStripItem(className, (toolStripItem as ToolStripMenuItem).DropDownItems);
                }
                else if (toolStripItem is ToolStripComboBox)
                {
                    try
                    {
                        // Unlike the ComboBox control case, blank items are kept and no selection
                        // is restored.
                        string strCtrlText = HDLanguageResource.GetControlText(className, toolStripItem.Name);
                        if (strCtrlText != string.Empty)
                        {
                            (toolStripItem as ToolStripComboBox).Items.Clear();

                            string[] arrayText = strCtrlText.Split(new char[] { ';' });
                            foreach (string strItem in arrayText)
                                (toolStripItem as ToolStripComboBox).Items.Add(strItem);
                        }
                    }
                    catch
                    {
                    }
                }
                else if (toolStripItem is ToolStripDropDownButton)
                {
                    toolStripItem.Text = HDLanguageResource.GetControlText(className, toolStripItem.Name, toolStripItem.Text);
                    HDLanguageResource.TranslateToolStripItem(className, (toolStripItem as ToolStripDropDownButton).DropDownItems);
                }
            }
        }
        /// <summary>
        /// 保存界面内容到res时调用
        /// </summary>
        /// <param name="className"></param>
        /// <param name="ctrls"></param>
        /// <param name="auto"></param>
        public static void SaveTranslateInfo(string className, Control.ControlCollection ctrls, bool auto)
        {
            // Mirrors TranslateControls: the same type tests, continue statements and recursion
            // decide which texts are written, so what is saved here is what TranslateControls
            // later reads. Each SetControlText call loads and saves the whole resource file, and
            // controls with an empty Name are skipped inside SetResource.
            foreach (Control ctrl in ctrls)
            {
                if (ctrl is Label)
                {
                    // ctlType is the runtime type name, e.g. "Button", stored only when the entry
                    // is first created.
                    SetControlText(className, ctrl.Name, ctrl.GetType().Name, ctrl.Text, auto);
                    continue;
                }
                else if (ctrl is Button)
                {
                    SetControlText(className, ctrl.Name, ctrl.GetType().Name, ctrl.Text, auto);
                    continue;
                }
                else if (ctrl is CheckBox)
                {
                    SetControlText(className, ctrl.Name, ctrl.GetType().Name, ctrl.Text, auto);
                    continue;
                }
                else if (ctrl is RadioButton)
                {
                    SetControlText(className, ctrl.Name, ctrl.GetType().Name, ctrl.Text, auto);
                    continue;
                }
                else if (ctrl is ComboBox)
                {
                    // Items are joined with ';' and the trailing separator is removed, so Red and
                    // Green give "Red;Green". An item that itself contains ';' comes back as two
                    // items after translation.
                    StringBuilder sbValue = new StringBuilder();
                    foreach (object item in (ctrl as ComboBox).Items)
                        sbValue.Append(item.ToString() + ";");

                    if (sbValue.Length > 0)
                        sbValue = sbValue.Remove(sbValue.Length - 1, 1);

                    SetControlText(className, ctrl.Name, ctrl.GetType().Name, sbValue.ToString(), auto);
                    sbValue = null;
                    continue;
                }
                else if (ctrl is CheckedListBox)
                {
                    continue;
                }
                else if (ctrl is Panel)
                {
                    SetControlText(className, ctrl.Name, ctrl.GetType().Name, ctrl.Text, auto);
                }
                else if (ctrl is GroupBox)
                {
                    SetControlText(className, ctrl.Name, ctrl.GetType().Name, ctrl.Text, auto);
                }
                else if (ctrl is DataGridView)
                {
                    // Column type names such as "DataGridViewTextBoxColumn" are stored as the Type
                    // attribute.
                    foreach (DataGridViewColumn dgvColumn in (ctrl as DataGridView).Columns)
                        SetControlText(className, dgvColumn.Name, dgvColumn.GetType().Name, dgvColumn.HeaderText, auto);
                    continue;
                }
                else if (ctrl is ListView)
                {
                    foreach (ColumnHeader lvtColumn in (ctrl as ListView).Columns)
                        SetControlText(className, lvtColumn.Name, lvtColumn.GetType().Name, lvtColumn.Text, auto);
                    continue;
                }
                else if (ctrl is ToolStrip)
                {
                    SaveTranslateToolStripItemInfo(className, (ctrl as ToolStrip).Items, auto);
                }

                // is ContextMenu
                if (ctrl.ContextMenuStrip != null)
                    SaveTranslateToolStripItemInfo(className, ctrl.ContextMenuStrip.Items, auto);

                SaveTranslateInfo(className, ctrl.Controls, auto);
            }
        }
        /// <summary>
        /// Mirrors TranslateToolStripItem, writing each matched item's current text, or for
        /// ToolStripComboBox the ';'-joined items, with the same recursion into drop-down items.
        /// </summary>
        public static void SaveTranslateToolStripItemInfo(string className, ToolStripItemCollection tsicItem, bool auto)
        {
            foreach (ToolStripItem toolStripItem in tsicItem)
            {
                if (toolStripItem is ToolStripButton ||
                   toolStripItem is ToolStripLabel ||
                   toolStripItem is ToolStripTextBox ||
                   toolStripItem is ToolStripMenuItem)
                {

                    SetControlText(className, toolStripItem.Name, toolStripItem.GetType().Name, toolStripItem.Text, auto);

                    // is ToolStripMenuItem
                    if (toolStripItem is ToolStripMenuItem)
                        SaveTranslateToolStripItemInfo(className, (toolStripItem as ToolStripMenuItem).DropDownItems, auto);
                }
                else if (toolStripItem is ToolStripComboBox)
                {
                    StringBuilder sbValue = new StringBuilder();
                    foreach (object item in (toolStripItem as ToolStripComboBox).Items)
                        sbValue.Append(item.ToString() + ";");

                    if (sbValue.Length > 0)
                        sbValue = sbValue.Remove(sbValue.Length - 1, 1);

                    SetControlText(className, toolStripItem.Name, toolStripItem.GetType().Name, sbValue.ToString(), auto);
                    sbValue = null;
                }
                else if (toolStripItem is ToolStripDropDownButton)
                {
                    SetControlText(className, toolStripItem.Name, toolStripItem.GetType().Name, toolStripItem.Text, auto);
                    SaveTranslateToolStripItemInfo(className, (toolStripItem as ToolStripDropDownButton).DropDownItems, auto);
                }
            }
        }

        /// <summary>
        /// 从res文件读取内容到DataSet
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static DataSet GetDataSetFromRes(string strFileName)
        {
            // A missing file yields an empty DataSet rather than an error. Otherwise ReadXml
            // infers tables and relations from the element nesting of the resource file.
            DataSet dsTempLang = new DataSet();
            if (!File.Exists(strFileName))
                return dsTempLang;

            dsTempLang.ReadXml(strFileName);

            return dsTempLang;
        }

        /// <summary>
        /// 将修改后的内容保存至res文件
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="dsRes"></param>
        /// <returns></returns>
        public static int SaveDataSetToRes(string strFileName, DataSet dsRes)
        {
            // Overwrites the file with the DataSet's XML and returns 0; write errors propagate to
            // the caller.
            dsRes.WriteXml(strFileName);

            return 0;
        }

        /// <summary>
        /// 获取已安装在当前环境的语言包
        /// </summary>
        /// <returns></returns>
        public static System.Globalization.CultureInfo[] GetInstalledLanguage()
        {
            // Lists languages whose folder under Language holds HDLanguage.hdres and whose folder
            // name CultureInfo accepts, such as "de-DE" or "EN"; other folders are skipped. A
            // missing Language folder makes GetDirectories throw, and that is not caught.
            DirectoryInfo[] folders;
            DirectoryInfo dirInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"\Language\");
            folders = dirInfo.GetDirectories("*.*");
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            foreach (DirectoryInfo folder in folders)
            {
                if (!File.Exists(folder.FullName + @"\" + HDLanguageResource._languageFile))
                    continue;
                try
                {
                    string folderName = System.IO.Path.GetFileName(folder.FullName);
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(folderName);
                    arrayList.Add(ci);
                }
                catch
                {
                }
            }

            // The copy into a typed array gives an empty array, not null, when no folder
            // qualifies.
            System.Globalization.CultureInfo[] cis = new System.Globalization.CultureInfo[arrayList.Count];
            for (int i = 0; i < arrayList.Count; i++)
                cis[i] = (System.Globalization.CultureInfo)arrayList[i];

            return cis;
        }
        /// <summary>
        /// Reads the LanguageInfo header that SetResource writes into a new file. Returns true
        /// whenever the file exists, even if some elements are missing (those outputs stay empty),
        /// and false only for a missing file. Parse errors propagate.
        /// </summary>
        public static bool GetLanguageInfo(string languageFile, out string LanguageName, out string LanguageFullName, out string LanguageRefrence)
        {
            LanguageName = string.Empty;
            LanguageFullName = string.Empty;
            LanguageRefrence = string.Empty;

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            XmlElement xmlCurrentRootElement = null;
            if (File.Exists(languageFile))
            {
                xmlDocument.Load(languageFile);
                xmlCurrentRootElement = (XmlElement)xmlDocument.SelectSingleNode("HUN-LANGUAGE");

                XmlElement xmlElement = (XmlElement)xmlDocument.SelectSingleNode(string.Format("HUN-LANGUAGE/LanguageInfo/Language"));
                if (xmlElement != null)
                    LanguageName = xmlElement.InnerText;

                xmlElement = (XmlElement)xmlDocument.SelectSingleNode(string.Format("HUN-LANGUAGE/LanguageInfo/Description"));
                if (xmlElement != null)
                    LanguageFullName = xmlElement.InnerText;

                xmlElement = (XmlElement)xmlDocument.SelectSingleNode(string.Format("HUN-LANGUAGE/LanguageInfo/Reference"));
                if (xmlElement != null)
                    LanguageRefrence = xmlElement.InnerText;
                return true;

            }

            return false;
        }
        /// <summary>
        /// Returns the text of the element named sKey under HUN-LANGUAGESET, or an empty string
        /// when the file, root or element is missing. sKey is appended to the XPath as is, so a
        /// nested path like "A/B" is followed too.
        /// </summary>
        public static string GetLanguageSetKey(string sKey)
        {
            string strContent = string.Empty;

            string strFile = string.Format(@"{0}\Language\LanguageSet.xml", AppDomain.CurrentDomain.BaseDirectory.ToString());
            if (File.Exists(strFile))
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                XmlElement xmlCurrentRootElement = null;
                xmlDocument.Load(strFile);
                xmlCurrentRootElement = (XmlElement)xmlDocument.SelectSingleNode("HUN-LANGUAGESET");

                if (xmlCurrentRootElement == null)
                    return string.Empty;

                XmlElement xmlElementName = (XmlElement)xmlDocument.SelectSingleNode(string.Format("HUN-LANGUAGESET/" + sKey));
                if (xmlElementName != null)
                {
                    strContent = xmlElementName.InnerText;
                }
            }

            return strContent;
        }

        /// <summary>
        /// Rewrites the LanguageInfo header of an existing resource file, creating LanguageInfo and
        /// its three children when absent. Returns false when the file is missing or lacks the
        /// HUN-LANGUAGE root; unlike SetResource it never creates the file.
        /// </summary>
        public static bool SetLanguageInfo(string languageFile, string LanguageName, string LanguageFullName, string LanguageRefrence)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            XmlElement xmlCurrentRootElement = null;
            if (File.Exists(languageFile))
            {
                xmlDocument.Load(languageFile);
                xmlCurrentRootElement = (XmlElement)xmlDocument.SelectSingleNode("HUN-LANGUAGE");

                if (xmlCurrentRootElement == null)
                    return false;

                XmlElement xmlElementLISet = (XmlElement)xmlDocument.SelectSingleNode(string.Format("HUN-LANGUAGE/LanguageInfo"));
                if (xmlElementLISet == null)
                {
                    xmlElementLISet = xmlDocument.CreateElement("LanguageInfo");
                    xmlCurrentRootElement.AppendChild(xmlElementLISet);
                }

                XmlElement xmlElementLName = (XmlElement)xmlDocument.SelectSingleNode(string.Format("HUN-LANGUAGE/LanguageInfo/Language"));
                if (xmlElementLName == null)
                {
                    xmlElementLName = xmlDocument.CreateElement("Language");
                    xmlElementLISet.AppendChild(xmlElementLName);
                }
                xmlElementLName.InnerText = LanguageName;

                XmlElement xmlElementLFullName = (XmlElement)xmlDocument.SelectSingleNode(string.Format("HUN-LANGUAGE/LanguageInfo/Description"));
                if (xmlElementLFullName == null)
                {
                    xmlElementLFullName = xmlDocument.CreateElement("Description");
                    xmlElementLISet.AppendChild(xmlElementLFullName);
                }
                xmlElementLFullName.InnerText = LanguageFullName;

                XmlElement xmlElementLReference = (XmlElement)xmlDocument.SelectSingleNode(string.Format("HUN-LANGUAGE/LanguageInfo/Reference"));
                if (xmlElementLReference == null)
                {
                    xmlElementLReference = xmlDocument.CreateElement("Reference");
                    xmlElementLISet.AppendChild(xmlElementLReference);
                }
                xmlElementLReference.InnerText = LanguageRefrence;

                xmlDocument.Save(languageFile);

                return true;
            }

            return false;


        }

        /// <summary>
        /// 读取指定App中指定Class的Resource
        /// </summary>
        /// <param name="APPName"></param>
        /// <param name="ClassName"></param>
        /// <returns></returns>
        public static Hashtable ReadResource(string APPName, string ClassName)
        {
            // Builds a control ID to Value table for one app and class from the Text section, the
            // shape XmlHashtable expects. Returns an empty table when ResourceFile does not exist,
            // even if _xmllang is loaded.
            Hashtable dicHash = new Hashtable();
            XmlTextReader xmlReader = null;

            FileInfo fi = new FileInfo(ResourceFile);
            if (!fi.Exists)
                return dicHash;

            XmlDocument xmlDoc = new XmlDocument();
            // The reader is opened only when there is no cache, and closed after the loop.
            if (_xmllang == null)
            {
                xmlReader = new XmlTextReader(ResourceFile);
                xmlReader.XmlResolver = null;
                xmlDoc.Load(xmlReader);
            }

            XmlNode elem = _xmllang == null ? xmlDoc.DocumentElement : _xmllang.DocumentElement;

            // APPName comes from the caller rather than _appName, so any app's entries in the file
            // can be read.
            XmlNodeList xmlNodeList = elem.SelectNodes(string.Format("APP[@Name='{0}']/Class[@Name='{1}']/Text/Control", APPName, ClassName));

            foreach (XmlNode xmlNode in xmlNodeList)
            {

                try
                {
                    XmlNode xmlIDNode = xmlNode.SelectSingleNode("@ID");
                    XmlNode xmlValueNode = xmlNode.SelectSingleNode("@Value");

                    if (xmlIDNode != null)
                    {
                        // A duplicate ID makes Hashtable.Add throw ArgumentException, which the
                        // FormatException handler does not catch, so the exception leaves the
                        // method.
                        dicHash.Add(xmlIDNode.InnerText, xmlValueNode.InnerText);
                    }
                }
                catch (System.FormatException e)
                {
                    clHamsDebug.doOutConsole(e.ToString(), CommLibrary.DebugTag.Error);
                }

            }
            if (xmlReader != null)
            {
                xmlReader.Close();
            }
            return dicHash;
        }

        /// <summary>
        /// Caches ResourceFile in _xmllang so lookups stop parsing the file. A missing file leaves
        /// any earlier cache in place, while a load failure clears it and sends readers back to
        /// disk. The cache matches the ResourceFile at load time, so call this again after changing
        /// Language or AppName or after writes through SetResource.
        /// </summary>
        public static void doLoadLangXml()
        {
            if (System.IO.File.Exists(ResourceFile))
            {
                try
                {
                    _xmllang = new XmlDocument();
                    _xmllang.XmlResolver = null;
                    _xmllang.Load(ResourceFile);
                }
                catch (Exception)
                {
                    _xmllang = null;
                }
            }
        }
    }
}
