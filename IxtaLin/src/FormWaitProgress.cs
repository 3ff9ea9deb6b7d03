/*
 * Small progress window shown while the program starts, closes or builds a report: a title, a
 * message line, a progress bar the caller drives and a Cancel button that closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaLin
{
    public class FormWaitProgress : Form
    {
        public ProgressBar progressBar1;
        public Button btnCancel;
        private Label labMessage;

        public FormWaitProgress()
        {
            InitializeComponent();
        }

        public void SetTitle(string title)
        {
            this.Text = title;
        }

        /// <summary>
        /// Shows the message and repaints at once, since the caller keeps the UI thread busy.
        /// </summary>
        public void SetMessage(string msg)
        {
            labMessage.Text = msg;
            Refresh();
        }

        private void InitializeComponent()
        {
            this.labMessage = new Label();
            this.progressBar1 = new ProgressBar();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.labMessage.Location = new Point(12, 12);
            this.labMessage.Size = new Size(360, 36);
            this.progressBar1.Location = new Point(12, 52);
            this.progressBar1.Size = new Size(360, 20);
            this.btnCancel.Location = new Point(297, 80);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += delegate { Close(); };
            this.ClientSize = new Size(384, 112);
            this.Controls.AddRange(new Control[] { labMessage, progressBar1, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
