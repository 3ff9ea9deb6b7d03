/*
 * Help > About: shows the program's title, version, copyright and description, read from the
 * assembly attributes.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace IxtaLin
{
    public class AboutBox : Form
    {
        private Label labInfo;
        private Button btnOK;

        public AboutBox()
        {
            InitializeComponent();
            Assembly a = Assembly.GetExecutingAssembly();
            this.Text = "About " + AppTitle;
            labInfo.Text = AppTitle + "\r\nVersion " + a.GetName().Version + "\r\n"
                + Attr<AssemblyCopyrightAttribute>(a)?.Copyright + "\r\n\r\n" + Attr<AssemblyDescriptionAttribute>(a)?.Description;
        }

        /// <summary>
        /// The assembly title, or the application name when the title is missing.
        /// </summary>
        public string AppTitle
        {
            get
            {
                AssemblyTitleAttribute t = Attr<AssemblyTitleAttribute>(Assembly.GetExecutingAssembly());
                // An empty title counts as missing, so both cases show AppInfo.APP_NAME.
                return (t != null && t.Title != "") ? t.Title : AppInfo.APP_NAME;
            }
        }

        private static T Attr<T>(Assembly a) where T : Attribute
        {
            // GetCustomAttribute returns null when the assembly lacks the attribute, which Attr
            // passes through to the callers' null checks.
            return (T)Attribute.GetCustomAttribute(a, typeof(T));
        }

        /// <summary>
        /// btnOK's DialogResult closes a modal dialog, and AcceptButton lets Enter press it.
        /// </summary>
        private void InitializeComponent()
        {
            this.labInfo = new Label();
            this.btnOK = new Button();
            this.labInfo.Location = new Point(12, 12);
            this.labInfo.Size = new Size(320, 110);
            this.btnOK.Location = new Point(257, 128);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(344, 162);
            this.Controls.AddRange(new Control[] { labInfo, btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
