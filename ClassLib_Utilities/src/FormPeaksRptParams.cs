/*
 * A Windows Forms dialog that edits peak-report settings held in static members of
 * clsPeaksRptParams. ReadParams fills those members and ShowParams copies them into the controls;
 * GetParams copies the controls back and WriteParams stores them in a file. On load, the file
 * named in curFile is used, and it is created first if it is absent. Open and Save pick other
 * files, and Cancel redisplays the static values. The filter combo's index doubles as the eFilters
 * value and decides which filter options are visible.
 */
namespace ClassLib_Utilities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class FormPeaksRptParams : Form
    {
        private IContainer components;
        private StatusStrip statusStrip1;
        private ToolStrip toolStrip1;
        private ToolStripButton btnOpen;
        private ToolStripButton btnSave;
        private ToolStripButton btnCancel;
        private GroupBox groupBox1;
        private NumericUpDown numMinPeakHt;
        private Label label17;
        private NumericUpDown numPeakWd;
        private Label label18;
        private GroupBox groupBox2;
        private ComboBox comboFilters;
        private Label labFiltPoints;
        private NumericUpDown numFiltPoints;
        private Label label14;
        /// <summary>
        /// Public, so a caller can change it before the form loads. If a caller sets it to empty,
        /// Load opens the file dialog instead. Only Save updates it; Open does not.
        /// </summary>
        public string curFile = string.Empty;
        private GroupBox groupBox3;
        private Label labCoef;
        private Label labOrder;
        private Label labFrac;
        private NumericUpDown numFrac;
        private NumericUpDown numOrder;
        private Label labCoef2;
        private Label label6;
        private NumericUpDown numSkipPoints;
        private Label label5;
        private NumericUpDown numResolution;
        private ToolTip toolTip1;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// The item index stands for the coefficient count: 0, 1 and 2 map to 4, 12 and 20 in
        /// GetParams and ShowParams.
        /// </summary>
        private ComboBox comboCoef;
        private Label label3;
        private NumericUpDown numRegionEnd;
        private Label label2;
        private NumericUpDown numRegionStart;
        private Label label1;

        public FormPeaksRptParams()
        {
            // InitFilterCombo must run after this call, because comboFilters only exists once
            // InitializeComponent has created it.
            this.InitializeComponent();
            this.InitFilterCombo();
            this.curFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DefaultParams.ini");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Controls are copied into clsPeaksRptParams only by GetParams, and only Save calls
            // it. Redisplaying the static values therefore discards every edit made since the last
            // load or save.
            this.ShowParams();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Filter = "Config files(*.ini)|*.ini|All files(*.*)|*.*";
            this.openFileDialog1.Title = "Peak Report Params File";
            // Turned off so the user can type a new file name. A missing file is then written out
            // before it is read.
            this.openFileDialog1.CheckFileExists = false;
            if (this.curFile != string.Empty)
            {
                this.openFileDialog1.InitialDirectory = Path.GetDirectoryName(this.curFile);
                this.openFileDialog1.FileName = this.curFile;
            }
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!File.Exists(this.openFileDialog1.FileName))
                {
                    clsPeaksRptParams.WriteParams(this.openFileDialog1.FileName);
                }
                clsPeaksRptParams.ReadParams(this.openFileDialog1.FileName);
                this.ShowParams();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.Filter = "Config files(*.ini)|*.ini|All files(*.*)|*.*";
            if (this.curFile != string.Empty)
            {
                this.saveFileDialog1.InitialDirectory = Path.GetDirectoryName(this.curFile);
                this.saveFileDialog1.FileName = this.curFile;
            }
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // GetParams must run before WriteParams; otherwise the file receives the static
                // values and not the edited controls.
                this.curFile = this.saveFileDialog1.FileName;
                this.GetParams();
                clsPeaksRptParams.WriteParams(this.saveFileDialog1.FileName);
            }
        }

        private void comboFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This cast assumes that item i of FiltersNames matches eFilters value i. With no
            // selection the index is -1, which matches no value, so every filter option is hidden.
            clsPeaksRptParams.eFilters filters = (clsPeaksRptParams.eFilters)this.comboFilters.SelectedIndex;
            // MovingAvg shows only the point count. Savitzky_Golay shows the point count and the
            // order. Wavelet shows the fraction and the coefficient choice.
            this.numFiltPoints.Visible = ((filters == clsPeaksRptParams.eFilters.MovingAvg) || (filters == clsPeaksRptParams.eFilters.Savitzky_Golay));
            this.labFiltPoints.Visible = this.numFiltPoints.Visible;
            this.numOrder.Visible = filters == clsPeaksRptParams.eFilters.Savitzky_Golay;
            this.labOrder.Visible = this.numOrder.Visible;
            this.numFrac.Visible = filters == clsPeaksRptParams.eFilters.Wavelet;
            this.labFrac.Visible = this.numFrac.Visible;
            this.comboCoef.Visible = filters == clsPeaksRptParams.eFilters.Wavelet;
            this.labCoef.Visible = this.comboCoef.Visible;
            this.labCoef2.Visible = this.comboCoef.Visible;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormPeaksRptParams_Load(object sender, EventArgs e)
        {
            // curFile is empty only if a caller cleared it, since the constructor always sets the
            // default path.
            if (this.curFile == string.Empty)
            {
                this.btnOpen_Click(sender, e);
            }
            else
            {
                if (!File.Exists(this.curFile))
                {
                    clsPeaksRptParams.WriteParams(this.curFile);
                }
                clsPeaksRptParams.ReadParams(this.curFile);
                this.ShowParams();
            }
        }

        private void GetParams()
        {
            try
            {
                clsPeaksRptParams.MinWidth = (int)this.numPeakWd.Value;
                clsPeaksRptParams.Threshold = (int)this.numMinPeakHt.Value;
                clsPeaksRptParams.RegionStart = (int)this.numRegionStart.Value;
                clsPeaksRptParams.RegionEnd = (int)this.numRegionEnd.Value;
                clsPeaksRptParams.FilterId = this.comboFilters.SelectedIndex;
                clsPeaksRptParams.FilterPoints = (int)this.numFiltPoints.Value;
                clsPeaksRptParams.Order = (int)this.numOrder.Value;
                clsPeaksRptParams.Frac = (double)this.numFrac.Value;
                // If comboCoef has no selection (index -1), Coef keeps its previous value.
                if (this.comboCoef.SelectedIndex == 0)
                {
                    clsPeaksRptParams.Coef = 4;
                }
                else if (this.comboCoef.SelectedIndex == 1)
                {
                    clsPeaksRptParams.Coef = 12;
                }
                else if (this.comboCoef.SelectedIndex == 2)
                {
                    clsPeaksRptParams.Coef = 20;
                }
                clsPeaksRptParams.Resolution = (int)this.numResolution.Value;
                clsPeaksRptParams.SkipCount = (int)this.numSkipPoints.Value;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "FormPeaksRptParams:ShowParams");
            }
        }

        private void InitFilterCombo()
        {
            this.comboFilters.Items.Clear();
            // Names are added in array order, so each item's position equals its eFilters value.
            for (int i = 0; i < clsPeaksRptParams.FiltersNames.Length; i++)
            {
                this.comboFilters.Items.Add(clsPeaksRptParams.FiltersNames[i]);
            }
        }

        /// <summary>
        /// Builds and lays out the controls and wires the button, combo and Load handlers. Ranges
        /// follow the decimal constructor's scale word. For example, {5,0,0,0x20000} is 0.05, so
        /// the fraction runs from 0.01 to 0.99 in steps of 0.01. Order runs from 2 to 12. Peak
        /// width and height start at 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.statusStrip1 = new StatusStrip();
            this.toolStrip1 = new ToolStrip();
            this.btnOpen = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.btnCancel = new ToolStripButton();
            this.groupBox1 = new GroupBox();
            this.numMinPeakHt = new NumericUpDown();
            this.label17 = new Label();
            this.numPeakWd = new NumericUpDown();
            this.label18 = new Label();
            this.groupBox2 = new GroupBox();
            this.comboCoef = new ComboBox();
            this.labCoef2 = new Label();
            this.numOrder = new NumericUpDown();
            this.labCoef = new Label();
            this.labOrder = new Label();
            this.labFrac = new Label();
            this.numFrac = new NumericUpDown();
            this.comboFilters = new ComboBox();
            this.labFiltPoints = new Label();
            this.numFiltPoints = new NumericUpDown();
            this.label14 = new Label();
            this.groupBox3 = new GroupBox();
            this.label6 = new Label();
            this.numSkipPoints = new NumericUpDown();
            this.label5 = new Label();
            this.numResolution = new NumericUpDown();
            this.toolTip1 = new ToolTip(this.components);
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.numRegionStart = new NumericUpDown();
            this.label1 = new Label();
            this.numRegionEnd = new NumericUpDown();
            this.label2 = new Label();
            this.label3 = new Label();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.numMinPeakHt.BeginInit();
            this.numPeakWd.BeginInit();
            this.groupBox2.SuspendLayout();
            this.numOrder.BeginInit();
            this.numFrac.BeginInit();
            this.numFiltPoints.BeginInit();
            this.groupBox3.SuspendLayout();
            this.numSkipPoints.BeginInit();
            this.numResolution.BeginInit();
            this.numRegionStart.BeginInit();
            this.numRegionEnd.BeginInit();
            base.SuspendLayout();
            this.statusStrip1.Location = new Point(0, 0x1c5);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(0x13f, 0x16);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnOpen, this.btnSave, this.btnCancel });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(0x13f, 0x19);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.btnOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnOpen.Image = Properties.Resources.Open;
            this.btnOpen.ImageTransparentColor = Color.Blue;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(0x17, 0x16);
            this.btnOpen.Text = "Open";
            this.btnOpen.ToolTipText = "Open a report parameters file.";
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            this.btnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = Properties.Resources.Save;
            this.btnSave.ImageTransparentColor = Color.Blue;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(0x17, 0x16);
            this.btnSave.Text = "Save";
            this.btnSave.ToolTipText = "Save as";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnCancel.Image = Properties.Resources.Cancel2;
            this.btnCancel.ImageTransparentColor = Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x17, 0x16);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ToolTipText = "Undo unsaved edits";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numRegionEnd);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numRegionStart);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numMinPeakHt);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.numPeakWd);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Location = new Point(7, 0x1c);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(300, 0x7d);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Peak Settings";
            this.numMinPeakHt.Location = new Point(0x92, 0x2a);
            this.numMinPeakHt.Maximum = new decimal(new int[] { 0x2328, 0, 0, 0 });
            int[] bits = new int[] { 1, 0, 0, 0 };
            this.numMinPeakHt.Minimum = new decimal(bits);
            this.numMinPeakHt.Name = "numMinPeakHt";
            this.numMinPeakHt.Size = new Size(0x56, 20);
            this.numMinPeakHt.TabIndex = 0x22;
            bits = new int[] { 1, 0, 0, 0 };
            this.numMinPeakHt.Value = new decimal(bits);
            this.label17.Location = new Point(6, 0x2a);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x86, 20);
            this.label17.TabIndex = 0x21;
            this.label17.Text = "Minimum peak height:";
            this.label17.TextAlign = ContentAlignment.MiddleRight;
            this.numPeakWd.Location = new Point(0x92, 0x10);
            bits = new int[] { 1, 0, 0, 0 };
            this.numPeakWd.Minimum = new decimal(bits);
            this.numPeakWd.Name = "numPeakWd";
            this.numPeakWd.Size = new Size(0x56, 20);
            this.numPeakWd.TabIndex = 0x20;
            bits = new int[] { 1, 0, 0, 0 };
            this.numPeakWd.Value = new decimal(bits);
            this.label18.Location = new Point(6, 0x10);
            this.label18.Name = "label18";
            this.label18.Size = new Size(0x86, 20);
            this.label18.TabIndex = 0x1f;
            this.label18.Text = "Peak width:";
            this.label18.TextAlign = ContentAlignment.MiddleRight;
            this.groupBox2.Controls.Add(this.comboCoef);
            this.groupBox2.Controls.Add(this.labCoef2);
            this.groupBox2.Controls.Add(this.numOrder);
            this.groupBox2.Controls.Add(this.labCoef);
            this.groupBox2.Controls.Add(this.labOrder);
            this.groupBox2.Controls.Add(this.labFrac);
            this.groupBox2.Controls.Add(this.numFrac);
            this.groupBox2.Controls.Add(this.comboFilters);
            this.groupBox2.Controls.Add(this.labFiltPoints);
            this.groupBox2.Controls.Add(this.numFiltPoints);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Location = new Point(3, 0xb1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x12e, 0xc1);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filter Settings";
            this.comboCoef.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboCoef.FormattingEnabled = true;
            this.comboCoef.Items.AddRange(new object[] { "4", "12", "20" });
            this.comboCoef.Location = new Point(150, 120);
            this.comboCoef.Name = "comboCoef";
            this.comboCoef.Size = new Size(0x56, 0x15);
            this.comboCoef.TabIndex = 0x3b;
            this.labCoef2.Location = new Point(0x2e, 0x92);
            this.labCoef2.Name = "labCoef2";
            this.labCoef2.Size = new Size(0xf1, 0x23);
            this.labCoef2.TabIndex = 0x3a;
            this.labCoef2.Text = "For Wavelet filter, number of coefficients must be 4, 12, or 20.";
            this.numOrder.Location = new Point(150, 0x44);
            bits = new int[] { 12, 0, 0, 0 };
            this.numOrder.Maximum = new decimal(bits);
            bits = new int[] { 2, 0, 0, 0 };
            this.numOrder.Minimum = new decimal(bits);
            this.numOrder.Name = "numOrder";
            this.numOrder.Size = new Size(0x56, 20);
            this.numOrder.TabIndex = 0x38;
            bits = new int[] { 2, 0, 0, 0 };
            this.numOrder.Value = new decimal(bits);
            this.labCoef.Location = new Point(20, 0x79);
            this.labCoef.Name = "labCoef";
            this.labCoef.Size = new Size(0x7c, 20);
            this.labCoef.TabIndex = 0x35;
            this.labCoef.Text = "Num. Coefficients:";
            this.labCoef.TextAlign = ContentAlignment.MiddleRight;
            this.labOrder.Location = new Point(20, 0x44);
            this.labOrder.Name = "labOrder";
            this.labOrder.Size = new Size(0x7c, 20);
            this.labOrder.TabIndex = 0x33;
            this.labOrder.Text = "Order:";
            this.labOrder.TextAlign = ContentAlignment.MiddleRight;
            this.labFrac.Location = new Point(20, 0x60);
            this.labFrac.Name = "labFrac";
            this.labFrac.Size = new Size(0x7c, 20);
            this.labFrac.TabIndex = 0x31;
            this.labFrac.Text = "Fraction:";
            this.labFrac.TextAlign = ContentAlignment.MiddleRight;
            this.numFrac.DecimalPlaces = 2;
            this.numFrac.Increment = new decimal(new int[] { 1, 0, 0, 0x20000 });
            this.numFrac.Location = new Point(150, 0x60);
            bits = new int[] { 0x63, 0, 0, 0x20000 };
            this.numFrac.Maximum = new decimal(bits);
            bits = new int[] { 1, 0, 0, 0x20000 };
            this.numFrac.Minimum = new decimal(bits);
            this.numFrac.Name = "numFrac";
            this.numFrac.Size = new Size(0x56, 20);
            this.numFrac.TabIndex = 50;
            bits = new int[] { 5, 0, 0, 0x20000 };
            this.numFrac.Value = new decimal(bits);
            this.comboFilters.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboFilters.FormattingEnabled = true;
            this.comboFilters.Location = new Point(150, 0x10);
            this.comboFilters.Name = "comboFilters";
            this.comboFilters.Size = new Size(0x79, 0x15);
            this.comboFilters.TabIndex = 0x2f;
            this.comboFilters.SelectedIndexChanged += new EventHandler(this.comboFilters_SelectedIndexChanged);
            this.labFiltPoints.Location = new Point(20, 0x2b);
            this.labFiltPoints.Name = "labFiltPoints";
            this.labFiltPoints.Size = new Size(0x7c, 20);
            this.labFiltPoints.TabIndex = 0x2d;
            this.labFiltPoints.Text = "Number of points:";
            this.labFiltPoints.TextAlign = ContentAlignment.MiddleRight;
            this.numFiltPoints.Location = new Point(150, 0x2b);
            this.numFiltPoints.Maximum = new decimal(new int[] { 40, 0, 0, 0 });
            this.numFiltPoints.Name = "numFiltPoints";
            this.numFiltPoints.Size = new Size(0x56, 20);
            this.numFiltPoints.TabIndex = 0x2e;
            this.label14.Location = new Point(20, 0x10);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x7c, 0x15);
            this.label14.TabIndex = 0x30;
            this.label14.Text = "Filter:";
            this.label14.TextAlign = ContentAlignment.MiddleRight;
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.numSkipPoints);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.numResolution);
            this.groupBox3.Location = new Point(3, 0x178);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(0x12d, 0x4a);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Baseline Parameters";
            this.label6.Location = new Point(20, 0x2d);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x7c, 20);
            this.label6.TabIndex = 0x31;
            this.label6.Text = "Number of skip points:";
            this.label6.TextAlign = ContentAlignment.MiddleRight;
            this.numSkipPoints.Location = new Point(150, 0x2d);
            this.numSkipPoints.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.numSkipPoints.Name = "numSkipPoints";
            this.numSkipPoints.Size = new Size(0x56, 20);
            this.numSkipPoints.TabIndex = 50;
            this.label5.Location = new Point(20, 0x13);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x7c, 20);
            this.label5.TabIndex = 0x2f;
            this.label5.Text = "Resolution:";
            this.label5.TextAlign = ContentAlignment.MiddleRight;
            this.numResolution.Location = new Point(150, 0x13);
            this.numResolution.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numResolution.Name = "numResolution";
            this.numResolution.Size = new Size(0x56, 20);
            this.numResolution.TabIndex = 0x30;
            this.toolTip1.SetToolTip(this.numResolution, "Number of divisions.");
            this.openFileDialog1.FileName = "openFileDialog1";
            this.numRegionStart.Location = new Point(0x92, 0x44);
            this.numRegionStart.Maximum = new decimal(new int[] { 0x1869f, 0, 0, 0 });
            this.numRegionStart.Name = "numRegionStart";
            this.numRegionStart.Size = new Size(0x56, 20);
            this.numRegionStart.TabIndex = 0x24;
            this.label1.Location = new Point(6, 0x44);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x86, 20);
            this.label1.TabIndex = 0x23;
            this.label1.Text = "Peak region start:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.numRegionEnd.Location = new Point(0x92, 0x5e);
            this.numRegionEnd.Maximum = new decimal(new int[] { 0x1869f, 0, 0, 0 });
            this.numRegionEnd.Name = "numRegionEnd";
            this.numRegionEnd.Size = new Size(0x56, 20);
            this.numRegionEnd.TabIndex = 0x26;
            this.label2.Location = new Point(6, 0x5e);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x86, 20);
            this.label2.TabIndex = 0x25;
            this.label2.Text = "Peak region end:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0xee, 0x61);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x31, 13);
            this.label3.TabIndex = 0x27;
            this.label3.Text = "0=Ignore";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x13f, 0x1db);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.toolStrip1);
            base.Controls.Add(this.statusStrip1);
            base.Name = "FormPeaksRptParams";
            this.Text = "FormPeaksRptParams";
            base.Load += new EventHandler(this.FormPeaksRptParams_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.numMinPeakHt.EndInit();
            this.numPeakWd.EndInit();
            this.groupBox2.ResumeLayout(false);
            this.numOrder.EndInit();
            this.numFrac.EndInit();
            this.numFiltPoints.EndInit();
            this.groupBox3.ResumeLayout(false);
            this.numSkipPoints.EndInit();
            this.numResolution.EndInit();
            this.numRegionStart.EndInit();
            this.numRegionEnd.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void ShowParams()
        {
            try
            {
                // Setting a NumericUpDown Value outside its Minimum and Maximum throws. The catch
                // then reports the error, and every later control keeps its old value. For
                // example, an Order of 1 from the file stops the update before the fraction is
                // set.
                this.numPeakWd.Value = clsPeaksRptParams.MinWidth;
                this.numMinPeakHt.Value = clsPeaksRptParams.Threshold;
                this.numRegionStart.Value = clsPeaksRptParams.RegionStart;
                this.numRegionEnd.Value = clsPeaksRptParams.RegionEnd;
                int filterId = clsPeaksRptParams.FilterId;
                // An out-of-range FilterId read from the file falls back to the first filter
                // rather than throwing.
                if ((filterId < 0) || (filterId >= this.comboFilters.Items.Count))
                {
                    filterId = 0;
                }
                // When the index changes, this raises comboFilters_SelectedIndexChanged, which
                // sets which filter options are visible.
                this.comboFilters.SelectedIndex = filterId;
                this.numFiltPoints.Value = clsPeaksRptParams.FilterPoints;
                this.numOrder.Value = clsPeaksRptParams.Order;
                this.numFrac.Value = (decimal)clsPeaksRptParams.Frac;
                int coef = clsPeaksRptParams.Coef;
                // A coefficient other than 4, 12 or 20 leaves comboCoef's current selection
                // unchanged.
                if (coef == 4)
                {
                    this.comboCoef.SelectedIndex = 0;
                }
                else if (coef == 12)
                {
                    this.comboCoef.SelectedIndex = 1;
                }
                else if (coef == 20)
                {
                    this.comboCoef.SelectedIndex = 2;
                }
                this.numResolution.Value = clsPeaksRptParams.Resolution;
                this.numSkipPoints.Value = clsPeaksRptParams.SkipCount;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "FormPeaksRptParams:ShowParams");
            }
        }
    }
}
