/*
 * A DataGridView that paints each row's 1-based number in its row header after the row is drawn.
 * The header is widened to the number's width plus 25 pixels when narrower, and never narrowed.
 * The number is drawn 20 pixels in from the row's left edge and centred vertically.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommLibrary
{
    public class DGVShowSN : DataGridView
    {
        public DGVShowSN()
        {
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            string strSN = (e.RowIndex + 1).ToString();

            SizeF sizeF = e.Graphics.MeasureString(strSN, this.Font);

            if (this.RowHeadersWidth < (int)(sizeF.Width + 25))
                this.RowHeadersWidth = (int)(sizeF.Width + 25);

            Brush tmpBrush = SystemBrushes.ControlText;
  
            e.Graphics.DrawString(strSN,
                                  this.Font,   
                                  tmpBrush,
                                  e.RowBounds.Location.X + 20,
                                  e.RowBounds.Location.Y + (e.RowBounds.Height - sizeF.Height) / 2);
            base.OnRowPostPaint(e);
        }
    }
}
