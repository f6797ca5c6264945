/*
 * Holds two private strings initialized to empty, with only a parameterless constructor.
 */
using SDKLibrary.CommunicateTools;

namespace SDKLibrary
{
    public class newEvent
    {
        private string newtype = string.Empty;
        private string oldcode = string.Empty;
        public newEvent()
        {
        }
    }
}
