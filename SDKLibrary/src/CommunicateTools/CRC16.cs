namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// 封包 CRC16 (多項式 0xA001 反射, 初值 0xFFFF, 不做最終 XOR), 封包中低位元組在前
    /// </summary>
    public static class CRC16
    {
        /// <summary>計算 inData[0..inLength) 的 CRC16</summary>
        public static int GenCRC16(byte[] inData, int inLength)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < inLength; i++)
            {
                crc ^= inData[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = ((crc & 1) != 0) ? ((crc >> 1) ^ 0xA001) : (crc >> 1);
            }
            return crc & 0xFFFF;
        }
    }
}
