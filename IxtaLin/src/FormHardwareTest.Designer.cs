namespace IxtaLin
{
    partial class FormHardwareTest
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Makes a button that runs the given handler.
        /// </summary>
        private System.Windows.Forms.Button Btn(string text, System.EventHandler click)
        {
            System.Windows.Forms.Button btn = new System.Windows.Forms.Button { Text = text, AutoSize = true };
            btn.Click += click;
            return btn;
        }

        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button { Text = "&Close", DialogResult = System.Windows.Forms.DialogResult.Cancel };
            this.textVolts = new System.Windows.Forms.TextBox { Text = "0", Width = 70 };
            this.comboStage = new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Width = 160 };
            this.comboValve = new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Width = 110 };
            this.textSyrPos = new System.Windows.Forms.TextBox { Text = "0", Width = 60 };
            this.textRate = new System.Windows.Forms.TextBox { Text = "100", Width = 60 };
            this.comboBoard = new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Width = 80 };
            this.textCmd = new System.Windows.Forms.TextBox { Width = 160 };
            this.labReadings = new System.Windows.Forms.Label { AutoSize = true, MaximumSize = new System.Drawing.Size(420, 0) };
            this.SuspendLayout();
            System.Windows.Forms.TableLayoutPanel tbl = DialogRows.Table(this, btnClose);
            DialogRows.Add(tbl, "High voltage (V):", DialogRows.Flow(textVolts, Btn("Set", btnHVSet_Click), Btn("On", btnHVOn_Click), Btn("Off", btnHVOff_Click)));
            DialogRows.Add(tbl, "Reservoir vent valve:", DialogRows.Flow(Btn("Open", btnVentOpen_Click), Btn("Close", btnVentClose_Click)));
            DialogRows.Add(tbl, "Waste valve:", DialogRows.Flow(Btn("Open", btnWasteOpen_Click), Btn("Close", btnWasteClose_Click)));
            DialogRows.Add(tbl, "Blue LED:", DialogRows.Flow(Btn("On", btnLedOn_Click), Btn("Off", btnLedOff_Click)));
            DialogRows.Add(tbl, "Stage:", DialogRows.Flow(comboStage, Btn("Go", btnStageGo_Click)));
            DialogRows.Add(tbl, "Pump valve:", DialogRows.Flow(comboValve, Btn("Set", btnPumpValve_Click)));
            DialogRows.Add(tbl, "Syringe position:", DialogRows.Flow(textSyrPos, Btn("Move", btnPumpMove_Click), textRate, Btn("Set rate", btnPumpRate_Click)));
            DialogRows.Add(tbl, "Board command:", DialogRows.Flow(comboBoard, textCmd, Btn("Send", btnSend_Click)));
            DialogRows.Add(tbl, "Readings:", DialogRows.Flow(labReadings, Btn("Read", btnRead_Click)));
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FormHardwareTest";
            this.Text = "Hardware I/O";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox textVolts;
        private System.Windows.Forms.ComboBox comboStage;
        private System.Windows.Forms.ComboBox comboValve;
        private System.Windows.Forms.TextBox textSyrPos;
        private System.Windows.Forms.TextBox textRate;
        private System.Windows.Forms.ComboBox comboBoard;
        private System.Windows.Forms.TextBox textCmd;
        private System.Windows.Forms.Label labReadings;
    }
}
