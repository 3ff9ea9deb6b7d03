/*
 * Settings of the automatic report that follows each separation: whether it runs, which report
 * program runs, the default ladder file, and the analysis parameters kept in an INI file through
 * clsParams, with one ctrlFlag row per flag rule. Save writes the report settings, the ladder
 * defaults and the analysis file. DefaultDataPath is where the file dialogs start when no file is
 * chosen yet.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ClassLib_AutoDataProcessing;
using ClassLib_Utilities;
using ClassLib_Utilities.AutoDataProcessing;

namespace IxtaLin
{
    public partial class FormReportSettings : Form
    {
        private string defaultDataPath = "";
        private clsParams runParams = new clsParams();

        /// <summary>
        /// Start folder of the file dialogs.
        /// </summary>
        public string DefaultDataPath
        {
            set { defaultDataPath = value; }
        }

        public FormReportSettings()
        {
            InitializeComponent();
            checkEnableAutoReport.Checked = clsConfigReport.Instance.EnableAutoReport;
            textReportApp.Text = clsConfigReport.Instance.ReportApp;
            checkUseCalFile.Checked = C_Config.useCalFile;
            textPathCalFile.Text = C_Config.pathCalFile;
            comboFilter.Items.AddRange(clsParams.sFilters);
            textParamsFile.Text = AppInfo.AppDir + "Analysis.ini";
            LoadParams();
        }

        /// <summary>
        /// Reads the analysis file named in textParamsFile, or the defaults if it does not exist yet,
        /// into the controls.
        /// </summary>
        private void LoadParams()
        {
            runParams.ReadINI(textParamsFile.Text);
            numPeakWd.Value = Math.Max(numPeakWd.Minimum, Math.Min(numPeakWd.Maximum, runParams.mPeakData.PeakWd));
            numPeakHt.Value = Math.Max(numPeakHt.Minimum, Math.Min(numPeakHt.Maximum, runParams.mPeakData.PeakHt));
            comboFilter.SelectedIndex = Math.Max(0, Math.Min(clsParams.sFilters.Length - 1, runParams.mPeakData.Filter));
            numFilterPts.Value = Math.Max(numFilterPts.Minimum, Math.Min(numFilterPts.Maximum, runParams.mPeakData.FilterPts));
            textLadderSizes.Text = runParams.sLadderSizes;
            textConc.Text = runParams.mQualification.Conc.ToString(CultureInfo.InvariantCulture);
            flowFlags.Controls.Clear();
            foreach (clsFlag flag in runParams.Flags) AddFlag(flag);
        }

        private void AddFlag(clsFlag flag)
        {
            ctrlFlag row = new ctrlFlag();
            row.SetFlagVals(flag);
            flowFlags.Controls.Add(row);
        }

        private void btnAddFlag_Click(object sender, EventArgs e)
        {
            AddFlag(new clsFlag());
        }

        /// <summary>
        /// Lets the user pick a file, starting in its current folder or else in DefaultDataPath.
        /// </summary>
        private bool Browse(FileDialog dlg, TextBox text, string filter)
        {
            dlg.Filter = filter;
            dlg.InitialDirectory = text.Text.Trim().Length > 0 ? Path.GetDirectoryName(text.Text) : defaultDataPath;
            if (dlg.ShowDialog() != DialogResult.OK) return false;
            text.Text = dlg.FileName;
            return true;
        }

        private void btnReportApp_Click(object sender, EventArgs e)
        {
            Browse(new OpenFileDialog(), textReportApp, "Programs(*.exe)|*.exe|All files(*.*)|*.*");
        }

        private void btnPathCalFile_Click(object sender, EventArgs e)
        {
            Browse(new OpenFileDialog(), textPathCalFile, "Size Cal File(*.scal)|*.scal|All Files(*.*)|*.*");
        }

        private void btnParamsFile_Click(object sender, EventArgs e)
        {
            if (Browse(new OpenFileDialog { CheckFileExists = false }, textParamsFile, "Analysis settings(*.ini)|*.ini|All files(*.*)|*.*"))
                LoadParams();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (checkUseCalFile.Checked && !File.Exists(textPathCalFile.Text))
                    throw new Exception("Ladder file does not exist");
                runParams.mQualification.Conc = double.Parse(textConc.Text, CultureInfo.InvariantCulture);
                runParams.mPeakData.PeakWd = (int)numPeakWd.Value;
                runParams.mPeakData.PeakHt = (int)numPeakHt.Value;
                runParams.mPeakData.Filter = comboFilter.SelectedIndex;
                runParams.mPeakData.FilterPts = (int)numFilterPts.Value;
                runParams.sLadderSizes = textLadderSizes.Text;
                runParams.Flags.Clear();
                foreach (ctrlFlag row in flowFlags.Controls) runParams.Flags.Add(row.GetFlagVals());
                runParams.WriteINI(textParamsFile.Text);

                clsConfigReport.Instance.EnableAutoReport = checkEnableAutoReport.Checked;
                clsConfigReport.Instance.ReportApp = textReportApp.Text;
                C_Config.useCalFile = checkUseCalFile.Checked;
                C_Config.pathCalFile = textPathCalFile.Text;
                C_Config.WriteLadderPath();
                clsLog.EventLog("Config", "Report settings saved");
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Report settings");
            }
        }
    }
}
