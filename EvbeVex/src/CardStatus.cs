using System;

namespace EvbeVex
{
    /// <summary>
    /// Card kinds of NormalCard.status that the add-card 2201 payloads write as their status item;
    /// each value is the status byte the device stores for that kind (any other status is sent as
    /// 0x81).
    /// </summary>
    public enum CardStatus
    {
        一般卡 = 3,
        強制卡 = 8,
        禁用卡 = 9
    }

    /// <summary>
    /// Item codes of the card-authority items (code, 2-byte little-endian length, data) in the
    /// 2201 add-card payloads and the 2203 read-card replies.
    /// </summary>
    public enum ParamAuth
    {
        卡片姓名 = 0x04,   //顯示訊息 (2203)
        有效期限 = 0x09,   //10 bytes, as clUniRAC510 writes it
        特徵資料一 = 0x80, //特徵值51版
        特徵資料二 = 0x81, //特徵值52版
        進場相片一 = 0x90  //大頭照
    }
}
