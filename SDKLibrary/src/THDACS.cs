/*
 * Exposes functions of the native HDACS library to managed code as static P/Invoke methods, in
 * channel calls with the hac prefix and NCU socket calls with the hs prefix. An open call
 * (hacOpenChannelEX, OpenChannel, OpenChannelEX or hsNCUOpenSocket) writes a UInt32 handle through
 * its ref parameter, and the other calls take that handle by value as hComm; CloseChannel and
 * hsNCUCloseSocket take it as their only argument. Data moves through caller-allocated byte[]
 * buffers that the native side reads or fills, with sizes passed as ints or, where the native side
 * reports a size back, as ref ints. Two managed wrappers adapt a ref byte[] signature onto plain
 * byte[] native exports.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SDKLibrary {
    /// <summary>
    /// The class keeps no state, so the handle produced by an open call is the caller's to store
    /// and to pass to every later call.
    /// </summary>
    public static class THDACS {

        #region ByDLL
        /// <summary>
        /// This reaches the same native export as OpenChannelEX below and differs only in its int
        /// timeout where that one has UInt32; both are 32 bits wide, so -1 here passes the same
        /// bits as 0xFFFFFFFF there.
        /// </summary>
        [DllImport("HDACS.DLL")] public static extern int hacOpenChannelEX(string sCommiPort, int cardinal, int iCheckStatus, ref UInt32 hComm, int iTimeout);
        /// <summary>
        /// On return hComm holds the handle that later calls take by value; the ref makes the
        /// marshaller copy the native write back into the caller's variable.
        /// </summary>
        [DllImport("HDACS.dll", EntryPoint = "hacOpenChannel")] public static extern int OpenChannel(string sCommiPort, int cardinal, ref UInt32 hComm);
        /// <summary>
        /// stRecord is a caller buffer that the DLL writes into, so it must be allocated before the
        /// call; iRecord is passed by reference so the native side can both read and update it.
        /// </summary>
        [DllImport("HDACS.dll", EntryPoint = "hacPolling")] public static extern int Polling(int iNodeId, int iPrevRecord, byte[] stRecord, ref int iRecord, UInt32 hComm, int iTimeout, int iCardType);
        [DllImport("HDACS.dll", EntryPoint = "hacCloseChannel")] public static extern int CloseChannel(UInt32 hComm);
        /// <summary>
        /// cDate and cTime are caller buffers that the DLL fills, while SetDateTime below sends
        /// date and time as strings, which the default ANSI marshalling passes as null-terminated
        /// single-byte copies.
        /// </summary>
        [DllImport("HDACS.dll", EntryPoint = "hacGetDateTime")] public static extern int GetDateTime(int iNodeID, byte[] cDate, byte[] cTime, UInt32 hComm , int iTimeout);
        [DllImport("HDACS.dll", EntryPoint = "hacSetDateTime")] public static extern int SetDateTime(int iNodeID,  string cDate, string cTime, UInt32 hComm , int iTimeout);
        [DllImport("HDACS.dll", EntryPoint = "hacGetVersion")] public static extern int GetVersion(int iNodeID, byte[] cData, UInt32 hComm , int iTimeout);
        /// <summary>
        /// Under the default ANSI character set each char argument crosses as one byte rather than
        /// as a two-byte UTF-16 unit.
        /// </summary>
        [DllImport("HDACS.dll", EntryPoint = "hacRelayAction")] public static extern int RelayAction(int iNodeID, char cAction, char cMask, UInt32 hComm , int iTimeout);
        /// <summary>
        /// The string lengths are passed separately from the strings themselves, so a caller must
        /// keep each length consistent with the text it sends.
        /// </summary>
        [DllImport("HDACS.dll", EntryPoint = "hacAddCard")] public static extern int AddCard(int iNodeID, string cCardNo, int iCardLen, string ipassword, int passlen, int iTimeZone, char cStatus, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacAddCardEX(int iNodeID, string cCardNo, int iCardLen, string ipassword, int passlen, string cName, int iNameLen, int iTimeZone, char cStatus, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll", EntryPoint = "hacDelCard")] public static extern int DelCard(int iNodeID,  string cCardNo, int iCardLen, UInt32 hComm, int iTimeout);
        /// <summary>
        /// iRAMAddr and iRAMLen select the region; cRAMData is a caller buffer the DLL writes into,
        /// and iReceiveDataLen is passed by reference so that the received count can come back.
        /// </summary>
        [DllImport("HDACS.dll", EntryPoint = "hacGetRAMData")] public static extern int GetRAMData(int iNodeID, byte[] cRAMData, ref int iReceiveDataLen, int iRAMAddr, int iRAMLen, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll", EntryPoint = "hacSetRAMData")] public static extern int SetRAMData(int iNodeID, byte[] cRAMData, int iRAMAddr, int iRAMLen, UInt32 hComm, int iTimeout);
        // RAC-2000 EEPROM, RAC-2000G (Z) cards and the open call with an unsigned timeout, which the RAC-2000 downloads (ElvaNex, IxleLix) and monitor (CaldeVik) call.
        [DllImport("HDACS.dll", EntryPoint = "hacGetEEData")] public static extern int GetEEData(int iNodeID, byte[] cEEData, ref int iReceiveDataLen, int iEEAddr, int iEELen, UInt32 hComm, int iTimeout);
        /// <summary>
        /// This is the write form of GetEEData: data, address and length all go by value, and there
        /// is no received-length parameter.
        /// </summary>
        [DllImport("HDACS.dll", EntryPoint = "hacSetEEData")] public static extern int SetEEData(int iNodeID, byte[] cEEData, int iEEAddr, int iEELen, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll", EntryPoint = "hacAddZCard")] public static extern int AddZCard(int iNodeID, string cCardNo, int iCardLen, string ipassword, int passlen, char cStatus, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll", EntryPoint = "hacDelZCard")] public static extern int DelZCard(int iNodeID, string cCardNo, int iCardLen, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll", EntryPoint = "hacOpenChannelEX")] public static extern int OpenChannelEX(string sCommiPort, int cardinal, int iCheckStatus, ref UInt32 hComm, UInt32 iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacGetSensor(int iNodeID, ref int iSensor, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacGetFlashData(int iNodeID,  byte[] cFlashData, ref int iReceiveDataLen, int iFlashAddr, int iFlashLen, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacSetFlashData(int iNodeID, byte[] cFlashData, int iFlashAddr, int iFlashLen, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacGetParaData(int iNodeID , byte[] cFlashData, ref int iReceiveDataLen,  UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacSetParaData(int iNodeID , byte[] cFlashData,  int iFlashLen,  UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacGetSysParaData(int iNodeID , byte[] cFlashData, ref int iReceiveDataLen, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacSetSysParaData(int iNodeID , byte[] cFlashData, int iFlashLen, UInt32 hComm, int iTimeout);
        /// <summary>
        /// All five Mifare settings come back as ref ints written by the DLL, while hacSetMifare
        /// below takes the same five by value plus the cKeyValue buffer.
        /// </summary>
        [DllImport("HDACS.dll")] public static extern int hacGetMifare(int iNodeID, ref int iKeyType, ref int iBlock, ref int iStartDigit , ref int iDigitLength, ref int iCompact , UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacSetMifare(int iNodeID, int iKeyType, int iBlock, int iStartDigit , int iDigitLength, int iCompact, byte[] cKeyValue, UInt32 hComm, int iTimeout);
        /// <summary>
        /// cReceiveData is declared ref byte[] for callers, but the buffer itself reaches the DLL as
        /// a plain pointer, like the byte[] buffers used elsewhere. hacHWRWCommandCCH declares it the same way.
        /// </summary>
        public static int hacHWRWCommand(int iNodeID, int iIndex, byte[] cSendData, int iSendDataLen, ref byte[] cReceiveData, ref int iReceiveLen, UInt32 hComm, int iTimeout) {
            // The array object is handed over, not a reference to the variable, so the pinned
            // array receives the native writes in place; cReceiveData is never reassigned, so
            // afterwards the caller's variable still points at the same array.
            return hacHWRWCommandRaw(iNodeID, iIndex, cSendData, iSendDataLen, cReceiveData, ref iReceiveLen, hComm, iTimeout);
        }
        /// <summary>
        /// This is private, so callers reach the export only through the ref byte[] wrapper above.
        /// </summary>
        [DllImport("HDACS.dll", EntryPoint = "hacHWRWCommand")] private static extern int hacHWRWCommandRaw(int iNodeID, int iIndex, byte[] cSendData, int iSendDataLen, byte[] cReceiveData, ref int iReceiveLen, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacInitial(int iNodeID, int iDeviceType, int iClearFlag, UInt32 hComm, int iTimeout);
        //##################  指紋機
        [DllImport("HDACS.dll")] public static extern int hacFingerPrinterInsertMultiUser(int iNodeID, UInt32 hComm, int CardLen, int MsgLen, int iRecord, byte[] tRecord, ref int iReturnCode, int iTimeOut);
        /// <summary>
        /// Like the other fingerprint calls, this one puts hComm second and the timeout last and
        /// reports an extra code through ref iReturnCode; both fingerprint buffers are allocated by
        /// the caller.
        /// </summary>
        [DllImport("HDACS.dll")] public static extern int hacFingerPrinterQueryUser(int iNodeID, UInt32 hComm, int CardLen, string cCardNo, byte[] cFingerPrinterData1, byte[] cFingerPrinterData2, ref int iCardFormatLen, ref int iReturnCode, int iTimeOut);
        //##################  MCU
        [DllImport("HDACS.dll")] public static extern int hac34AddCardByArray(int iNodeID,  byte[] inBuff, int isDel , UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hac34DelAllCard(int iNodeID, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hac34DelCard(int iNodeID,  string cCardNumber, int CardNumberLen, UInt32 hComm, int iTimeout);
        /// <summary>
        /// cBinFilename crosses as an ANSI path string, and ref iReturnCode carries a second code
        /// next to the int return.
        /// </summary>
        [DllImport("HDACS.dll")] public static extern int hacDumpLegalCard(int iNodeID, UInt32 hComm, string cBinFilename, ref int iReturnCode, int iTimeOut);

        /// <summary>
        /// Here cStatus is an int, whereas AddCard above takes a char, so this status crosses as
        /// four bytes rather than one.
        /// </summary>
        [DllImport("HDACS.dll")] public static extern int hacAddCardFingerPrint(int iNodeID, string cCardNo, int iCardLen, string cPassword, int iPassLen, int iTimeZone, int cStatus, byte[] cFingerPrinterData1, byte[] cFingerPrinterData2, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacAddCardFingerPrintEx(int iNodeID, string cCardNo, int iCardLen, string cPassword, int iPassLen, string cName, int iNameLen, int iTimeZone, int cStatus, byte[] cFingerPrinterData1, byte[] cFingerPrinterData2, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacGetAgentCode(int iNodeID, byte[] cAgentData, ref int iAgentDataLen, UInt32 hComm, int iTimeout);
        [DllImport("HDACS.dll")] public static extern int hacSetAgentCode(int iNodeID, byte[] cAgentData, int iAgentDataLen, UInt32 hComm, int iTimeout);

        /// <summary>
        /// These three fingerprint calls take a UInt32 timeout, unlike the int timeout of the other
        /// fingerprint calls.
        /// </summary>
        [DllImport("HDACS.dll")] public static extern int hacFingerPrinterQueryMasterFP(int iNodeID, UInt32 hComm, byte[] cFingerPrinterData1, byte[] cFingerPrinterData2, ref int iReturnCode, UInt32 iTimeOut);
        [DllImport("HDACS.dll")] public static extern int hacFingerPrinterUpdateMasterFP(int iNodeID, UInt32 hComm, byte[] cFingerPrinterData1, byte[] cFingerPrinterData2, ref int iReturnCode, UInt32 iTimeOut);
        [DllImport("HDACS.dll")] public static extern int hacFingerPrinterDeleteFP(int iNodeID, UInt32 hComm, ref int iReturnCode, UInt32 iTimeOut);

        /// <summary>
        /// vailddate is an extra caller buffer added after the timeout; the rest of the argument
        /// list matches hacAddCardFingerPrint.
        /// </summary>
        [DllImport("HDACS.dll")] public static extern int hacAddCardFingerPrintVaild(int iNodeID, string cCardNo, int iCardLen, string cPassword, int iPassLen, int iTimeZone, int cStatus, byte[] cFingerPrinterData1, byte[] cFingerPrinterData2, UInt32 hComm, int iTimeout, byte[] vailddate);
        [DllImport("HDACS.dll")] public static extern int hacAddCardFingerPrintVaildEx(int iNodeID, string cCardNo, int iCardLen, string cPassword, int iPassLen, string cName, int iNameLen, int iTimeZone, int cStatus, byte[] cFingerPrinterData1, byte[] cFingerPrinterData2, UInt32 hComm, int iTimeout, byte[] vailddate);

        //##################  HPNCU
        [DllImport("HDACS.dll")] public static extern int hsNCUOpenSocket(ref UInt32 hComm, string cNCUIP, int iMode, UInt32 iTimeout);
        /// <summary>
        /// Besides this call, hsNCUOpenSocket and hsReceiveACK, each hs call also takes a ref
        /// iReturnCode and a UInt32 timeout.
        /// </summary>
        [DllImport("HDACS.dll")] public static extern int hsNCUCloseSocket(UInt32 hComm);
        [DllImport("HDACS.dll")] public static extern int hsLoginNCU(UInt32 hComm, int iMode, string cPassword, ref int iReturnCode, UInt32 iTimeout);
        [DllImport("HDACS.dll")] public static extern int hsLogoutNCU(UInt32 hComm, int iMode, ref int iReturnCode, UInt32 iTimeout);
        /// <summary>
        /// Every field of one log entry comes back through a caller buffer or a ref int, so cDate,
        /// cTime and cCardNo must be allocated before the call.
        /// </summary>
        [DllImport("HDACS.dll")] public static extern int hsReceiveLog(UInt32 hComm, int iType, ref int iDeviceID, byte[] cDate, byte[] cTime, ref int iStatus, byte[] cCardNo, ref int iCardCode, ref int iEvent, ref int iReturnCode, UInt32 iTimeout);
        /// <summary>
        /// This returns the entry as raw bytes in stRecord with its size in iRecord, instead of the
        /// field-by-field outputs of hsReceiveLog.
        /// </summary>
        [DllImport("HDACS.dll")] public static extern int hsReceiveRecord(UInt32 hComm, int iType, byte[] stRecord, ref int iRecord, ref int iReturnCode, UInt32 iTimeout);
        [DllImport("HDACS.dll")] public static extern int hsReceiveACK(UInt32 hComm, byte cPacketNo);
        [DllImport("HDACS.dll")] public static extern int hsWriteNCUDateTime(UInt32 hComm, string cDate, string cTime, ref int iReturnCode, UInt32 iTimeout);
        [DllImport("HDACS.dll")] public static extern int hsReadNCUDateTime(UInt32 hComm, byte[] cDate, byte[] cTime, ref int iReturnCode, UInt32 iTimeout);
        [DllImport("HDACS.dll")] public static extern int hsGetNCUInfo(UInt32 hComm, byte[] cInfoData, ref int iInfoLen, ref int iReturnCode, UInt32 iTimeout);
        [DllImport("HDACS.dll")] public static extern int hsSetDeivePollingID(UInt32 hComm, byte[] cPollData, int iPollLen, ref int iReturnCode, UInt32 iTimeout);
        [DllImport("HDACS.dll")] public static extern int hsGetDeivePollingID(UInt32 hComm, byte[] cPollData, ref int iPollLen, ref int iReturnCode, UInt32 iTimeout);
        [DllImport("HDACS.dll")] public static extern int hsInitialNCU(UInt32 hComm, byte cInitFlag, ref int iReturnCode, UInt32 iTimeout);
        [DllImport("HDACS.dll")] public static extern int hsDeleteUserRecord(UInt32 hComm, int iCompressed, int iCardLen, byte[] cCardNo, ref int iReturnCode, UInt32 iTimeout);
        /// <summary>
        /// cSendData and iSendLen go out, while cReceiveData is filled and iReceiveLen is passed by
        /// reference so the received size can come back; iFunction is forwarded as given.
        /// </summary>
        [DllImport("HDACS.dll")] public static extern int hsNCUSet(UInt32 hComm, int iFunction, byte[] cSendData, int iSendLen, byte[] cReceiveData, ref int iReceiveLen, ref int iReturnCode, UInt32 iTimeout);
        /// <summary>
        /// iWriteTimeOut is an int separate from the trailing UInt32 iTimeout, so this call and
        /// hsReadDevice each carry two timeouts.
        /// </summary>
        [DllImport("HDACS.dll")] public static extern int hsWriteDevice(UInt32 hComm, int iDeviceID, int iWriteTimeOut, int iIndex, byte[] cSendData, int iSendLen, ref int iReturnCode, UInt32 iTimeout);
        [DllImport("HDACS.dll")] public static extern int hsReadDevice(UInt32 hComm, int iDeviceID, int iReadTimeOut, int iIndex, byte[] cReadData, ref int iReadLen, ref int iReturnCode, UInt32 iTimeout);
        /// <summary>
        /// This has the same shape as hacHWRWCommand with an iRWType in front, and it hands the
        /// array object through to the private export in the same way.
        /// </summary>
        public static int hacHWRWCommandCCH(int iRWType, int iNodeID, int iIndex, byte[] cSendData, int iSendDataLen, ref byte[] cReceiveData, ref int iReceiveLen, UInt32 hComm, int iTimeout) {
            return hacHWRWCommandCCHRaw(iRWType, iNodeID, iIndex, cSendData, iSendDataLen, cReceiveData, ref iReceiveLen, hComm, iTimeout);
        }
        [DllImport("HDACS.dll", EntryPoint = "hacHWRWCommandCCH")] private static extern int hacHWRWCommandCCHRaw(int iRWType, int iNodeID, int iIndex, byte[] cSendData, int iSendDataLen, byte[] cReceiveData, ref int iReceiveLen, UInt32 hComm, int iTimeout);
        #endregion
    }
}
