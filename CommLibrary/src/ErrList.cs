using System;
using System.Collections.Generic;

namespace CommLibrary
{
    /// <summary>
    /// The errors caught along a job (e.g. a card download): each kept with its time, in order,
    /// for the process.
    /// </summary>
    public static class ErrList
    {
        private static readonly List<string> lstErr = new List<string>();

        public static void AddErr(string sErr)
        {
            lock (lstErr)
                lstErr.Add(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "," + sErr);
        }
    }
}
