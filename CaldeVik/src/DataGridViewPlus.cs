using System.Windows.Forms;

namespace CaldeVik
{
    /// <summary>
    /// The monitor's swipe grid: a DataGridView drawn double-buffered, so the rows that the
    /// polling adds do not flicker.
    /// </summary>
    public class DataGridViewPlus : DataGridView
    {
        public DataGridViewPlus()
        {
            DoubleBuffered = true;
        }
    }

    /// <summary>WriteToImage through Invoke (a HAC-990 swipe photo saved from the polling thread).</summary>
    public delegate string WriteToImageCallBack(string sDeviceL1, string sEventDateTime, string sCardId, string sPhoto);
}
