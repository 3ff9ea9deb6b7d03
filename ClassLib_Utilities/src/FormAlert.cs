/*
 * A small always-on-top window that shows one alert message without blocking the caller. The same
 * instance can be shown again and again: closing it only hides it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    public class FormAlert : Form
    {
        private Label labMessage;
        private Button btnOK;

        public FormAlert()
        {
            this.labMessage = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.labMessage.Dock = DockStyle.Fill;
            this.labMessage.Padding = new Padding(10);
            this.labMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOK.Dock = DockStyle.Bottom;
            this.btnOK.Text = "OK";
            this.btnOK.Click += (s, e) => this.Hide();
            this.ClientSize = new Size(360, 150);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.AcceptButton = this.btnOK;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows message under title and returns at once; a window already showing takes the new
        /// text.
        /// </summary>
        public void ShowAlert(string message, string title)
        {
            this.labMessage.Text = message;
            this.Text = title;
            if (!this.Visible) this.Show();
            this.BringToFront();
        }

        /// <summary>
        /// The close box hides the window so it can be shown again.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
