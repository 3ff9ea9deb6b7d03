/*
 * Modal window that shows a rich text file, or a plain message, read only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaLin
{
    public class FormShowRTF : Form
    {
        private RichTextBox rtbText;
        private Button btnOK;

        public FormShowRTF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the RTF file and shows it modally with the given title.
        /// </summary>
        public void ShowFile(string path, string title)
        {
            // A missing file or one that is not rich text makes LoadFile throw before the title is
            // set, so the dialog is then not shown.
            rtbText.LoadFile(path, RichTextBoxStreamType.RichText);
            this.Text = title;
            // ShowDialog blocks until OK or close, and a form closed from ShowDialog is hidden
            // rather than disposed, so the caller may show it again.
            ShowDialog();
        }

        public void ShowMessage(string text, string title)
        {
            // Setting Text replaces any rich text left by an earlier ShowFile on the same
            // instance.
            rtbText.Text = text;
            this.Text = title;
            ShowDialog();
        }

        private void InitializeComponent()
        {
            this.rtbText = new RichTextBox();
            this.btnOK = new Button();
            this.rtbText.Location = new Point(12, 12);
            this.rtbText.Size = new Size(480, 300);
            this.rtbText.ReadOnly = true;
            this.rtbText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnOK.Location = new Point(417, 320);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(504, 352);
            this.Controls.AddRange(new Control[] { rtbText, btnOK });
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
