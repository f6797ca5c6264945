/*
 * A hidden bordered label that startShow shows in front of its siblings. A one-second timer counts
 * ITimer down, and when it reaches 0 the ITimer setter stops the timer and hides the control.
 * Setting ITimer to 0 from outside hides it at once. If ITimer is 0 or less when startShow runs,
 * the message stays up until ITimer is set to 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommLibrary
{
    /// <summary>
    /// A wait message over a screen's work (frmDirectDownload's "loading" notice): startShow shows
    /// SMessage in front for ITimer seconds (9999 holds it); setting ITimer to 0 takes it away.
    /// </summary>
    public class ucShowMessage : UserControl
    {
        private readonly Label lblMessage = new Label();
        /// <summary>
        /// One tick per second, so ITimer counts seconds.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 1000 };
        private int _iTimer;

        public ucShowMessage()
        {
            lblMessage.Name = "lblMessage";
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblMessage);
            BorderStyle = BorderStyle.FixedSingle;
            Visible = false;
            timer.Tick += timer_Tick;
        }

        public string SMessage
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public int ITimer
        {
            get { return _iTimer; }
            set
            {
                _iTimer = value;
                if (_iTimer == 0)
                {
                    timer.Stop();
                    Visible = false;
                }
            }
        }

        public void startShow()
        {
            Visible = true;
            BringToFront();
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // E.g. ITimer 3: the ticks leave 2, then 1, and the third reaches 0 and goes through
            // the setter, so stopping and hiding happen in one place.
            if (_iTimer > 0 && --_iTimer == 0) ITimer = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is not in a components container, so it is disposed here.
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
