/*
 * Service settings of C_Config: the folders of the manuals, videos and sizing program, the demo
 * and diagnostic switches, pump rates, reservoir and syringe volumes, bottle limits, the drawer-out
 * time, the conditioning interval and the device name. Save parses every number first, shows the
 * first bad entry and keeps the dialog open; otherwise it writes the configuration and records in
 * userManPathChanged whether the manual folder changed, so FormMain can rebuild its Help menu.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ClassLib_Utilities;

namespace IxtaLin
{
    public partial class FormAdvConfig : Form
    {
        /// <summary>
        /// True once a save has changed C_Config.UserManualPath.
        /// </summary>
        public bool userManPathChanged = false;

        public FormAdvConfig()
        {
            InitializeComponent();
            textManualPath.Text = C_Config.UserManualPath;
            textVideosPath.Text = C_Config.videosPath;
            textProSizePath.Text = C_Config.proSizePath;
            textDeviceName.Text = C_Config._DeviceName;
            checkShowDemo.Checked = C_Config.EnableShowDemo;
            checkDiagHV.Checked = C_Config.diagHV;
            checkDiagPump.Checked = C_Config.diagPump;
            checkDiagStage.Checked = C_Config.diagStage;
            checkDumpToWaste.Checked = C_Config.dumpToWaste;
            textEmptyResRate.Text = C_Config.emptyResRate.ToString();
            textFillResRate.Text = C_Config.fillResRate.ToString();
            textFillCapRate.Text = C_Config.fillCapRate.ToString();
            // Capillary pressure is a double and is written with the invariant culture, matching
            // the invariant parse in Save; a value of 12.5 stays "12.5" even where the comma is
            // the decimal separator, while the integer fields use the current culture both ways.
            textFillCapPress.Text = C_Config.fillCapPress.ToString(CultureInfo.InvariantCulture);
            textSrngVolume.Text = C_Config.srngVolume.ToString();
            textRsvVolume.Text = C_Config._RsvVolume.ToString();
            textMinGel1Vol.Text = C_Config.minGel1Vol.ToString();
            textMinGel2Vol.Text = C_Config.minGel2Vol.ToString();
            textMinCondVol.Text = C_Config.minCondVol.ToString();
            textMaxWasteVol.Text = C_Config.maxWasteVol.ToString();
            textTrayOutMaxMin.Text = C_Config.TrayOutMaxMin.ToString();
            textNumRunsCond.Text = C_Config.NumRunsBeforeFullConditioning.ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Every number is parsed into a local before anything is assigned, so a bad entry
                // in any field throws before C_Config is touched and the configuration is never
                // left half-updated.
                int emptyRate = int.Parse(textEmptyResRate.Text), fillRate = int.Parse(textFillResRate.Text);
                int capRate = int.Parse(textFillCapRate.Text), srng = int.Parse(textSrngVolume.Text);
                double capPress = double.Parse(textFillCapPress.Text, CultureInfo.InvariantCulture);
                int rsv = int.Parse(textRsvVolume.Text), minGel1 = int.Parse(textMinGel1Vol.Text);
                int minGel2 = int.Parse(textMinGel2Vol.Text), minCond = int.Parse(textMinCondVol.Text);
                int maxWaste = int.Parse(textMaxWasteVol.Text), trayOut = int.Parse(textTrayOutMaxMin.Text);
                int numRuns = int.Parse(textNumRunsCond.Text);

                // The comparison must run before the path is assigned on the next line, or it
                // would always compare equal; the |= keeps the flag true once any save has changed
                // the manual folder.
                userManPathChanged |= textManualPath.Text != C_Config.UserManualPath;
                C_Config.UserManualPath = textManualPath.Text;
                C_Config.videosPath = textVideosPath.Text;
                C_Config.proSizePath = textProSizePath.Text;
                C_Config._DeviceName = textDeviceName.Text;
                C_Config.EnableShowDemo = checkShowDemo.Checked;
                C_Config.diagHV = checkDiagHV.Checked;
                C_Config.diagPump = checkDiagPump.Checked;
                C_Config.diagStage = checkDiagStage.Checked;
                C_Config.dumpToWaste = checkDumpToWaste.Checked;
                C_Config.emptyResRate = emptyRate;
                C_Config.fillResRate = fillRate;
                C_Config.fillCapRate = capRate;
                C_Config.fillCapPress = capPress;
                C_Config.srngVolume = srng;
                C_Config._RsvVolume = rsv;
                C_Config.minGel1Vol = minGel1;
                C_Config.minGel2Vol = minGel2;
                C_Config.minCondVol = minCond;
                C_Config.maxWasteVol = maxWaste;
                C_Config.TrayOutMaxMin = trayOut;
                C_Config.NumRunsBeforeFullConditioning = numRuns;
                // The write comes after all assignments, so the stored configuration holds the
                // whole new set at once.
                C_Config.WriteConfiguration();
                clsLog.EventLog("Config", "Advanced configuration saved");
                // Setting OK closes the modal dialog; the caller can then read userManPathChanged
                // to decide whether its Help menu needs rebuilding.
                DialogResult = DialogResult.OK;
            }
            catch (FormatException ex)
            {
                // Only the exception's message is shown and DialogResult stays unset, so the
                // dialog remains open with the user's entries kept for correction.
                MessageBox.Show(ex.Message, "Advanced configuration");
            }
        }
    }
}
