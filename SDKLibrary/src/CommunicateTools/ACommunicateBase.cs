/*
 * Provides the shared request and reply handling for device links: a 16 KB write buffer and a 16
 * KB read buffer, the connection and talk flags, and static frame validators that find one
 * complete reply inside the received bytes. A caller sends through Talk. Talk holds _ThisLock,
 * copies the request into _WriteBuffer and passes a validator to the subclass's RunTalking, which
 * returns the reply bytes. BeginTalk and EndTalk run the same RunTalking through the _Talking
 * delegate, which exists only after Initialize has run. On success, each validator writes the
 * frame's start and end indexes through its ref arguments.
 */
using System;

namespace SDKLibrary.CommunicateTools
{
    public abstract class ACommunicateBase : ICommunicate
    {
        #region Const 缓冲区 初试大小
        /// <summary>
        /// Size of both _WriteBuffer and _ReadBuffer. Talk and BeginTalk copy size bytes into
        /// _WriteBuffer, so a request longer than this makes Array.Copy throw.
        /// </summary>
        protected const int DEFAULT_BUFFER_LENGTH = 16384;
        /// <summary>
        /// Smallest byte count each validator accepts before it searches for a header. The same
        /// values appear in the length formulas; for example, GCU_CheckBuffer adds
        /// NCU_MIN_READ_LENGTH to its short length field.
        /// </summary>
        public const int GCU_MIN_READ_LENGTH = 14;
        public const int NCU_MIN_READ_LENGTH = 12;
        public const int RCU_MIN_READ_LENGTH = 13;
        public const int FENRIMEX_MIN_READ_LENGTH = 7;
        public const int RAC900_MIN_READ_LENGTH = 7;

        /// <summary>
        /// Header and terminator bytes the validators scan for. RAC900 and FENRIMEX frames share
        /// 0x7E, and RAC900 also expects 0x7E as the last received byte.
        /// </summary>
        public const int RAC900_HEAD_FLAG = 0x7E;
        public const int RAC900_RESPOND_FLAG = 0x7E;
        public const int GCU_HEAD_RESPONS_FLAG = 0x91;
        public const int RCU_HEAD_RESPONS_FLAG = 0x42;
        public const int FENRIMEX_HEAD_FLAG = 0x7E;
        public const int END_RESPONS_FLAG = 0x03;
        #endregion
        #region 成员变量

        /// <summary>
        /// Counts the valid request bytes at the front of _WriteBuffer; Talk and BeginTalk set it
        /// after copying.
        /// </summary>
        protected int _WriteSize = 0;// 发送数据安装的长度
        protected byte[] _WriteBuffer = new byte[DEFAULT_BUFFER_LENGTH];// 外发的数据
        protected int _ReadSize = 0;// 接收数据安装的长度
        protected byte[] _ReadBuffer = new byte[DEFAULT_BUFFER_LENGTH];        // 接受到的数据
        /// <summary>
        /// Held by Talk so that two synchronous calls cannot interleave their requests in
        /// _WriteBuffer; BeginTalk does not take it.
        /// </summary>
        protected object _ThisLock = new object();
        protected int _Timeout; // 通讯超时

        protected bool _IsConnected; // 真 已经连接 假 未连接
        protected bool _IsCMDSuccess; // 真 命令执行成功 假 命令执行失败
        /// <summary>
        /// Volatile so that IsTalking, read on another thread, sees the value set by BeginTalk and
        /// cleared by EndTalk; Talk itself never changes it.
        /// </summary>
        protected volatile bool _IsTalking; // 真 正在发送数据接受数据 假 未发送数据; 发送数据指令数据
        /// <summary>
        /// Delegate over RunTalking created by Initialize; BeginTalk and EndTalk invoke it
        /// asynchronously.
        /// </summary>
        protected TalkingJob _Talking;

        #endregion
        #region 构造析构函数

        protected ACommunicateBase()
        {
        }

        #endregion
        #region 属性

        public abstract string Position { get; }

        public bool IsConnected
        {
            get { return this._IsConnected; }
        }

        public bool IsCMDSuccess
        {
            get { return this._IsCMDSuccess; }
        }

        public bool IsTalking
        {
            get { return this._IsTalking; }
        }

        public abstract int Timeout { get; set; }

        #endregion
        #region 抽象方法

        public abstract bool Equals(string inTarget);
        public abstract bool Connect();
        public abstract void Close();
        protected abstract byte[] RunTalking(CheckFunction inCheckFun);
        
        #endregion

        #region 方法
        /// <summary>
        /// Resets the link to a disconnected, idle state and binds _Talking. Timeout is assigned
        /// through the abstract property, so the subclass setter runs here. Until this method runs,
        /// _Talking is null and BeginTalk throws.
        /// </summary>
        protected void Initialize(int inTimeout)
        {
            this.Timeout = inTimeout;
            Array.Clear(this._WriteBuffer, 0, DEFAULT_BUFFER_LENGTH);
            Array.Clear(this._ReadBuffer, 0, DEFAULT_BUFFER_LENGTH);
            this._IsConnected = false;
            this._IsTalking = false;
            this._IsCMDSuccess = false;
            this._Talking = new TalkingJob(this.RunTalking);
        }
        
        /// <summary>
        /// Returns null without sending when buffer is null or empty, or when the link is not
        /// connected. Otherwise the result comes straight from RunTalking, so a null from there
        /// also reaches the caller. offset plus size must lie within buffer, or Array.Copy throws.
        /// </summary>
        public byte[] Talk(byte[] buffer, int offset, int size, CheckFunction inCheckFun)
        {
            byte[] tRetControllerPack = null;
            if (buffer == null || buffer.Length == 0)
            {
                return tRetControllerPack;
            }
            if (!this._IsConnected)
            {
                return tRetControllerPack;
            }
            bool tLock = false;
            try
            {
                // The ref flag lets the finally block release the lock only if Monitor.Enter
                // actually took it.
                System.Threading.Monitor.Enter(this._ThisLock, ref tLock);
                // Clearing the whole buffer first means bytes from a longer earlier request never
                // trail the new one.
                Array.Clear(this._WriteBuffer, 0, this._WriteBuffer.Length);
                this._WriteSize = 0;
                System.Array.Copy(buffer, offset, this._WriteBuffer, 0, size);
                this._WriteSize = size;
                CommLibrary.clHamsDebug.doOutConsole("Talk send:" + BitConverter.ToString(this._WriteBuffer, 0,this._WriteSize).Replace("-"," "), CommLibrary.DebugTag.DefaultSDK);
                tRetControllerPack = RunTalking(inCheckFun);
            }
            finally
            {
                if (tLock) System.Threading.Monitor.Exit(this._ThisLock);
            }
            return tRetControllerPack;
        }

        /// <summary>
        /// Copies the request and starts RunTalking on the delegate; the reply is collected by
        /// passing the returned IAsyncResult to EndTalk. If anything here throws, _IsTalking is
        /// cleared again before the exception is rethrown.
        /// </summary>
        public virtual System.IAsyncResult BeginTalk(byte[] buffer, int offset,int size, CheckFunction inCheckFun,
            AsyncCallback callBack, Object state)
        {
            try
            {
                System.Array.Copy(buffer, offset, this._WriteBuffer, 0, size);
                this._WriteSize = size;
                this._IsTalking = true;
                return this._Talking.BeginInvoke(inCheckFun, callBack, state);
            }
            catch (Exception e)
            {
                this._IsTalking = false;
                throw e;
            }
        }

        /// <summary>
        /// Clears _IsTalking before EndInvoke, so IsTalking already reads false while this call is
        /// still waiting for the result. Exceptions thrown inside RunTalking surface here.
        /// </summary>
        public virtual byte[] EndTalk(IAsyncResult asyncResult)
        {
            if (asyncResult == null)
                throw new Exception("Arggument asyncResult can't be NULL");
            try
            {
                this._IsTalking = false;
                return this._Talking.EndInvoke(asyncResult);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        /// <summary>
        /// Clamps inValue into the range between the two bounds, whatever their order.
        /// GetSafeValueEx(50, 10, 0) swaps the bounds to GetSafeValue(50, 0, 10) and returns 10;
        /// GetSafeValueEx(-3, 0, 10) returns 0.
        /// </summary>
        public static int GetSafeValueEx(int inValue, int inRangeA, int inRangeB)
        {
            if (inRangeB < inRangeA)
                return GetSafeValue(inValue, inRangeB, inRangeA);
            else
                return GetSafeValue(inValue, inRangeA, inRangeB);
        }
        private static int GetSafeValue(int inValue, int inMin, int inMax)
        {
            return (inValue < inMin) ? inMin : ((inMax < inValue) ? inMax : inValue);
        }

        #region 数据验算 收到的数据是否合法
        /// <summary>
        /// GCU 数据验算 收到的数据是否合法
        /// </summary>
        /// <param name="inBuffer">收到的缓存</param>
        /// <param name="inLength">长度</param>
        /// <param name="inStartIndex">数组合法数据开始</param>
        /// <param name="inEndIndex">数组合法数据结束</param>
        /// <returns>假不合法，真合法</returns>
        public static bool GCU_CheckBuffer(byte[] inBuffer, int inLength, ref int outStartIndex, ref int outEndIndex)
        {
            bool tReturn = false;
            if (inLength < GCU_MIN_READ_LENGTH)
                return tReturn;

            // inBuffer must hold at least inLength bytes. Only the first 0x91 byte is taken as the
            // frame start; a later header is not tried if this one fails.
            int tStartIndex = -1;
            for (int i = 0; i < inLength; i++)
            {
                if (inBuffer[i] == GCU_HEAD_RESPONS_FLAG)
                {
                    tStartIndex = i;
                    break;
                }
            }
            if (tStartIndex < 0)
                return tReturn;

            // Requiring 14 bytes from the header keeps the length bytes at offsets 9 to 11 in
            // range.
            if ((inLength - tStartIndex) < GCU_MIN_READ_LENGTH)
                return tReturn;

            // In the short form, the byte at offset 9 plus 12 gives the terminator's offset. When
            // that byte is zero, offsets 10 (low) and 11 (high) hold a 16-bit length and 14 is
            // added instead. Example: header at 0 with byte 9 = 5 gives 17; byte 9 = 0 with bytes
            // 0x2C, 0x01 gives 300 + 14 = 314.
            int tValidLength = inBuffer[tStartIndex + 9] + NCU_MIN_READ_LENGTH;
            if (inBuffer[tStartIndex + 9] == 0)
            {
                int tEStar = (int)inBuffer[tStartIndex + 10];
                int tEEnds = (int)inBuffer[tStartIndex + 11];
                tValidLength = (tEEnds << 8 | tEStar) + GCU_MIN_READ_LENGTH;
            }
            // The 0x03 terminator must lie inside the received data, so inLength must exceed the
            // end offset. outEndIndex points at the terminator itself, so the range is inclusive:
            // header 0 with length 17 reports indexes 0 to 17, which is 18 bytes.
            if (((tStartIndex + tValidLength) < inLength) && inBuffer[tStartIndex + tValidLength] == END_RESPONS_FLAG)
            {
                outStartIndex = tStartIndex;
                outEndIndex = tStartIndex + tValidLength;
                tReturn = true;
            }
            return tReturn;
        }
        /// <summary>
        /// NCU 数据验算 收到的数据是否合法
        /// </summary>
        /// <param name="inBuffer">收到的缓存</param>
        /// <param name="inLength">长度</param>
        /// <param name="inStartIndex">数组合法数据开始</param>
        /// <param name="inEndIndex">数组合法数据结束</param>
        /// <returns>假不合法，真合法</returns>
        public static bool NCU_CheckBuffer(byte[] inBuffer, int inLength, ref int outStartIndex, ref int outEndIndex)
        {
            bool tReturn = false;
            if (inBuffer == null || inBuffer.Length <= 0 || inLength < NCU_MIN_READ_LENGTH)
                return tReturn;

            // Scans only the bytes that both the array and inLength cover, so an inLength larger
            // than the array cannot index past it.
            int tLength = inBuffer.Length < inLength ? inBuffer.Length : inLength;
            int tStartIndex = -1;

            // Looks for the four-byte signature 02 19 91 07. Stopping at tLength - 4 keeps i + 3
            // inside the data.
            for (int i = 0; i <= (tLength - 4); i++)
            {
                if ((inBuffer[i] == (Byte)0x02) 
                    && (inBuffer[i + 1] == (Byte)0x19) 
                    && inBuffer[i + 2] == (Byte)GCU_HEAD_RESPONS_FLAG 
                    && inBuffer[i + 3] == (Byte)0x07)
                {
                    tStartIndex = i;
                    break;
                }
            }
            if (tStartIndex < 0)
                return tReturn;

            // At least 12 bytes from the signature keep the length bytes at offsets 4 to 7 in
            // range.
            if ((tLength - tStartIndex) < NCU_MIN_READ_LENGTH)
                return tReturn;

            // Offsets 4 to 7 form a little-endian 32-bit payload length, and the 12 framing bytes
            // are added. Example: 10 00 00 00 gives 16 + 12 = 28, so with the signature at 0 the
            // frame needs tLength >= 28 and is reported as 0 to 28.
            int tValidLength = (int)inBuffer[tStartIndex + 7];
            tValidLength = (tValidLength << 8) + (int)inBuffer[tStartIndex + 6];
            tValidLength= (tValidLength << 8) + (int)inBuffer[tStartIndex + 5];
            tValidLength = (tValidLength << 8) + (int)inBuffer[tStartIndex + 4];
            tValidLength = tValidLength + NCU_MIN_READ_LENGTH;

            // Unlike the GCU check, no terminator byte is tested, and outEndIndex is one past the
            // last frame byte.
            if ((tStartIndex + tValidLength) <= tLength)
            {
                outStartIndex = tStartIndex;
                outEndIndex = tStartIndex + tValidLength;
                tReturn = true;
            }
            return tReturn;
        }
        /// <summary>
        /// RCU 数据验算 收到的数据是否合法
        /// </summary>
        /// <param name="inBuffer">收到的缓存</param>
        /// <param name="inLength">长度</param>
        /// <param name="inStartIndex">数组合法数据开始</param>
        /// <param name="inEndIndex">数组合法数据结束</param>
        /// <returns>假不合法，真合法</returns>
        public static bool RCU_CheckBuffer(byte[] inBuffer, int inLength, ref int outStartIndex, ref int outEndIndex)
        {
            bool tReturn = false;
            if (inLength < RCU_MIN_READ_LENGTH)
                return tReturn;

            // inBuffer must hold at least inLength bytes; only the first 0x42 byte is tried as the
            // header.
            int tStartIndex = -1;
            for (int i = 0; i < inLength; i++)
            {
                if (inBuffer[i] == RCU_HEAD_RESPONS_FLAG)
                {
                    tStartIndex = i;
                    break;
                }
            }
            if (tStartIndex < 0)
                return tReturn;

            if ((inLength - tStartIndex) < RCU_MIN_READ_LENGTH)
                return tReturn;

            // Byte 8 plus 11 gives the frame length; a zero there switches to a 16-bit length at
            // offsets 9 (low) and 10 (high) plus 13. Example: byte 8 = 4 gives 15. With the header
            // at 0, that needs inLength > 15 and inBuffer[13] == 0x03, and reports 0 to 15.
            int tValidLength = inBuffer[tStartIndex + 8] + 11;
            if (inBuffer[tStartIndex + 8] == 0)
            {
                int tEStar = (int)inBuffer[tStartIndex + 9];
                int tEEnds = (int)inBuffer[tStartIndex + 10];
                tValidLength = (tEEnds << 8 | tEStar) + RCU_MIN_READ_LENGTH;
            }

            // The 0x03 terminator sits two bytes before the computed end, and the end itself must
            // still be below inLength.
            if (((tStartIndex + tValidLength) < inLength) && inBuffer[tStartIndex + tValidLength - 2] == END_RESPONS_FLAG)
            {
                outStartIndex = tStartIndex;
                outEndIndex = tStartIndex + tValidLength;
                tReturn = true;
            }
            return tReturn;
        }

        public static bool FENRIMEX_CheckBuffer(byte[] _ReadBuffer,int _ReadSize, ref int ioStartIndex, ref int ioEndIndex)
        {
            bool tResult = false;
            if (_ReadSize < FENRIMEX_MIN_READ_LENGTH)
            {
                return tResult;
            }
            int tStartIndex = -1;
            for (int i = 0; i < _ReadSize; i++)
            {
                if (_ReadBuffer[i] == FENRIMEX_HEAD_FLAG)
                {
                    tStartIndex = i;
                    break;
                }
            }
            if (tStartIndex < 0)
            {
                return tResult;
            }
            if ((_ReadSize - tStartIndex) < FENRIMEX_MIN_READ_LENGTH)
            {
                return tResult;
            }

            // The byte after the 0x7E header counts the bytes that follow the header and that
            // count byte. Example: header at 3 with count 5 gives end 10, which needs _ReadSize >=
            // 10. A count of 0 fails the start + 2 < end test.
            int tEndPos = (int)_ReadBuffer[tStartIndex + 1] + (tStartIndex + 2);
            if ((tStartIndex + 2) < tEndPos && tEndPos <= _ReadSize)
            {
                ioStartIndex = tStartIndex;
                ioEndIndex = tEndPos;
                tResult = true;
            }
            return tResult;
        }
        public static bool RAC900_CheckBuffer(byte[] _ReadBuffer, int _ReadSize, ref int ioStartIndex, ref int ioEndIndex)
        {
            bool tResult = false;
            if (_ReadSize < RAC900_MIN_READ_LENGTH)
            {
                return tResult;
            }
            int tStartIndex = -1;
            for (int i = 0; i < _ReadSize; i++)
            {
                if (_ReadBuffer[i] == RAC900_HEAD_FLAG)
                {
                    tStartIndex = i;
                    break;
                }
            }
            if (tStartIndex < 0)
            {
                return tResult;
            }
            if ((_ReadSize - tStartIndex) < RAC900_MIN_READ_LENGTH)
            {
                return tResult;
            }

            // Only a 0x7E as the very last received byte marks the end, making all the received
            // data from the header onward the frame; otherwise the end is 0 and the test below
            // fails. Example: 10 bytes, header at 0 and byte 9 = 0x7E report 0 to 10.
            int tEndPos = (_ReadBuffer[_ReadSize - 1] == RAC900_RESPOND_FLAG) ? _ReadSize : 0;
            if ((tStartIndex + 2) < tEndPos && tEndPos <= _ReadSize)
            {
                ioStartIndex = tStartIndex;
                ioEndIndex = tEndPos;
                tResult = true;
            }
            return tResult;
        }
        #endregion
    }
}
