/*
 * Tells the user that no capillary array serial number is set. OK means the user will enter it
 * now (the caller opens the device settings), Cancel gives up; a link opens the manual chapter on
 * the capillary array.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxtaLin
{
    public class FormAskForCapSN : Form
    {
        private Label labMessage;
        private LinkLabel linkManual;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Holds the combined path of the manual chapter; it stays empty until SetFilePaths is
        /// called.
        /// </summary>
        private string manualFile = "";

        public FormAskForCapSN()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Names the manual chapter that the link opens.
        /// </summary>
        public void SetFilePaths(string folder, string file)
        {
            // Null parts are turned into empty strings before Path.Combine; a folder "Docs" and
            // file "Cap.pdf" give Docs plus the platform separator plus Cap.pdf.
            manualFile = Path.Combine(folder ?? "", file ?? "");
        }

        private void linkManual_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The path is handed to the system to open, and any failure falls to the catch
                // below.
                Process.Start(manualFile);
            }
            catch (Exception ex)
            {
                // A failure shows the file name together with the error text and leaves the dialog
                // open.
                MessageBox.Show(Path.GetFileName(manualFile) + ", " + ex.Message, "User Manual");
            }
        }

        private void InitializeComponent()
        {
            this.labMessage = new Label();
            this.linkManual = new LinkLabel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.labMessage.Location = new Point(12, 12);
            this.labMessage.Size = new Size(340, 48);
            this.labMessage.Text = "There is no capillary array serial number set.\r\nPress OK to enter it in the device settings.";
            this.linkManual.Location = new Point(12, 64);
            this.linkManual.Size = new Size(340, 18);
            this.linkManual.Text = "Capillary array chapter of the user manual";
            this.linkManual.LinkClicked += new LinkLabelLinkClickedEventHandler(linkManual_LinkClicked);
            this.btnOK.Location = new Point(196, 92);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(277, 92);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(364, 126);
            this.Controls.AddRange(new Control[] { labMessage, linkManual, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Capillary Array Serial Number";
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
