/*
 * Modal dialog that asks which solution valve position to use, listing the Conditioning, Gel1 and
 * Gel2 members of AppInfo.KloehnValvePositions by name. GetSolution resets the static selSolution,
 * shows the form, and returns selSolution. OK parses the chosen name back into the enum and stores
 * its numeric value, while Cancel makes the result -1. Captions are replaced by translations only
 * when AppInfo.UseLanguageText is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ClassLib_Utilities;

namespace IxtaLin
{
	/// <summary>
	/// Summary description for FormGetSolution.
	/// </summary>
	public  class FormGetSolution : System.Windows.Forms.Form
	{
        /// <summary>
        /// The selected solution valve position.
        /// </summary>
        private static int selSolution;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox comboSolutions;
        private System.Windows.Forms.Label labSolution;



        /// <summary>
        /// Constructor
        /// </summary>
        public FormGetSolution()
        {
			InitializeComponent();
            SetFormText();
            InitSolutionCombo();
        }


        /// <summary>
        /// Items are enum member names, so OK can parse the text straight back into the enum.
        /// </summary>
        private void InitSolutionCombo()
        {
            comboSolutions.Items.Clear();
            comboSolutions.Items.Add(AppInfo.KloehnValvePositions.Conditioning.ToString());
            comboSolutions.Items.Add(AppInfo.KloehnValvePositions.Gel1.ToString());
            comboSolutions.Items.Add(AppInfo.KloehnValvePositions.Gel2.ToString());
            // The index comes from the static selSolution, which GetSolution sets to 0 first, so
            // the first entry, Conditioning, is preselected.
            comboSolutions.SelectedIndex = selSolution;
        }


        private void SetFormText()
        {
            if (AppInfo.UseLanguageText == true)
            {
                string s;

                s = clsLanguage.GetText("Select solution");
                if (s != string.Empty) this.Text = s;

                s = clsLanguage.GetText("Solution");
                // A colon is appended to the translated word to match the designer's "Solution:".
                if (s != string.Empty) this.labSolution.Text = s + ":";

                s = clsLanguage.GetText("OK");
                if (s != string.Empty) this.btnOK.Text = s;

                s = clsLanguage.GetText("Cancel");
                if (s != string.Empty) this.btnCancel.Text = s;
            }
        }


        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The combo is a DropDownList, so its text is one of the names added above.
            string s = comboSolutions.Text.Trim();

            try
            {
                // The int cast yields the member's underlying value, which need not equal the
                // combo index.
                selSolution = (int)Enum.Parse(typeof(AppInfo.KloehnValvePositions), s);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // A parse failure is shown and logged, and the dialog stays open because
                // DialogResult is not set.
                MessageBox.Show(ex.Message, "Parsing Error");
                clsLog.ErrorLog("Sel Solution", "Solution Parsing error: " + ex.Message);
            }
        }



        // public call to create the window and get the selected state.
        /// <summary>
        /// Method for creating the FormGetSolution to acquire the solution valve position.
        /// </summary>
        /// <returns>The selected valve position or -1 if cancel is pressed</returns>
        /// <remarks>Creates the Window</remarks>
        public static int GetSolution()
        {
            // Reset before construction, because the constructor uses selSolution as the
            // preselected index.
            selSolution = 0;
            FormGetSolution tmpSL = new FormGetSolution();

            // Any result other than OK, including the close box, counts as cancel.
            if (tmpSL.ShowDialog() != DialogResult.OK)
            {
                selSolution = -1;
            }

            tmpSL.Dispose();

            // Either -1 or the enum value stored by btnOK_Click.
            return selSolution;
        }


        #region Generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.comboSolutions = new System.Windows.Forms.ComboBox();
            this.labSolution = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(65, 65);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(146, 65);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // comboSolutions
            // 
            this.comboSolutions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSolutions.FormattingEnabled = true;
            this.comboSolutions.Location = new System.Drawing.Point(90, 12);
            this.comboSolutions.Name = "comboSolutions";
            this.comboSolutions.Size = new System.Drawing.Size(131, 21);
            this.comboSolutions.TabIndex = 2;
            // 
            // labSolution
            // 
            this.labSolution.AutoSize = true;
            this.labSolution.Location = new System.Drawing.Point(36, 15);
            this.labSolution.Name = "labSolution";
            this.labSolution.Size = new System.Drawing.Size(48, 13);
            this.labSolution.TabIndex = 3;
            this.labSolution.Text = "Solution:";
            // 
            // FormGetSolution
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(251, 100);
            this.Controls.Add(this.labSolution);
            this.Controls.Add(this.comboSolutions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "FormGetSolution";
            this.Text = "Select solution";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
