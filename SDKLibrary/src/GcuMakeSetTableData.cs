/*
 * Writes a byte table into device memory in 512-byte chunks, with the path chosen by constructor.
 * With a handle and node, the two SetTableHde200 methods send each chunk to CHDE200_DLL or
 * CHDE200N_DLL SetTable with a 3000 timeout. With an IDeviceAGC, SetTable puts a 4-byte address
 * and length header in front of each chunk and passes it to DoSetTable. All three methods write
 * the full chunks first, moving the address up by 512 each time, then write the shorter remainder.
 */
using System;
using SDKLibrary.CommunicateTools;

namespace SDKLibrary
{
    public class GcuMakeSetTableData
    {
        /// <summary>
        /// _handle and _noid go into every CHDE200_DLL and CHDE200N_DLL call; they stay 0 and -1
        /// after the IDeviceAGC constructor.
        /// </summary>
        private uint _handle = 0;
        private int _noid = -1;
        /// <summary>
        /// Only SetTable reads this, and it stays null after the handle constructor.
        /// </summary>
        private IDeviceAGC _MyDeviceAGC = null;

        /// <summary>
        /// SetTable needs this constructor. The handle-based SetTableHde200 methods need the other
        /// one.
        /// </summary>
        public GcuMakeSetTableData(IDeviceAGC inMyDeviceAGC)
        {
            _MyDeviceAGC = inMyDeviceAGC;
        }

        public GcuMakeSetTableData(uint inhandle, int inNoid)
        {
            _handle = inhandle;
            _noid = inNoid;
        }

        /// <summary>
        /// AData must hold at least WriteLen bytes, or ConstrainedCopy throws. The result comes
        /// from the last SetTable call made, so true means every chunk returned 0.
        /// </summary>
        public bool SetTableHde200(int MemPos, int WriteLen, byte[] AData, ref int ErrorCode)
        {
            int AefResult = -1;
            bool res = false;
            int nIndex;
            int i;
            int TempPos;
            int nLen = 512;
            byte[] AData1 = new byte[nLen];
            // For example, WriteLen 1300 gives two 512-byte chunks at MemPos and MemPos+512, then
            // a 276-byte tail at MemPos+1024. WriteLen 0 writes nothing and returns false.
            int n = WriteLen / nLen;
            TempPos = MemPos;
            for (i = 0; i < n; i++)
            {
                Array.ConstrainedCopy(AData, i * nLen, AData1, 0, nLen);
                AefResult = CHDE200_DLL.SetTable(_noid, TempPos, AData1, AData1.Length, _handle, 3000);
                // A failed chunk ends the write, so false is returned for it.
                res = ((AefResult == 0) ? true : false);
                if (!res)
                    return false;
                TempPos += nLen;
            }
            nIndex = WriteLen - (n * nLen);
            if (nIndex > 0)
            {
                Array.ConstrainedCopy(AData, n * nLen, AData1, 0, nIndex);
                // Only nIndex bytes are passed, so bytes of AData1 past the tail, left over from
                // the previous chunk, are not sent.
                AefResult = CHDE200_DLL.SetTable(_noid, TempPos, AData1, nIndex, _handle, 3000);
                res = ((AefResult == 0) ? true : false);
            }
            return res;
        }

        public bool SetTableHde200N(int MemPos, int WriteLen, byte[] AData, ref int ErrorCode)
        {
            int AefResult = -1;
            bool res = false;
            int nIndex;
            int i;
            int TempPos;
            int nLen = 512;
            byte[] AData1 = new byte[nLen];
            // The chunking matches SetTableHde200 exactly; only the CHDE200N_DLL entry point
            // differs.
            int n = WriteLen / nLen;
            TempPos = MemPos;
            for (i = 0; i < n; i++)
            {
                Array.ConstrainedCopy(AData, i * nLen, AData1, 0, nLen);
                AefResult = CHDE200N_DLL.SetTable(_noid, TempPos, AData1, AData1.Length, _handle, 3000);
                res = ((AefResult == 0) ? true : false);
                if (!res)
                    return false;
                TempPos += nLen;
            }
            nIndex = WriteLen - (n * nLen);
            if (nIndex > 0)
            {
                Array.ConstrainedCopy(AData, n * nLen, AData1, 0, nIndex);
                AefResult = CHDE200N_DLL.SetTable(_noid, TempPos, AData1, nIndex, _handle, 3000);
                res = ((AefResult == 0) ? true : false);
            }
            return res;
        }

        public bool SetTable(int MemPos, int WriteLen, byte[] AData, ref int ErrorCode)
        {
            bool res = false;
            int nIndex;
            int i;
            int TempPos;
            // Holds a 4-byte header plus one 512-byte chunk.
            byte[] AData1 = new byte[516];
            int n = WriteLen / 512;
            TempPos = MemPos;
            for (i = 0; i < n; i++)
            {
                // Bytes 0-1 carry only the low 16 bits of the target address, low byte first.
                AData1[0] = (byte)(TempPos & 0xFF);
                AData1[1] = (byte)(TempPos >> 8);
                AData1[2] = (byte)(0);
                // Bytes 2-3 give the chunk length, low byte first. A full chunk is 512 = 0x0200,
                // hence 0 then 2.
                AData1[3] = (byte)(2);
                Array.ConstrainedCopy(AData, i * 512, AData1, 4, 512);

                // The whole 516-byte buffer is always handed over, and the device learns the real
                // data length from header bytes 2-3.
                res = _MyDeviceAGC.DoSetTable(AData1, ref ErrorCode);
                if (!res)
                    return false;
                TempPos += 512;
            }
            nIndex = WriteLen - (n * 512);
            if (nIndex > 0)
            {
                AData1[0] = (byte)(TempPos & 0xFF);
                AData1[1] = (byte)(TempPos >> 8);
                // For example, MemPos 0x1000 with WriteLen 700 writes a first header of 00 10 00
                // 02, then the 188-byte tail at 0x1200 with header 00 12 BC 00.
                AData1[2] = (byte)(nIndex & 0xFF);
                AData1[3] = (byte)(nIndex >> 8);
                Array.ConstrainedCopy(AData, n * 512, AData1, 4, nIndex);
                // Bytes after 4 + nIndex still hold data from the previous chunk, or zeros if
                // there was none.
                res = _MyDeviceAGC.DoSetTable(AData1, ref ErrorCode);
            }
            return res;
        }
    }
}
