using System.Net.NetworkInformation;
using System.Net;


namespace SDKLibrary.CommunicateTools
{
    public class CPingUtil
    {

        /// <summary>
        /// PING timeout 最小值
        /// </summary>
        public static readonly int MIN_TIMEOUT = 1000; //ms


        /// <summary>
        /// 使用PING確認該IP是否存在
        /// </summary>
        /// <param name="inIP">來源有效IP字串</param>
        /// <param name="ioTimeOut">PING逾時時間, 並以PING Reply時間做為回傳值</param>
        /// <returns>true: IP is alive</returns>
        public static bool IsIP_Alive(string inIP, ref int ioTimeOut)
        {
            bool breturn = false;
            IPAddress tIP_Address = null;

            // A string that does not parse as an IP address returns false without pinging, and
            // ioTimeOut is left unchanged.
            if (IPAddress.TryParse(inIP, out tIP_Address))
            {
                breturn = IsIP_Alive(tIP_Address, ref ioTimeOut);
            }
            return breturn;
        }


        /// <summary>
        /// 使用PING確認該IP是否存在
        /// </summary>
        /// <param name="inIP_Address">來源有效IPAddress</param>
        /// <param name="ioTimeOut">PING逾時時間, 並以PING Reply時間做為回傳值</param>
        /// <returns>true: IP is alive</returns>
        public static bool IsIP_Alive(IPAddress inIP_Address, ref int ioTimeOut)
        {
            System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
            // ioTimeOut is used as the wait limit and then overwritten with the reply's round-trip
            // time. Callers reusing the variable must reset it before the next ping.
            System.Net.NetworkInformation.PingReply reply = pingSender.Send(inIP_Address, ioTimeOut);
            ioTimeOut = (int)reply.RoundtripTime;
            return (reply.Status == System.Net.NetworkInformation.IPStatus.Success);
        }
    }
}
