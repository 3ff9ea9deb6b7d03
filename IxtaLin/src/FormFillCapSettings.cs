/*
 * Modal dialog that edits the fill-capillary time in minutes and pressure in PSI, for the
 * conditioning solution and for the gel. The private constructor leaves GetFillCapSettings as the
 * only way in. That method clamps the caller's four values into each spin box's range, shows the
 * form, and on OK writes the edited values back through the ref parameters. The OK and Cancel
 * handlers only set DialogResult and close, which ends ShowDialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



namespace IxtaLin
{
	/// <summary>
	/// Summary description for FormFillCapSettings.
	/// </summary>
	public class FormFillCapSettings : System.Windows.Forms.Form
	{
        /// <summary>
        /// Conditioning-solution group, holding the time and pressure spin boxes with their unit
        /// labels; groupBox2 below holds the same set for the gel.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelPSI1;
        private System.Windows.Forms.NumericUpDown numCondFillCapPress;
        private System.Windows.Forms.Label labCondFillCapPress;
        private System.Windows.Forms.Label labelMin1;
        private System.Windows.Forms.NumericUpDown numCondFillCapTime;
        private System.Windows.Forms.Label labCondFillCapTime;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelPSI2;
        private System.Windows.Forms.NumericUpDown numGelFillCapPress;
        private System.Windows.Forms.Label labGelFillCapPress;
        private System.Windows.Forms.Label labelMin2;
        private System.Windows.Forms.NumericUpDown numGelFillCapTime;
        private System.Windows.Forms.Label labGelFillCapTime;
        /// <summary>
        /// Panel that hosts the OK and Cancel buttons below the two groups.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Constructor
		/// <summary>
		/// Private, so callers must go through GetFillCapSettings, which seeds and reads the
		/// controls.
		/// </summary>
		private FormFillCapSettings()
		{
            // Builds the controls with designer limits of 0 to 120 minutes and 0 to 300 PSI, and
            // starting values of 5 minutes and 250 PSI; GetFillCapSettings overwrites those
            // starting values before the form is shown.
            InitializeComponent();
		}
		#endregion


        #region Main Method
        /// <summary>
        /// Main Method.  _use this_ to create the class.
        /// </summary>
        /// <returns>true if the user pressed OK, otherwise false</returns>
        public static bool GetFillCapSettings(ref int fillCondTime, ref double fillCondPress, ref int fillGelTime, ref double fillGelPress)
        {
            // The form is built first because the clamping below reads each spin box's Minimum and
            // Maximum: the default 0 up to 300 PSI for pressure and 120 minutes for time.
            FormFillCapSettings tmpFc = new FormFillCapSettings();
            // Set from ShowDialog's result, and decides whether the edited values are copied back
            // into the ref parameters.
            bool ret;

            // Set up the data for the form
            // Conditioning Values
            if (fillCondPress < (double)tmpFc.numCondFillCapPress.Minimum)
            {
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
                // so each value is clamped first; e.g. a pressure of 350 becomes 300 and a time of
                // -2 becomes 0.
                fillCondPress = (double)tmpFc.numCondFillCapPress.Minimum;
            }
            // Both bounds are checked in turn, so a value already at a limit, such as 300, passes
            // unchanged.
            if (fillCondPress > (double)tmpFc.numCondFillCapPress.Maximum)
            {
                fillCondPress = (double)tmpFc.numCondFillCapPress.Maximum;
            }
            // The time bounds are cast from decimal to int; with the designer's whole-number
            // limits of 0 and 120 the cast loses nothing.
            if (fillCondTime < (int)tmpFc.numCondFillCapTime.Minimum)
            {
                fillCondTime = (int)tmpFc.numCondFillCapTime.Minimum;
            }
            if (fillCondTime > (int)tmpFc.numCondFillCapTime.Maximum)
            {
                fillCondTime = (int)tmpFc.numCondFillCapTime.Maximum;
            }

            // Gel Values
            if (fillGelPress < (double)tmpFc.numGelFillCapPress.Minimum)
            {
                // Same clamping for the gel pair; the ref parameters keep these adjusted values
                // even if the user then cancels.
                fillGelPress = (double)tmpFc.numGelFillCapPress.Minimum;
            }
            if (fillGelPress > (double)tmpFc.numGelFillCapPress.Maximum)
            {
                fillGelPress = (double)tmpFc.numGelFillCapPress.Maximum;
            }
            if (fillGelTime < (int)tmpFc.numGelFillCapTime.Minimum)
            {
                fillGelTime = (int)tmpFc.numGelFillCapTime.Minimum;
            }
            if (fillGelTime > (int)tmpFc.numGelFillCapTime.Maximum)
            {
                fillGelTime = (int)tmpFc.numGelFillCapTime.Maximum;
            }
            
            // Set the form values with valid (potentially adjusted) values.
            tmpFc.numCondFillCapPress.Value = (decimal)fillCondPress;
            // Times convert to decimal implicitly, while the double pressures need the explicit
            // cast.
            tmpFc.numCondFillCapTime.Value = fillCondTime;
            // Each Value assignment comes after the clamping, so none of the four can fall outside
            // its box's range here.
            tmpFc.numGelFillCapPress.Value = (decimal)fillGelPress;
            tmpFc.numGelFillCapTime.Value = fillGelTime;

            // Show the form
            ret = tmpFc.ShowDialog() == DialogResult.OK;

            // If user pressed OK, we need to get the values from the numeric boxes
            // Convert back to the appropriate data type
            if (ret == true)
            {
                // Casting back from decimal: the int casts drop any fraction, e.g. 2.7 becomes 2.
                fillCondPress = (double)tmpFc.numCondFillCapPress.Value;
                // Values are read while the form still exists, before the Dispose call below.
                fillCondTime = (int)tmpFc.numCondFillCapTime.Value;
                fillGelPress = (double)tmpFc.numGelFillCapPress.Value;
                fillGelTime = (int)tmpFc.numGelFillCapTime.Value;
            }

            // True only when OK closed the dialog; Cancel, Esc and the close box all give false.
            tmpFc.Dispose();
            return ret;
        }
        #endregion


        #region Form Events
        /// <summary>
        /// The designer gives btnOk no DialogResult of its own, so this handler is what produces
        /// the OK result that GetFillCapSettings tests.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Enter also lands here, since this button is the form's AcceptButton.
            this.DialogResult = DialogResult.OK;
            // Setting DialogResult on a modal form already ends ShowDialog; Close leads to the
            // same outcome.
            this.Close();
        }

        /// <summary>
        /// The designer also sets DialogResult.Cancel on btnCancel, so a click yields Cancel by
        /// that route as well.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // This button is also the form's CancelButton, so Esc takes the same path.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True when called through Dispose(); false when called from the finalizer, in which
			// case only the base cleanup runs.
			if( disposing )
			{
				// components is disposed only when it was created.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Form dispose releases the child controls, including the four spin boxes,
			// through the form's control collection.
			base.Dispose( disposing );
		}



		#region Designer Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelPSI1 = new System.Windows.Forms.Label();
            this.numCondFillCapPress = new System.Windows.Forms.NumericUpDown();
            this.labCondFillCapPress = new System.Windows.Forms.Label();
            this.labelMin1 = new System.Windows.Forms.Label();
            this.numCondFillCapTime = new System.Windows.Forms.NumericUpDown();
            this.labCondFillCapTime = new System.Windows.Forms.Label();
            this.labelPSI2 = new System.Windows.Forms.Label();
            this.numGelFillCapPress = new System.Windows.Forms.NumericUpDown();
            this.labGelFillCapPress = new System.Windows.Forms.Label();
            this.labelMin2 = new System.Windows.Forms.Label();
            this.numGelFillCapTime = new System.Windows.Forms.NumericUpDown();
            this.labGelFillCapTime = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCondFillCapPress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCondFillCapTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGelFillCapPress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGelFillCapTime)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelPSI1);
            this.groupBox1.Controls.Add(this.numCondFillCapPress);
            this.groupBox1.Controls.Add(this.labCondFillCapPress);
            this.groupBox1.Controls.Add(this.labelMin1);
            this.groupBox1.Controls.Add(this.numCondFillCapTime);
            this.groupBox1.Controls.Add(this.labCondFillCapTime);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(276, 87);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Conditioning Solution";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelPSI2);
            this.groupBox2.Controls.Add(this.numGelFillCapPress);
            this.groupBox2.Controls.Add(this.labGelFillCapPress);
            this.groupBox2.Controls.Add(this.labelMin2);
            this.groupBox2.Controls.Add(this.numGelFillCapTime);
            this.groupBox2.Controls.Add(this.labGelFillCapTime);
            this.groupBox2.Location = new System.Drawing.Point(12, 105);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(276, 87);
            this.groupBox2.TabIndex = 38;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Gel";
            // 
            // labelPSI1
            // 
            this.labelPSI1.Location = new System.Drawing.Point(201, 53);
            this.labelPSI1.Name = "labelPSI1";
            this.labelPSI1.Size = new System.Drawing.Size(66, 18);
            this.labelPSI1.TabIndex = 42;
            this.labelPSI1.Text = "PSI";
            this.labelPSI1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numCondFillCapPress
            // 
            this.numCondFillCapPress.Location = new System.Drawing.Point(123, 53);
            this.numCondFillCapPress.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numCondFillCapPress.Name = "numCondFillCapPress";
            this.numCondFillCapPress.Size = new System.Drawing.Size(72, 20);
            this.numCondFillCapPress.TabIndex = 41;
            this.numCondFillCapPress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCondFillCapPress.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // labCondFillCapPress
            // 
            this.labCondFillCapPress.Location = new System.Drawing.Point(21, 53);
            this.labCondFillCapPress.Name = "labCondFillCapPress";
            this.labCondFillCapPress.Size = new System.Drawing.Size(96, 18);
            this.labCondFillCapPress.TabIndex = 40;
            this.labCondFillCapPress.Text = "Fill cap pressure:";
            this.labCondFillCapPress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMin1
            // 
            this.labelMin1.Location = new System.Drawing.Point(201, 27);
            this.labelMin1.Name = "labelMin1";
            this.labelMin1.Size = new System.Drawing.Size(66, 18);
            this.labelMin1.TabIndex = 39;
            this.labelMin1.Text = "Minutes";
            this.labelMin1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numCondFillCapTime
            // 
            this.numCondFillCapTime.Location = new System.Drawing.Point(123, 27);
            this.numCondFillCapTime.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numCondFillCapTime.Name = "numCondFillCapTime";
            this.numCondFillCapTime.Size = new System.Drawing.Size(72, 20);
            this.numCondFillCapTime.TabIndex = 38;
            this.numCondFillCapTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCondFillCapTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // labCondFillCapTime
            // 
            this.labCondFillCapTime.Location = new System.Drawing.Point(21, 27);
            this.labCondFillCapTime.Name = "labCondFillCapTime";
            this.labCondFillCapTime.Size = new System.Drawing.Size(96, 18);
            this.labCondFillCapTime.TabIndex = 37;
            this.labCondFillCapTime.Text = "Fill capillary time:";
            this.labCondFillCapTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPSI2
            // 
            this.labelPSI2.Location = new System.Drawing.Point(200, 53);
            this.labelPSI2.Name = "labelPSI2";
            this.labelPSI2.Size = new System.Drawing.Size(66, 18);
            this.labelPSI2.TabIndex = 48;
            this.labelPSI2.Text = "PSI";
            this.labelPSI2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numGelFillCapPress
            // 
            this.numGelFillCapPress.Location = new System.Drawing.Point(122, 53);
            this.numGelFillCapPress.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numGelFillCapPress.Name = "numGelFillCapPress";
            this.numGelFillCapPress.Size = new System.Drawing.Size(72, 20);
            this.numGelFillCapPress.TabIndex = 47;
            this.numGelFillCapPress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numGelFillCapPress.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // labGelFillCapPress
            // 
            this.labGelFillCapPress.Location = new System.Drawing.Point(18, 53);
            this.labGelFillCapPress.Name = "labGelFillCapPress";
            this.labGelFillCapPress.Size = new System.Drawing.Size(98, 18);
            this.labGelFillCapPress.TabIndex = 46;
            this.labGelFillCapPress.Text = "Fill cap pressure:";
            this.labGelFillCapPress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMin2
            // 
            this.labelMin2.Location = new System.Drawing.Point(200, 27);
            this.labelMin2.Name = "labelMin2";
            this.labelMin2.Size = new System.Drawing.Size(66, 18);
            this.labelMin2.TabIndex = 45;
            this.labelMin2.Text = "Minutes";
            this.labelMin2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numGelFillCapTime
            // 
            this.numGelFillCapTime.Location = new System.Drawing.Point(122, 27);
            this.numGelFillCapTime.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numGelFillCapTime.Name = "numGelFillCapTime";
            this.numGelFillCapTime.Size = new System.Drawing.Size(72, 20);
            this.numGelFillCapTime.TabIndex = 44;
            this.numGelFillCapTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numGelFillCapTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // labGelFillCapTime
            // 
            this.labGelFillCapTime.Location = new System.Drawing.Point(21, 27);
            this.labGelFillCapTime.Name = "labGelFillCapTime";
            this.labGelFillCapTime.Size = new System.Drawing.Size(95, 18);
            this.labGelFillCapTime.TabIndex = 43;
            this.labGelFillCapTime.Text = "Fill capillary time:";
            this.labGelFillCapTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Location = new System.Drawing.Point(13, 198);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(275, 42);
            this.panel1.TabIndex = 39;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(116, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormFillCapSettings
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(299, 249);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "FormFillCapSettings";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "FormFillCapSettings";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCondFillCapPress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCondFillCapTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGelFillCapPress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGelFillCapTime)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
