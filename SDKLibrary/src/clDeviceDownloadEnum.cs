/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace SDKLibrary
{
    public class clDeviceDownloadEnum
    {

        public clDeviceDownloadEnum()
        {
        }
    }
}
