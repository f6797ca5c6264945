using System;
using System.Windows.Forms;
using CommLibrary;

namespace ClassLibraryGroup.DraromexUC
{
    /// <summary>
    /// Mifare 讀卡參數: the reader's 10-byte Mifare block, shown and edited as hex. Inx is where
    /// the block starts in a device buffer that carries more than one block.
    /// </summary>
    public class ucMifare : ucTemplate
    {
        public const int BLOCK_LEN = 10;
        private TextBox txtMifare = new TextBox();
        private int _Inx = 0;

        public ucMifare()
        {
            txtMifare.Name = "txtMifare";
            txtMifare.Dock = DockStyle.Top;
            txtMifare.Text = CommMsg.Bytes2HexStr(new byte[BLOCK_LEN], false);
            Controls.Add(txtMifare);
        }

        public int Inx
        {
            get { return _Inx; }
            set { _Inx = value; }
        }

        /// <summary>The block as edited (missing bytes are 0).</summary>
        public byte[] DataOutput()
        {
            byte[] bOut = new byte[BLOCK_LEN];
            byte[] bText = CommMsg.HexStrToBytes(txtMifare.Text.Replace(" ", ""));
            Array.Copy(bText, bOut, Math.Min(bText.Length, BLOCK_LEN));
            return bOut;
        }

        /// <summary>Puts the block into the device buffer at Inx.</summary>
        public void DataOutput(ref byte[] ioData)
        {
            byte[] b = DataOutput();
            Array.Copy(b, 0, ioData, Inx, Math.Min(b.Length, ioData.Length - Inx));
        }

        /// <summary>Shows the block at the start of inData.</summary>
        protected void ShowBlock(byte[] inData, int iStart)
        {
            byte[] b = new byte[BLOCK_LEN];
            if (inData != null && iStart < inData.Length)
                Array.Copy(inData, iStart, b, 0, Math.Min(BLOCK_LEN, inData.Length - iStart));
            txtMifare.Text = CommMsg.Bytes2HexStr(b, false);
        }
    }
}

namespace ClassLibraryGroup.DraromexUC.HTA860
{
    /// <summary>
    /// Mifare 讀卡參數 of the HTA-860 family and the Universal terminals (IsUni), whose commands
    /// carry the block alone.
    /// </summary>
    public class uc86MifareReader : ucMifare
    {
        private bool _IsUni = false;

        public bool IsUni
        {
            get { return _IsUni; }
            set { _IsUni = value; }
        }

        public void DataInputUni(byte[] inData)
        {
            ShowBlock(inData, 0);
        }

        public byte[] DataOutputUni()
        {
            return DataOutput();
        }
    }

    /// <summary>Mifare 背面 (the card's second block) of the HTA-860 family.</summary>
    public class uc86MifareBack : ucMifare
    {
    }
}
