// Stand-in for QrCode.Net's QrCodeImgControl (Gma.QrCodeNet.Encoding.Windows.Forms), which no
// registry serves. Only what PelreVik uses: Text (the text to encode), Image (the QR code of that text)
// and the inherited Visible. The encoding is done by the served package QRCoder.
using System.Drawing;
using System.Windows.Forms;
using QRCoder;

namespace Gma.QrCodeNet.Encoding.Windows.Forms
{
    public class QrCodeImgControl : Control
    {
        public Image Image { get; private set; }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Image = null;
                if (!string.IsNullOrEmpty(value))
                {
                    using (QRCodeGenerator generator = new QRCodeGenerator())
                    using (QRCodeData data = generator.CreateQrCode(value, QRCodeGenerator.ECCLevel.M))
                    using (QRCode code = new QRCode(data))
                        Image = code.GetGraphic(4);
                }
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Image != null)
                e.Graphics.DrawImage(Image, 0, 0, ClientSize.Width, ClientSize.Height);
        }
    }
}
