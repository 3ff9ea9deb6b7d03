/*
 * Manual I/O on the instrument modules that AppInfo holds: the HV supply, both valves, the blue
 * LED, the stage, the syringe pump, the pressure sensor and a raw command line to a board. Each
 * button runs one call through Do, which shows the call's result or error and then the current
 * readings, so a missing or simulated module never ends the dialog.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ClassLib_HW;

namespace IxtaLin
{
    public partial class FormHardwareTest : Form
    {
        public FormHardwareTest()
        {
            InitializeComponent();
            comboStage.Items.AddRange(AppInfo.StageNames);
            if (comboStage.Items.Count > 0) comboStage.SelectedIndex = 0;
            comboValve.Items.AddRange(Enum.GetNames(typeof(AppInfo.KloehnValvePositions)));
            comboValve.SelectedIndex = 0;
            comboBoard.Items.AddRange(new object[] { "HV", "Pump", "Stage", "Pressure" });
            comboBoard.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs one module call and shows its result, or its error, above the current readings.
        /// </summary>
        private void Do(Func<object> call)
        {
            string res;
            try
            {
                res = Convert.ToString(call(), CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                res = "Error: " + ex.Message;
            }
            labReadings.Text = res + Environment.NewLine + Readings();
        }

        private string Readings()
        {
            double v = 0, uA = 0, psi = 0;
            try
            {
                AppInfo.HvSupply.ReadVoltage(out v);
                AppInfo.HvSupply.ReadCurrent(out uA);
                AppInfo.PressTrans.ReadPressure(out psi);
                return string.Format(CultureInfo.InvariantCulture, "HV {0:F0} V {1:F1} uA {2}, {3:F1} PSI, stage {4} ({5}), valves {6}/{7}, pump {8} at {9:F1}",
                    v, uA, AppInfo.HvSupply.Enabled ? "on" : "off", psi, AppInfo.StageNames[AppInfo.Stage.LastPos],
                    AppInfo.Stage.Status, AppInfo.ValveResVent.ValveStat, AppInfo.ValveWaste.ValveStat,
                    AppInfo.SyringePump.GetStatus(), AppInfo.SyringePump.GetSyringePos());
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private void btnHVSet_Click(object sender, EventArgs e) { Do(() => AppInfo.HvSupply.SetVoltage(double.Parse(textVolts.Text, CultureInfo.InvariantCulture))); }
        private void btnHVOn_Click(object sender, EventArgs e) { Do(() => { AppInfo.HvSupply.TurnOn(); return "HV on"; }); }
        private void btnHVOff_Click(object sender, EventArgs e) { Do(() => { AppInfo.HvSupply.TurnOff(); return "HV off"; }); }
        private void btnVentOpen_Click(object sender, EventArgs e) { Do(() => AppInfo.ValveResVent.ValveOpen()); }
        private void btnVentClose_Click(object sender, EventArgs e) { Do(() => AppInfo.ValveResVent.ValveClose()); }
        private void btnWasteOpen_Click(object sender, EventArgs e) { Do(() => AppInfo.ValveWaste.ValveOpen()); }
        private void btnWasteClose_Click(object sender, EventArgs e) { Do(() => AppInfo.ValveWaste.ValveClose()); }
        private void btnLedOn_Click(object sender, EventArgs e) { Do(() => { AppInfo.LEDBlue.TurnOn(); return "LED on"; }); }
        private void btnLedOff_Click(object sender, EventArgs e) { Do(() => { AppInfo.LEDBlue.TurnOff(); return "LED off"; }); }
        private void btnStageGo_Click(object sender, EventArgs e) { Do(() => AppInfo.Stage.SetPosition(comboStage.SelectedIndex)); }
        private void btnPumpValve_Click(object sender, EventArgs e) { Do(() => AppInfo.SyringePump.SetValvePos(comboValve.SelectedIndex)); }
        private void btnPumpMove_Click(object sender, EventArgs e) { Do(() => AppInfo.SyringePump.SetSyringPos(double.Parse(textSyrPos.Text, CultureInfo.InvariantCulture))); }
        private void btnPumpRate_Click(object sender, EventArgs e) { Do(() => AppInfo.SyringePump.SetFlowRate(int.Parse(textRate.Text))); }
        private void btnRead_Click(object sender, EventArgs e) { Do(() => "Read"); }

        /// <summary>
        /// Sends the command line to the chosen board and shows its reply; a simulated board is
        /// null and reports that instead.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            clsFTDI[] boards = { AppInfo.BoardHV, AppInfo.BoardPump, AppInfo.BoardStage, AppInfo.BoardPrs };
            clsFTDI board = boards[comboBoard.SelectedIndex];
            Do(() => board == null ? comboBoard.Text + " board not connected" : board.GetString(textCmd.Text));
        }
    }
}
