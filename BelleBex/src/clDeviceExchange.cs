/*
 * Builds RAC2000 command hex text for setting the EE pointer, and joins two byte arrays into one
 * new array.
 */
using System;

namespace BelleBex
{
    public class clDeviceExchange
    {
        /// <summary>
        /// 生成设定EE指针地址的命令数据
        /// </summary>
        public string doGenRAC2000SetEEPoint(int iAddr, int iLen) 
        {
            string sAddr = "";
            // The address goes out low byte first, then high byte, then length; for example iAddr
            // 300, iLen 16 gives "2C" + "01" + "10" = "2C0110".
            sAddr = (iAddr % 256).ToString("X2")+(iAddr/256).ToString("X2")+iLen.ToString("X2");
            return sAddr;
        }
        /// <summary>
        /// 合并数据
        /// </summary>
        public byte[] doCombineData(byte[] b1, byte[] b2)
        {
            byte[] b_Result = new byte[b1.Length + b2.Length];
            Array.Copy(b1, 0, b_Result, 0, b1.Length);
            Array.Copy(b2, 0, b_Result, b1.Length, b2.Length);

            return b_Result;
        }
    }
}
