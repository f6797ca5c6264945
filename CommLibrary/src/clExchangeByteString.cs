namespace CommLibrary
{
    /// <summary>
    /// Byte/string conversions under the name the device parts use; the work is CommMsg's and
    /// clBitOperator's.
    /// </summary>
    public static class clExchangeByteString
    {
        public static string ByteToString(byte[] buffer)
        {
            // The text ends before its first 0 byte, which ByteArrayToString keeps.
            return CommMsg.ByteArrayToString(buffer).TrimEnd('\0');
        }

        public static string Bytes2HexStr(byte[] bData, bool haveSpace)
        {
            return CommMsg.Bytes2HexStr(bData, haveSpace);
        }

        public static byte[] HexStrToBytes(string hexString)
        {
            return CommMsg.HexStrToBytes(hexString);
        }

        public static string Bytes2BinStr(byte[] inByte)
        {
            return clBitOperator.doBytesToBinString(inByte);
        }
    }
}
