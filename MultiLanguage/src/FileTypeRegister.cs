/*
 * Associates a file extension with a program through two linked keys under HKEY_CLASSES_ROOT. The
 * extension key's default value names a type key, and that type key carries the description, an
 * optional icon and the Shell\Open\Command line.
 */
using Microsoft.Win32;

namespace MultiLanguage
{
    /// <summary>
    /// 在登錄檔 HKEY_CLASSES_ROOT 中將副檔名關聯至程式: 開啟該類型檔案時以 "程式路徑" "%1" 執行.
    /// </summary>
    public static class FileTypeRegister
    {
        /// <summary>
        /// The first character of ExtendName is always dropped, so the extension is expected to
        /// start with its dot. An empty ExtendName makes Substring(1) throw before any key is
        /// written.
        /// </summary>
        public static void RegisterFileType(FileTypeRegInfo regInfo)
        {
            // 副檔名 -> 類型名稱, 例如 .hdres -> HDRES_FileType
            string relationName = regInfo.ExtendName.Substring(1).ToUpper() + "_FileType";

            // CreateSubKey opens an existing key, so registering again overwrites the default
            // values rather than failing.
            using (RegistryKey fileTypeKey = Registry.ClassesRoot.CreateSubKey(regInfo.ExtendName))
                fileTypeKey.SetValue("", relationName);

            using (RegistryKey relationKey = Registry.ClassesRoot.CreateSubKey(relationName))
            {
                relationKey.SetValue("", regInfo.Description);
                if (!string.IsNullOrEmpty(regInfo.IcoPath))
                    using (RegistryKey iconKey = relationKey.CreateSubKey("DefaultIcon"))
                        iconKey.SetValue("", regInfo.IcoPath);
                // The quotes keep paths with spaces as single arguments, and the shell replaces %1
                // with the opened file's path.
                using (RegistryKey commandKey = relationKey.CreateSubKey(@"Shell\Open\Command"))
                    commandKey.SetValue("", "\"" + regInfo.ExePath + "\" \"%1\"");
            }
        }
    }
}
