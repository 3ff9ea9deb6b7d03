/*
 * Restricted configuration for users at access level 1: the device details are shown read-only,
 * and only the tray-name options and the bottle sizes may be changed. Save copies the controls into
 * C_Config, clips each current volume to its new bottle size and writes the configuration file.
 */
using System;
using System.Windows.Forms;
using ClassLib_Utilities;

namespace IxtaLin
{
    public partial class FormUserConfig : Form
    {
        public FormUserConfig()
        {
            InitializeComponent();
            textDevice.Text = C_Config._DeviceName;
            textCapArray.Text = C_Config.CapSN + ", " + C_Config.numberOfCaps + " x " + C_Config.capLength + " cm";
            checkTrayNamePrefix.Checked = C_Config.TrayNamePrefix;
            checkResetTray.Checked = C_Config.ResetTray;
            checkRsltsFileTrayName.Checked = C_Config.bRsltsFileTrayName;
            numGel1Sz.Value = Math.Max(numGel1Sz.Minimum, Math.Min(numGel1Sz.Maximum, C_Config.gel1Sz / 1000m));
            numGel2Sz.Value = Math.Max(numGel2Sz.Minimum, Math.Min(numGel2Sz.Maximum, C_Config.gel2Sz / 1000m));
            numCondSz.Value = Math.Max(numCondSz.Minimum, Math.Min(numCondSz.Maximum, C_Config.condSz / 1000m));
            numWasteSz.Value = Math.Max(numWasteSz.Minimum, Math.Min(numWasteSz.Maximum, C_Config.wasteSz / 1000m));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            C_Config.TrayNamePrefix = checkTrayNamePrefix.Checked;
            C_Config.ResetTray = checkResetTray.Checked;
            C_Config.bRsltsFileTrayName = checkRsltsFileTrayName.Checked;
            C_Config.gel1Sz = (int)(numGel1Sz.Value * 1000);
            C_Config.gel2Sz = (int)(numGel2Sz.Value * 1000);
            C_Config.condSz = (int)(numCondSz.Value * 1000);
            C_Config.wasteSz = (int)(numWasteSz.Value * 1000);
            C_Config.gel1Vol = Math.Min(C_Config.gel1Vol, C_Config.gel1Sz);
            C_Config.gel2Vol = Math.Min(C_Config.gel2Vol, C_Config.gel2Sz);
            C_Config.condVol = Math.Min(C_Config.condVol, C_Config.condSz);
            C_Config.wasteVol = Math.Min(C_Config.wasteVol, C_Config.wasteSz);
            C_Config.WriteConfiguration();
            clsLog.EventLog("Config", "User configuration saved");
            DialogResult = DialogResult.OK;
        }
    }
}
