/*
 * Keeps a shared dictionary from one device name to a custom device name; doLoadData adds a pair
 * and silently ignores a duplicate or null key, so the first value stored for a key stays.
 */
using System.Collections.Generic;

namespace CommLibrary
{
    public static class clHamsCustomDevice
    {
        public static void doLoadData(string sDraromexDeivce, string sCustomDevice)
        {
            try
            {

                dcCustomDevice.Add(sDraromexDeivce, sCustomDevice);                
            }
            catch
            {
            }
        }   
        public static Dictionary<string, string> dcCustomDevice = new Dictionary<string, string>();    
    }
}
