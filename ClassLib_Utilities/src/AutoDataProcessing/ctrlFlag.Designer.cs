namespace ClassLib_Utilities.AutoDataProcessing
{
    partial class ctrlFlag
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labTagName = new System.Windows.Forms.Label();
            this.textTag = new System.Windows.Forms.TextBox();
            this.numValue1 = new System.Windows.Forms.NumericUpDown();
            this.comboUnits1 = new System.Windows.Forms.ComboBox();
            this.comboCompare1 = new System.Windows.Forms.ComboBox();
            this.comboBoolConnect = new System.Windows.Forms.ComboBox();
            this.comboCompare2 = new System.Windows.Forms.ComboBox();
            this.comboUnits2 = new System.Windows.Forms.ComboBox();
            this.numRange1 = new System.Windows.Forms.NumericUpDown();
            this.numValue2 = new System.Windows.Forms.NumericUpDown();
            this.numRange2 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.linkDelete = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.numValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRange1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numValue2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRange2)).BeginInit();
            this.SuspendLayout();
            // 
            // labTagName
            // 
            this.labTagName.Location = new System.Drawing.Point(3, 0);
            this.labTagName.Name = "labTagName";
            this.labTagName.Size = new System.Drawing.Size(64, 18);
            this.labTagName.TabIndex = 0;
            this.labTagName.Text = "Tag:";
            this.labTagName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textTag
            // 
            this.textTag.Location = new System.Drawing.Point(73, 0);
            this.textTag.Name = "textTag";
            this.textTag.Size = new System.Drawing.Size(220, 20);
            this.textTag.TabIndex = 1;
            // 
            // numValue1
            // 
            this.numValue1.Location = new System.Drawing.Point(9, 42);
            this.numValue1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numValue1.Name = "numValue1";
            this.numValue1.Size = new System.Drawing.Size(65, 20);
            this.numValue1.TabIndex = 2;
            this.numValue1.Value = new decimal(new int[] {
            22000,
            0,
            0,
            0});
            // 
            // comboUnits1
            // 
            this.comboUnits1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUnits1.FormattingEnabled = true;
            this.comboUnits1.Items.AddRange(new object[] {
            "bp"});
            this.comboUnits1.Location = new System.Drawing.Point(80, 41);
            this.comboUnits1.Name = "comboUnits1";
            this.comboUnits1.Size = new System.Drawing.Size(62, 21);
            this.comboUnits1.TabIndex = 3;
            // 
            // comboCompare1
            // 
            this.comboCompare1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCompare1.FormattingEnabled = true;
            this.comboCompare1.Items.AddRange(new object[] {
            "+/-",
            ">",
            "<",
            "="});
            this.comboCompare1.Location = new System.Drawing.Point(148, 41);
            this.comboCompare1.Name = "comboCompare1";
            this.comboCompare1.Size = new System.Drawing.Size(36, 21);
            this.comboCompare1.TabIndex = 4;
            this.comboCompare1.SelectedIndexChanged += new System.EventHandler(this.comboCompare1_SelectedIndexChanged);
            // 
            // comboBoolConnect
            // 
            this.comboBoolConnect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoolConnect.FormattingEnabled = true;
            this.comboBoolConnect.Items.AddRange(new object[] {
            "...",
            "AND",
            "OR",
            "AND NOT",
            "NOR"});
            this.comboBoolConnect.Location = new System.Drawing.Point(261, 41);
            this.comboBoolConnect.Name = "comboBoolConnect";
            this.comboBoolConnect.Size = new System.Drawing.Size(77, 21);
            this.comboBoolConnect.TabIndex = 6;
            this.comboBoolConnect.SelectedIndexChanged += new System.EventHandler(this.comboBoolConnect_SelectedIndexChanged);
            // 
            // comboCompare2
            // 
            this.comboCompare2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCompare2.Enabled = false;
            this.comboCompare2.FormattingEnabled = true;
            this.comboCompare2.Items.AddRange(new object[] {
            "+/-",
            ">",
            "<",
            "="});
            this.comboCompare2.Location = new System.Drawing.Point(483, 41);
            this.comboCompare2.Name = "comboCompare2";
            this.comboCompare2.Size = new System.Drawing.Size(36, 21);
            this.comboCompare2.TabIndex = 9;
            this.comboCompare2.SelectedIndexChanged += new System.EventHandler(this.comboCompare2_SelectedIndexChanged);
            // 
            // comboUnits2
            // 
            this.comboUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUnits2.Enabled = false;
            this.comboUnits2.FormattingEnabled = true;
            this.comboUnits2.Items.AddRange(new object[] {
            "bp",
            "ng/uL",
            "nmole/L",
            "RFU"});
            this.comboUnits2.Location = new System.Drawing.Point(415, 40);
            this.comboUnits2.Name = "comboUnits2";
            this.comboUnits2.Size = new System.Drawing.Size(62, 21);
            this.comboUnits2.TabIndex = 8;
            // 
            // numRange1
            // 
            this.numRange1.Location = new System.Drawing.Point(190, 42);
            this.numRange1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numRange1.Name = "numRange1";
            this.numRange1.Size = new System.Drawing.Size(65, 20);
            this.numRange1.TabIndex = 10;
            this.numRange1.Value = new decimal(new int[] {
            22000,
            0,
            0,
            0});
            // 
            // numValue2
            // 
            this.numValue2.Enabled = false;
            this.numValue2.Location = new System.Drawing.Point(344, 41);
            this.numValue2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numValue2.Name = "numValue2";
            this.numValue2.Size = new System.Drawing.Size(65, 20);
            this.numValue2.TabIndex = 11;
            // 
            // numRange2
            // 
            this.numRange2.Enabled = false;
            this.numRange2.Location = new System.Drawing.Point(525, 42);
            this.numRange2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numRange2.Name = "numRange2";
            this.numRange2.Size = new System.Drawing.Size(65, 20);
            this.numRange2.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 15);
            this.label1.TabIndex = 13;
            this.label1.Text = "Value";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(79, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 15);
            this.label2.TabIndex = 14;
            this.label2.Text = "Units";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(187, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 15);
            this.label3.TabIndex = 15;
            this.label3.Text = "Range";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(516, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 15);
            this.label4.TabIndex = 18;
            this.label4.Text = "Range";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(408, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 15);
            this.label5.TabIndex = 17;
            this.label5.Text = "Units";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(341, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 15);
            this.label6.TabIndex = 16;
            this.label6.Text = "Value";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkDelete
            // 
            this.linkDelete.Location = new System.Drawing.Point(525, 0);
            this.linkDelete.Name = "linkDelete";
            this.linkDelete.Size = new System.Drawing.Size(65, 18);
            this.linkDelete.TabIndex = 19;
            this.linkDelete.TabStop = true;
            this.linkDelete.Text = "Delete";
            this.linkDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDelete_LinkClicked);
            // 
            // ctrlFlag
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.linkDelete);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numRange2);
            this.Controls.Add(this.numValue2);
            this.Controls.Add(this.numRange1);
            this.Controls.Add(this.comboCompare2);
            this.Controls.Add(this.comboUnits2);
            this.Controls.Add(this.comboBoolConnect);
            this.Controls.Add(this.comboCompare1);
            this.Controls.Add(this.comboUnits1);
            this.Controls.Add(this.numValue1);
            this.Controls.Add(this.textTag);
            this.Controls.Add(this.labTagName);
            this.Name = "ctrlFlag";
            this.Size = new System.Drawing.Size(620, 64);
            ((System.ComponentModel.ISupportInitialize)(this.numValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRange1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numValue2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRange2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labTagName;
        private System.Windows.Forms.TextBox textTag;
        private System.Windows.Forms.NumericUpDown numValue1;
        private System.Windows.Forms.ComboBox comboUnits1;
        private System.Windows.Forms.ComboBox comboCompare1;
        private System.Windows.Forms.ComboBox comboBoolConnect;
        private System.Windows.Forms.ComboBox comboCompare2;
        private System.Windows.Forms.ComboBox comboUnits2;
        private System.Windows.Forms.NumericUpDown numRange1;
        private System.Windows.Forms.NumericUpDown numValue2;
        private System.Windows.Forms.NumericUpDown numRange2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel linkDelete;
    }
}
