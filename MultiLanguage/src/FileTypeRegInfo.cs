/*
 * Plain data holder for a file extension, description, icon path and executable path; one
 * constructor sets only the extension.
 */
namespace MultiLanguage
{
    public class FileTypeRegInfo
    {
        public string ExtendName;
        public string Description;
        public string IcoPath;
        public string ExePath;

        public FileTypeRegInfo() { }

        public FileTypeRegInfo(string extendName)
        {
            ExtendName = extendName;
        }
    }
}
