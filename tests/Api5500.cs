using System;
using System.Threading;
using HAC990Api;

namespace Tests
{
    /// <summary>
    /// The HAC-990 API stand-in on 127.0.0.1:5500, the port that WCLAPIDevice, FendaLin and CaldeVik always call;
    /// another test run on the same machine may hold the port a while, so the start waits for it.
    /// </summary>
    static class Api5500
    {
        public static ApiServer Start(string account, string password, string dataFile = null)
        {
            for (DateTime end = DateTime.Now.AddSeconds(240); ; Thread.Sleep(500))
            {
                ApiServer server = new ApiServer(5500, account, password, dataFile);
                try
                {
                    server.Start();
                    return server;
                }
                catch (System.Net.Sockets.SocketException) when (DateTime.Now < end)
                {
                    server.Dispose();
                }
            }
        }
    }
}
