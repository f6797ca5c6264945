/*
 * Embeds a frmDS form in this user control as a borderless child that fills panel1. The form is
 * built on Load, kept at the panel's size on each Resize, and its reloadself event is passed on as
 * reloaduc_click with this control as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using MultiLanguage;
namespace FendaLin
{
    public class ucDevice19 : HDLanguageUserControl
    {
        private Panel panel1;

        public frmDS acForm19 = null;

        public event EventHandler reloaduc_click;

        private IContainer components = null;

        public ucDevice19()
        {
            InitializeComponent();
        }
        private void ucDevice19_Load(object sender, EventArgs e)
        {
            // acForm19 stays null until Load runs, so a Resize before then leaves the form alone.
            acForm19 = new frmDS();
            acForm19.TopMost = false;
            acForm19.ControlBox = false;
            // A form can only be added to panel1.Controls once TopLevel is false; adding a
            // top-level form throws.
            acForm19.TopLevel = false;
            acForm19.FormBorderStyle = FormBorderStyle.None;
            // fills the panel as a maximized child form does on .NET (Mono leaves a maximized child form unpainted in places)
            acForm19.Dock = DockStyle.Fill;
            acForm19.StartPosition = FormStartPosition.Manual;
            acForm19.Location = new Point(1, 1);
            acForm19.Size = panel1.Size;
            acForm19.Visible = true;
            acForm19.reloadself += new EventHandler(acForm19_reloadself);
            panel1.Controls.Add(acForm19);
        }

        private void ucDevice19_Resize(object sender, EventArgs e)
        {
            if (acForm19 != null)
            {
                acForm19.Size = panel1.Size;
                acForm19.Focus();
            }
        }

        private void acForm19_reloadself(object sender, EventArgs e)
        {
            // With no subscriber the relay does nothing.
            if (reloaduc_click != null)
            {
                reloaduc_click(this,e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.SuspendLayout();
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(811, 439);
            this.panel1.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ucDevice19";
            this.Size = new Size(811, 439);
            this.Load += new EventHandler(this.ucDevice19_Load);
            this.Resize += new EventHandler(this.ucDevice19_Resize);
            this.ResumeLayout(false);
        }
    }
}
