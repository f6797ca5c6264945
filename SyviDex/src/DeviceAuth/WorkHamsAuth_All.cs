/*
 * Downloads a set of NormalCard entries to a controller reached through CRAC2400DLL.
 * doAuthThreadAll opens a channel with up to three attempts and wraps its handle in a CDeviceAGC.
 * It can send an initial write command, then packs each card with ConstructCard_2000 into a
 * 16-byte record in a growing buffer. Full batches are handed to MultiAddCard_CMD_W_5 or
 * MultiAddCard_CMD_W_22, which split them into device frames and retry each frame. Progress goes
 * out through onUpdate, and _locker serializes the frame senders on one instance.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using BusinessObjectAccess;

#endregion

namespace SyviDex.DeviceAuth
{
    public class WorkHamsAuth_All
    {
        /// <summary>
        /// Held by every MultiAddCard_* method around its whole frame loop, so two batches sent
        /// through the same instance do not interleave.
        /// </summary>
        private readonly object _locker = new object();
        /// <summary>
        /// OpenChannel writes the channel handle here through ref. The same value is later used to
        /// look up the communicate tool and to close the channel.
        /// </summary>
        private uint _handle = 0;

        public WorkHamsAuth_All()
        {
        }

        ~WorkHamsAuth_All()
        {
        }

        /// <summary>
        /// Raised with type "authdownload" and a message of the form
        /// address@channel@controllerid;text, for connection failures, progress and the end of a
        /// run.
        /// </summary>
        public event dothreadUpdate onUpdate;

        public event updatestatusOK updateOK;

        public event updatestatusFail updateFail;

        /// <summary>
        /// The result is false only when the channel cannot be opened. Send failures inside the
        /// batch methods are not reported back, so a run that reaches the end returns true.
        /// </summary>
        public bool doAuthThreadAll(clDeviceCommunicationInfo cDeviceInfo, NormalCard[] CardData, bool bInit, bool bUseCMD22,
                                    bool bIsSupport7Byte, int iCardLen16
            )
        {
            var num = cDeviceInfo.AuthLen;
            var text = string.Empty;
            var str = cDeviceInfo.Address;
            var channel = cDeviceInfo.AddressExt;
            var str1 = cDeviceInfo.Controllerid;
            var controllerTimeout = cDeviceInfo.ControllerTimeout;
            var num1 = 14;
            // The batch buffer starts at AuthLen * 14 + 1 bytes. numArray2 below starts at AuthLen
            // * 14 and is the one that actually collects records.
            int num2 = num*num1 + 1;
            var numArray = new byte[num2];
            var numArray1 = new byte[1024];
            var num3 = 0;
            var num4 = 0;
            var num5 = 0;
            var msg = "";
            var num6 = -1;
            // Tries to open the channel up to three times, with 100 ms between attempts. The
            // handle is closed after each failed attempt before retrying.
            do
            {
                num6 = -1;
                num6 = CRAC2400DLL.OpenChannel(str, Convert.ToInt32(channel), ref _handle);
                if (num6 == 0)
                {
                    break;
                }
                // The attempt number in the message is num5 before it is incremented, so the first
                // failure reports 0.
                if (onUpdate != null)
                    onUpdate("authdownload",
                        (str + "@" + channel + "@" + str1 + ";連線失敗，Code:" + num6.ToString("D4") + ",第" + num5.ToString("D1") + "次連線"));

                System.Threading.Thread.Sleep(100);
                CRAC2400DLL.CloseChannel(_handle);
                num5++;
            } while (num5 < 3);
            // After three failures num6 still holds the last nonzero code, and the method returns
            // without touching the device.
            if (num6 != 0)
                return false;
            var comm = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);
            // The controller id string is parsed as an int here. A non-numeric Controllerid throws
            // a FormatException, and the open channel is not closed.
            IDeviceAGC iDeviceAgc = new CDeviceAGC(comm, Convert.ToInt32(str1), null);
            var num7 = 0;
            var lis = new List<string>();
            var numArray2 = new byte[num*num1];
            var num8 = 0;
            var num9 = 0;

            if (bInit)
            {
                var numArray3 = new byte[5];
                numArray3[0] = 86;
                numArray3[2] = 2;
                byte[] numArray4 = new byte[256];
                var inputOffset = 0;
                // Sends write command 12 with a 5-byte payload whose bytes 0 and 2 are set and the
                // rest left zero. The result in num7 is not checked.
                iDeviceAgc.DoWriteCommand(12, numArray3, 5, ref num7);
                if (onUpdate != null)
                    onUpdate("authdownload", (str + "@" + channel + "@" + str1 + ";新增全部合法卡中..."));
            }
            var num10 = 0;
            var num11 = 0;
            var num12 = 0;
            foreach (var nc in CardData)
            {
                num12++;
                // The item length comes from the caller, not from the 16-byte record size. The
                // batch senders divide by it, so it must be nonzero.
                num11 = iCardLen16;
                // The flush check runs before the current card is appended, so a batch can pass
                // AuthLen * 13 by one record. Example with AuthLen 10: after 8 cards num9 is 128,
                // which is not above 130. The 9th card brings it to 144, and the buffer grows from
                // 140 to 144. The 10th card then triggers a flush of 9 records.
                if (num9 > num*13)
                {
                    num7 = 0;
                    if (!bUseCMD22) MultiAddCard_CMD_W_5(numArray2, num11, false, ref num7, iDeviceAgc);
                    else MultiAddCard_CMD_W_22(numArray2, num11, false, ref num7, iDeviceAgc);
                    num8 = 0;
                    num9 = 0;
                }

                var numArray5 = new byte[16];
                // The 16-byte target holds only 15 bytes after the leading 1: the 14 card bytes,
                // the constant 58 and timeIndex. The status byte falls outside the buffer.
                ConstructCard_2000(nc, numArray5);
                // Uses the buffer length (16), not ConstructCard_2000's return value (18), as the
                // record size.
                num8 = numArray5.Length;
                // The buffer only ever grows. With AuthLen 0 it starts empty, grows to 16 on the
                // first card, and every later card flushes one record.
                if (num8 + num9 > numArray2.Length) Array.Resize(ref numArray2, num8 + num9);

                Array.ConstrainedCopy(numArray5, 0, numArray2, num9, num8);
                num9 += num8;
                if (onUpdate != null)
                    onUpdate("authdownload",
                        (str + "@" + channel + "@" + str1 + ";1新增合法卡中..." + num12.ToString("D5") + "/" + CardData.Length.ToString("D5")));
            }
            // Sends the last partial batch. With an empty CardData nothing is sent, and the
            // channel is still closed below.
            if (num9 > 0)
            {
                num7 = 0;
                if (!bUseCMD22) MultiAddCard_CMD_W_5(numArray2, num11, false, ref num7, iDeviceAgc);
                else MultiAddCard_CMD_W_22(numArray2, num11, false, ref num7, iDeviceAgc);
                num8 = 0;
                num9 = 0;
                if (onUpdate != null)
                    onUpdate("authdownload",
                        (str + "@" + channel + "@" + str1 + ";2新增合法卡中..." + num12.ToString("D5") + "/" + CardData.Length.ToString("D5")));
            }
            // The communicate tool is closed before the channel handle it was obtained from.
            comm.Close();
            CRAC2400DLL.CloseChannel(_handle);
            if (onUpdate != null) onUpdate("authdownload", (str + "@" + channel + "@" + str1 + ";新增結束"));
            return true;
        }

        /// <summary>
        /// bReturn[0] is set to 1 and the 17-byte record is built in a local buffer, then copied
        /// into bReturn from index 1 as far as it fits. The method
        /// returns 18 (1 + 14 + 3). bReturn must hold at least one byte.
        /// </summary>
        public int ConstructCard_2000(NormalCard nCards, byte[] bReturn)
        {
            var numArray = new byte[64];
            var num1 = 1;
            var num2 = 1;
            bReturn[0] = Convert.ToByte(num1);
            var numArray2 = new byte[16];
            var numArray3 = new byte[16];
            var numArray4 = new byte[4];
            var num3 = 1;
            // bCard14 is read right after doGenCard14, so that call has to fill it before the
            // copy.
            nCards.doGenCard14();
            var bytes = Encoding.Default.GetBytes(nCards.CardID);
            var inputOffset = 0;
            // Record layout in the local buffer: 14 card bytes at 0–13, the byte 58 at 14,
            // timeIndex at 15 and status at 16, giving inputOffset 17.
            Array.Copy(nCards.bCard14, 0, numArray, inputOffset, 14);
            inputOffset = inputOffset + 14;
            numArray[inputOffset] = Convert.ToByte(58);
            inputOffset++;
            numArray[inputOffset] = Convert.ToByte(nCards.timeIndex);
            inputOffset++;
            numArray[inputOffset] = Convert.ToByte(nCards.status);
            inputOffset++;
            // The record lands at bReturn[1]. A buffer of length n receives min(17, n - 1) bytes,
            // so 18 bytes are needed to hold the full record.
            Array.Copy(numArray, 0, bReturn, 1, Math.Min(inputOffset, bReturn.Length - 1));
            num2 = num2 + inputOffset;
            num3++;
            return num2;
        }

        /// <summary>
        /// Sends one frame per item. The count step is 1, so each frame is exactly inItemLen bytes
        /// with no count prefix. Only a trailing partial item gets a count byte.
        /// </summary>
        private void MultiAddCard_CMD_W_5(byte[] inCardItems, int inItemLen, bool inDoInit, ref int sNow,
                                          IDeviceAGC _MyDeviceAGC)
        {
            lock (_locker)
            {
                uint num = 0;
                var num2 = inItemLen;
                var num3 = 1;
                var num4 = num3*num2;
                // Example with inItemLen 16 and a 144-byte buffer: num4 is 16, num5 is 9 full
                // frames and num9 is 0. Each frame is one record whose first byte is the 1 written
                // by ConstructCard_2000.
                var num5 = inCardItems.Length/num4;
                var numArray = new byte[num4];
                var num6 = 0;
                var num7 = 0;
                var num8 = 0;
                string text = null;
                string text2 = null;
                var flag = false;
                for (var i = 0; i < num5; i++)
                {
                    Array.ConstrainedCopy(inCardItems, i*num4, numArray, 0, num4);
                    num7++;
                    num8 = 0;
                    // Retries while the call reports failure. num8 reaches 6 on the sixth failed
                    // call, so at most six calls are made per frame. It stops earlier if sNow
                    // comes back 0.
                    while (!_MyDeviceAGC.DoMultiAddCard5_W(numArray, ref sNow))
                    {
                        num8++;
                        if (num8 > 5 || sNow == 0)
                        {
                            break;
                        }
                    }
                    // Pauses 10 ms between full frames. No pause follows the remainder frame.
                    System.Threading.Thread.Sleep(10);
                }
                var num9 = inCardItems.Length%num4;
                if (num9 > 0)
                {
                    if (num5 == 0)
                    {
                    }
                    // The remainder frame is one count byte plus the leftover bytes. The count is
                    // leftover / inItemLen, so with 16-byte items a 20-byte tail gives a count of
                    // 1 and a 21-byte frame.
                    Array.Resize(ref numArray, num9 + 1);
                    numArray[0] = (byte) (num9/inItemLen);
                    Array.ConstrainedCopy(inCardItems, inCardItems.Length - num9, numArray, 1, num9);
                    num7 += numArray[0];
                    num8 = 0;
                    while (!_MyDeviceAGC.DoMultiAddCard5_W(numArray, ref sNow))
                    {
                        num8++;
                        if (num8 > 5 || sNow == 0)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Packs as many items as fit in 254 bytes into each frame and puts the item count in the
        /// first byte.
        /// </summary>
        private void MultiAddCard_CMD_W_22(byte[] inCardItems, int inItemLen, bool inDoInit, ref int sNow,
                                          IDeviceAGC _MyDeviceAGC)
        {
            lock (_locker)
            {
                uint num = 0;
                var num2 = inItemLen;
                // Example with inItemLen 16: num3 is 15 items and num4 is 240 bytes, so a full
                // frame is 241 bytes. A 144-byte batch has no full frame and is sent as one
                // remainder frame with count 9. inItemLen above 254 makes num4 zero, and the
                // division below throws.
                var num3 = 254 / num2;
                var num4 = num3 * num2;
                var num5 = inCardItems.Length / num4;
                var numArray = new byte[num4 + 1];
                var num6 = 0;
                var num7 = 0;
                var num8 = 0;
                string text = null;
                string text2 = null;
                var flag = false;
                for (var i = 0; i < num5; i++)
                {
                    // Items are copied from offset 1, leaving byte 0 for the count written on the
                    // next line.
                    Array.ConstrainedCopy(inCardItems, i * num4, numArray, 1, num4);
                    numArray[0] = (byte)num3;
                    num7 += numArray[0];
                    num8 = 0;
                    // Retries the same way as the command-5 sender: up to six calls, or until sNow
                    // is 0.
                    while (!_MyDeviceAGC.DoMultiAddCard22_W(numArray, ref sNow))
                    {
                        num8++;
                        if (num8 > 5 || sNow == 0)
                        {
                            break;
                        }
                    }
                    System.Threading.Thread.Sleep(10);
                }
                var num9 = inCardItems.Length % num4;
                if (num9 > 0)
                {
                    if (num5 == 0)
                    {
                    }
                    // The reused frame buffer is shrunk to count byte plus leftover bytes, and
                    // then refilled from the tail of inCardItems.
                    Array.Resize(ref numArray, num9 + 1);
                    numArray[0] = (byte)(num9 / inItemLen);
                    Array.ConstrainedCopy(inCardItems, inCardItems.Length - num9, numArray, 1, num9);
                    num7 += numArray[0];
                    num8 = 0;
                    while (!_MyDeviceAGC.DoMultiAddCard22_W(numArray, ref sNow))
                    {
                        num8++;
                        if (num8 > 5 || sNow == 0)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same 254-byte framing as MultiAddCard_CMD_W_22 with DoMultiAddCard39. When
        /// inDoInit is set, it first calls DoInit(1) and waits 10 seconds.
        /// </summary>
        private void MultiAddCard_CMD_RW_39(byte[] inCardItems, int inItemLen, bool inDoInit, ref int sNow,
                                         IDeviceAGC _MyDeviceAGC)
        {
            lock (_locker)
            {
                uint num = 0;
                if (inDoInit)
                {
                    _MyDeviceAGC.DoInit(1, ref sNow);
                    System.Threading.Thread.Sleep(10000);
                }
                var num2 = inItemLen;
                var num3 = 254 / num2;
                var num4 = num3 * num2;
                var num5 = inCardItems.Length / num4;
                var numArray = new byte[num4 + 1];
                var num6 = 0;
                var num7 = 0;
                var num8 = 0;
                string text = null;
                string text2 = null;
                var flag = false;
                for (var i = 0; i < num5; i++)
                {
                    Array.ConstrainedCopy(inCardItems, i * num4, numArray, 1, num4);
                    numArray[0] = (byte)num3;
                    num7 += numArray[0];
                    num8 = 0;
                    // The loop repeats while the call returns true. It stops after six calls, or
                    // when sNow is 0.
                    while (_MyDeviceAGC.DoMultiAddCard39(numArray, ref sNow))
                    {
                        num8++;
                        if (num8 > 5 || sNow == 0)
                        {
                            break;
                        }
                    }
                    System.Threading.Thread.Sleep(10);
                }
                var num9 = inCardItems.Length%num4;
                if (num9 > 0)
                {
                    if (num5 == 0)
                    {
                    }
                    Array.Resize(ref numArray, num9 + 1);
                    numArray[0] = (byte) (num9/inItemLen);
                    Array.ConstrainedCopy(inCardItems, inCardItems.Length - num9, numArray, 1, num9);
                    num7 += numArray[0];
                    num8 = 0;
                    while (_MyDeviceAGC.DoMultiAddCard39(numArray, ref sNow))
                    {
                        num8++;
                        if (num8 > 5 || sNow == 0)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same framing, init step and loop condition as MultiAddCard_CMD_RW_39, but sends through
        /// DoMultiAddCard.
        /// </summary>
        private void MultiAddCard_CMD_RW_5(byte[] inCardItems, int inItemLen, bool inDoInit, ref int sNow,
                                          IDeviceAGC _MyDeviceAGC)
        {
            lock (_locker)
            {
                uint num = 0;
                if (inDoInit)
                {
                    _MyDeviceAGC.DoInit(1, ref sNow);
                    System.Threading.Thread.Sleep(10000);
                }
                var num2 = inItemLen;
                var num3 = 254 / num2;
                var num4 = num3 * num2;
                var num5 = inCardItems.Length / num4;
                var numArray = new byte[num4 + 1];
                var num6 = 0;
                var num7 = 0;
                var num8 = 0;
                string text = null;
                string text2 = null;
                var flag = false;
                for (var i = 0; i < num5; i++)
                {
                    Array.ConstrainedCopy(inCardItems, i * num4, numArray, 1, num4);
                    numArray[0] = (byte) num3;
                    num7 += numArray[0];
                    num8 = 0;
                    while (_MyDeviceAGC.DoMultiAddCard(numArray, ref sNow))
                    {
                        num8++;
                        if (num8 > 5 || sNow == 0)
                        {
                            break;
                        }
                    }
                    System.Threading.Thread.Sleep(10);
                }
                var num9 = inCardItems.Length%num4;
                if (num9 > 0)
                {
                    if (num5 == 0)
                    {
                    }
                    Array.Resize(ref numArray, num9 + 1);
                    numArray[0] = (byte) (num9/inItemLen);
                    Array.ConstrainedCopy(inCardItems, inCardItems.Length - num9, numArray, 1, num9);
                    num7 += numArray[0];
                    num8 = 0;
                    while (_MyDeviceAGC.DoMultiAddCard(numArray, ref sNow))
                    {
                        num8++;
                        if (num8 > 5 || sNow == 0)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the card's bUseF3 flag is set, and sends F3 as a single read/write
        /// command 31.
        /// </summary>
        private void AddCardWithFP_CMD_RW_31(NormalCard myCard, byte[] inCardItems, int inItemLen, bool inDoInit,
                                        ref int sNow, IDeviceAGC _MyDeviceAGC)
        {
            if (myCard.bUseF3)
            {
                var numArray = new byte[myCard.F3.Length + 1];
                var numArray1 = new byte[16];
                var outputDataLen = 0;
                // The frame is a count byte of 1 followed by all of F3. Up to 16 reply bytes go
                // into numArray1.
                numArray[0] = 1;
                Array.ConstrainedCopy(myCard.F3, 0, numArray, 1, myCard.F3.Length);
                var num2 = 0;
                var returnByte = 0;
                // Repeats while DoReadWrite returns true, up to six calls, or until returnByte is
                // 0.
                while (_MyDeviceAGC.DoReadWrite(31, numArray, numArray1, ref outputDataLen, ref returnByte))
                {
                    num2++;
                    if (num2 > 5 || returnByte == 0)
                    {
                        break;
                    }
                }
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Signature used by onUpdate: a type tag and a message string.
        /// </summary>
        public delegate void dothreadUpdate(string type, string msg);

        public delegate void updatestatusFail(NormalCard nCard);

        public delegate void updatestatusOK(NormalCard nCard);
    }
}
