/*
 * Lists the finished runs under the data folder, newest first: one line per raw file, with the run
 * folder, the time it was written and the method named in the run's method file. The window is
 * kept as a single instance that hides on close; opening a line starts the configured sizing
 * program on that raw file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RALMENEX.Utility.Files;

namespace IxtaLin
{
    public partial class FormResultsDashboardSingleton : Form
    {
        private static FormResultsDashboardSingleton instance;
        private string prosizePath = "";

        /// <summary>
        /// The one dashboard, made again if it was ever disposed.
        /// </summary>
        public static FormResultsDashboardSingleton Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed) instance = new FormResultsDashboardSingleton();
                return instance;
            }
        }

        /// <summary>
        /// The sizing program started on an opened run.
        /// </summary>
        public string ProsizePath
        {
            set { prosizePath = value; }
        }

        private FormResultsDashboardSingleton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refills the list from every raw file under AppInfo.DataPath, newest first.
        /// </summary>
        public void RefreshResults()
        {
            listRuns.Items.Clear();
            if (!Directory.Exists(AppInfo.DataPath)) return;
            foreach (FileInfo fi in new DirectoryInfo(AppInfo.DataPath).GetFiles("*.raw", SearchOption.AllDirectories).OrderByDescending(f => f.LastWriteTime))
            {
                string mthd = Path.Combine(fi.DirectoryName, "method.mthd");
                string name = File.Exists(mthd) ? new CIniFile(mthd).IniReadStr("Method Summary", "Name", "") : "";
                ListViewItem item = new ListViewItem(new string[] { fi.Directory.Name, fi.LastWriteTime.ToString("yyyy-MM-dd HH:mm"), name, fi.Name });
                item.Tag = fi.FullName;
                listRuns.Items.Add(item);
            }
        }

        private void listRuns_ItemActivate(object sender, EventArgs e)
        {
            if (listRuns.SelectedItems.Count == 0) return;
            string file = (string)listRuns.SelectedItems[0].Tag;
            try
            {
                Process.Start(prosizePath, "\"" + file + "\"");
            }
            catch (Exception ex)
            {
                MessageBox.Show(Path.GetFileName(prosizePath) + ", " + ex.Message, "Results Dashboard");
            }
        }

        private void FormResultsDashboardSingleton_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
