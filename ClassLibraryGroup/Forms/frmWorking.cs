/*
 * Builds a small fixed dialog in code, with a centered hint over a marquee bar, and closes it with
 * DialogResult.OK when its one-shot timer fires. The timer is started only in the Load handler, so
 * the wait is counted from when the box is shown, not from when it is constructed. The tick
 * handler stops the timer before closing so the close runs once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryGroup.Forms
{
    /// <summary>
    /// 作業中: a modal wait box that shows a hint and closes itself after the given milliseconds,
    /// e.g. while a controller erases its cards.
    /// </summary>
    public class frmWorking : Form
    {
        private Label lblHint;
        private ProgressBar pbWorking;
        private Timer tmrClose;

        public frmWorking(string sHint, int iMilliseconds)
        {
            lblHint = new Label();
            lblHint.Dock = DockStyle.Top;
            lblHint.Height = 40;
            lblHint.TextAlign = ContentAlignment.MiddleCenter;
            lblHint.Text = sHint;
            pbWorking = new ProgressBar();
            pbWorking.Dock = DockStyle.Bottom;
            pbWorking.Style = ProgressBarStyle.Marquee;
            tmrClose = new Timer();
            // Timer.Interval must be at least 1, so a zero or negative wait becomes 1 ms and the
            // box closes almost at once instead of throwing.
            tmrClose.Interval = Math.Max(1, iMilliseconds);
            tmrClose.Tick += new EventHandler(tmrClose_Tick);

            this.ClientSize = new Size(320, 70);
            this.Controls.Add(lblHint);
            this.Controls.Add(pbWorking);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box the user has no close button; the timer tick is what ends the
            // dialog.
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = sHint;
            this.Load += new EventHandler(frmWorking_Load);
        }

        private void frmWorking_Load(object sender, EventArgs e)
        {
            tmrClose.Start();
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            // Stopped first so no second tick arrives while the form is closing.
            tmrClose.Stop();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is not held in a components container, so it is disposed here with the
            // form.
            if (disposing) tmrClose.Dispose();
            base.Dispose(disposing);
        }
    }
}
