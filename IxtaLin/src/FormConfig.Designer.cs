namespace IxtaLin
{
    partial class FormConfig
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.textLangFile = new System.Windows.Forms.TextBox();
            this.btnBrowseLang = new System.Windows.Forms.Button();
            this.numAutoLogoff = new System.Windows.Forms.NumericUpDown();
            this.numPassLen = new System.Windows.Forms.NumericUpDown();
            this.numPassExp = new System.Windows.Forms.NumericUpDown();
            this.numPrevPasswords = new System.Windows.Forms.NumericUpDown();
            this.numAttempts = new System.Windows.Forms.NumericUpDown();
            this.simCameraPathTextBox = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labelEmailStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.btnSaveEmailServer = new System.Windows.Forms.ToolStripButton();
            this.btnReloadEmailServer = new System.Windows.Forms.ToolStripButton();
            this.btnTestServer = new System.Windows.Forms.ToolStripButton();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.checkSSL = new System.Windows.Forms.CheckBox();
            this.textSender = new System.Windows.Forms.TextBox();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.textUserID = new System.Windows.Forms.TextBox();
            this.textHost = new System.Windows.Forms.TextBox();
            this.labSender = new System.Windows.Forms.Label();
            this.labPort = new System.Windows.Forms.Label();
            this.labPassword = new System.Windows.Forms.Label();
            this.labUserID = new System.Windows.Forms.Label();
            this.labHost = new System.Windows.Forms.Label();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.numCondVol = new System.Windows.Forms.NumericUpDown();
            this.numGel2Vol = new System.Windows.Forms.NumericUpDown();
            this.numGel1Vol = new System.Windows.Forms.NumericUpDown();
            this.labelmL7 = new System.Windows.Forms.Label();
            this.numWasteVol = new System.Windows.Forms.NumericUpDown();
            this.labelWasteBottleSize = new System.Windows.Forms.Label();
            this.labelmL5 = new System.Windows.Forms.Label();
            this.labelGel2BottleSize = new System.Windows.Forms.Label();
            this.labelmL3 = new System.Windows.Forms.Label();
            this.labelCondBottleSize = new System.Windows.Forms.Label();
            this.labelmL1 = new System.Windows.Forms.Label();
            this.labelGel1BottleSize = new System.Windows.Forms.Label();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.btnSavBottleVol = new System.Windows.Forms.ToolStripButton();
            this.btnCnxBottleVol = new System.Windows.Forms.ToolStripButton();
            this.tabDeviceSettings = new System.Windows.Forms.TabPage();
            this.comboEndingCapSN = new System.Windows.Forms.ComboBox();
            this.textSeventhEighthDigitCapSN = new System.Windows.Forms.TextBox();
            this.textFirstSixDigitsCapSN = new System.Windows.Forms.TextBox();
            this.labSNseparator = new System.Windows.Forms.Label();
            this.checkResetTray = new System.Windows.Forms.CheckBox();
            this.checkTrayNamePrefix = new System.Windows.Forms.CheckBox();
            this.comboRowStorage = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.comboTrayStorage = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboRowBuf = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.comboTrayBuf = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboCapLen = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboNumCaps = new System.Windows.Forms.ComboBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnSavDevice = new System.Windows.Forms.ToolStripButton();
            this.btnCnxDevice = new System.Windows.Forms.ToolStripButton();
            this.label8 = new System.Windows.Forms.Label();
            this.tabSecSettings = new System.Windows.Forms.TabPage();
            this.checkLogIn = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSavSecurity = new System.Windows.Forms.ToolStripButton();
            this.btnCnxSecurity = new System.Windows.Forms.ToolStripButton();
            this.tabPump = new System.Windows.Forms.TabControl();
            this.tabSimulate = new System.Windows.Forms.TabPage();
            this.groupSimCam = new System.Windows.Forms.GroupBox();
            this.checkSimCamera = new System.Windows.Forms.CheckBox();
            this.check4XCamera = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.toolStrip5 = new System.Windows.Forms.ToolStrip();
            this.btnSaveSimulation = new System.Windows.Forms.ToolStripButton();
            this.btnCancelSimulation = new System.Windows.Forms.ToolStripButton();
            this.checkPressPumpBd = new System.Windows.Forms.CheckBox();
            this.checkSimIO = new System.Windows.Forms.CheckBox();
            this.groupSimIO = new System.Windows.Forms.GroupBox();
            this.checkSimLED = new System.Windows.Forms.CheckBox();
            this.checkSimHV = new System.Windows.Forms.CheckBox();
            this.checkSimPress = new System.Windows.Forms.CheckBox();
            this.checkSimWasteValve = new System.Windows.Forms.CheckBox();
            this.checkSimResValve = new System.Windows.Forms.CheckBox();
            this.checkSimPump = new System.Windows.Forms.CheckBox();
            this.checkSimStage = new System.Windows.Forms.CheckBox();
            this.tabAutomation = new System.Windows.Forms.TabPage();
            this.toolStrip6 = new System.Windows.Forms.ToolStrip();
            this.btnSaveAutomation = new System.Windows.Forms.ToolStripButton();
            this.btnCancelAutomation = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioTCPAutomation = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioSerialAutomation = new System.Windows.Forms.RadioButton();
            this.groupTCPAutomationIO = new System.Windows.Forms.GroupBox();
            this.textPortNumber = new System.Windows.Forms.TextBox();
            this.LabPortNumber = new System.Windows.Forms.Label();
            this.comboIPAddress = new System.Windows.Forms.ComboBox();
            this.LabIPAddress = new System.Windows.Forms.Label();
            this.groupSerialAutomationIO = new System.Windows.Forms.GroupBox();
            this.comboStopBits = new System.Windows.Forms.ComboBox();
            this.labStopBits = new System.Windows.Forms.Label();
            this.comboDataBits = new System.Windows.Forms.ComboBox();
            this.labDataBits = new System.Windows.Forms.Label();
            this.comboParity = new System.Windows.Forms.ComboBox();
            this.labParity = new System.Windows.Forms.Label();
            this.comboBaudRate = new System.Windows.Forms.ComboBox();
            this.labBaudRate = new System.Windows.Forms.Label();
            this.comboComPort = new System.Windows.Forms.ComboBox();
            this.labComPort = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoLogoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPassLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPassExp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrevPasswords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAttempts)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCondVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGel2Vol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGel1Vol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWasteVol)).BeginInit();
            this.toolStrip3.SuspendLayout();
            this.tabDeviceSettings.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tabSecSettings.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPump.SuspendLayout();
            this.tabSimulate.SuspendLayout();
            this.groupSimCam.SuspendLayout();
            this.toolStrip5.SuspendLayout();
            this.groupSimIO.SuspendLayout();
            this.tabAutomation.SuspendLayout();
            this.toolStrip6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupTCPAutomationIO.SuspendLayout();
            this.groupSerialAutomationIO.SuspendLayout();
            this.SuspendLayout();
            // 
            // textLangFile
            // 
            this.textLangFile.Location = new System.Drawing.Point(8, 322);
            this.textLangFile.Name = "textLangFile";
            this.textLangFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textLangFile.Size = new System.Drawing.Size(346, 20);
            this.textLangFile.TabIndex = 12;
            this.toolTip1.SetToolTip(this.textLangFile, "Language file used on application startup");
            // 
            // btnBrowseLang
            // 
            this.btnBrowseLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseLang.Location = new System.Drawing.Point(358, 319);
            this.btnBrowseLang.Name = "btnBrowseLang";
            this.btnBrowseLang.Size = new System.Drawing.Size(28, 23);
            this.btnBrowseLang.TabIndex = 11;
            this.btnBrowseLang.Text = "...";
            this.toolTip1.SetToolTip(this.btnBrowseLang, "Browse for language file");
            this.btnBrowseLang.UseVisualStyleBackColor = true;
            this.btnBrowseLang.Click += new System.EventHandler(this.btnBrowseLang_Click);
            // 
            // numAutoLogoff
            // 
            this.numAutoLogoff.Location = new System.Drawing.Point(183, 85);
            this.numAutoLogoff.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
            this.numAutoLogoff.Name = "numAutoLogoff";
            this.numAutoLogoff.Size = new System.Drawing.Size(71, 20);
            this.numAutoLogoff.TabIndex = 2;
            this.toolTip1.SetToolTip(this.numAutoLogoff, "Inactivity auto logoff time");
            this.numAutoLogoff.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // numPassLen
            // 
            this.numPassLen.Location = new System.Drawing.Point(183, 122);
            this.numPassLen.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numPassLen.Name = "numPassLen";
            this.numPassLen.Size = new System.Drawing.Size(71, 20);
            this.numPassLen.TabIndex = 5;
            this.toolTip1.SetToolTip(this.numPassLen, "Minimum length for a valid password");
            // 
            // numPassExp
            // 
            this.numPassExp.Location = new System.Drawing.Point(183, 159);
            this.numPassExp.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
            this.numPassExp.Name = "numPassExp";
            this.numPassExp.Size = new System.Drawing.Size(71, 20);
            this.numPassExp.TabIndex = 7;
            this.toolTip1.SetToolTip(this.numPassExp, "Password will expire if not changed in this time frame.");
            this.numPassExp.Value = new decimal(new int[] { 12, 0, 0, 0 });
            // 
            // numPrevPasswords
            // 
            this.numPrevPasswords.Location = new System.Drawing.Point(183, 196);
            this.numPrevPasswords.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numPrevPasswords.Name = "numPrevPasswords";
            this.numPrevPasswords.Size = new System.Drawing.Size(71, 20);
            this.numPrevPasswords.TabIndex = 10;
            this.toolTip1.SetToolTip(this.numPrevPasswords, "The minimum number of previous passwords that cannot be duplicates.");
            // 
            // numAttempts
            // 
            this.numAttempts.Location = new System.Drawing.Point(183, 232);
            this.numAttempts.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numAttempts.Name = "numAttempts";
            this.numAttempts.Size = new System.Drawing.Size(71, 20);
            this.numAttempts.TabIndex = 12;
            this.toolTip1.SetToolTip(this.numAttempts, "The minimum number of previous passwords that cannot be duplicates.");
            // 
            // simCameraPathTextBox
            // 
            this.simCameraPathTextBox.Location = new System.Drawing.Point(6, 60);
            this.simCameraPathTextBox.Name = "simCameraPathTextBox";
            this.simCameraPathTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.simCameraPathTextBox.Size = new System.Drawing.Size(395, 20);
            this.simCameraPathTextBox.TabIndex = 30;
            this.toolTip1.SetToolTip(this.simCameraPathTextBox, "Language file used on application startup");
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(403, 58);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(28, 23);
            this.button1.TabIndex = 29;
            this.button1.Text = "...";
            this.toolTip1.SetToolTip(this.button1, "Browse for language file");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnOpenCameraFile_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.statusStrip1);
            this.tabPage3.Controls.Add(this.toolStrip4);
            this.tabPage3.Controls.Add(this.numPort);
            this.tabPage3.Controls.Add(this.checkSSL);
            this.tabPage3.Controls.Add(this.textSender);
            this.tabPage3.Controls.Add(this.textPassword);
            this.tabPage3.Controls.Add(this.textUserID);
            this.tabPage3.Controls.Add(this.textHost);
            this.tabPage3.Controls.Add(this.labSender);
            this.tabPage3.Controls.Add(this.labPort);
            this.tabPage3.Controls.Add(this.labPassword);
            this.tabPage3.Controls.Add(this.labUserID);
            this.tabPage3.Controls.Add(this.labHost);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(445, 375);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "Email";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelEmailStatus});
            this.statusStrip1.Location = new System.Drawing.Point(3, 350);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(439, 22);
            this.statusStrip1.TabIndex = 39;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labelEmailStatus
            // 
            this.labelEmailStatus.Name = "labelEmailStatus";
            this.labelEmailStatus.Size = new System.Drawing.Size(39, 17);
            this.labelEmailStatus.Text = "Ready";
            // 
            // toolStrip4
            // 
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveEmailServer,
            this.btnReloadEmailServer,
            this.btnTestServer});
            this.toolStrip4.Location = new System.Drawing.Point(3, 3);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(439, 25);
            this.toolStrip4.TabIndex = 38;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // btnSaveEmailServer
            // 
            this.btnSaveEmailServer.Image = global::IxtaLin.Properties.Resources.Save;
            this.btnSaveEmailServer.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnSaveEmailServer.Name = "btnSaveEmailServer";
            this.btnSaveEmailServer.Size = new System.Drawing.Size(51, 22);
            this.btnSaveEmailServer.Text = "Save";
            this.btnSaveEmailServer.ToolTipText = "Post the changes to the database";
            this.btnSaveEmailServer.Click += new System.EventHandler(this.btnSaveEmailServer_Click);
            // 
            // btnReloadEmailServer
            // 
            this.btnReloadEmailServer.Image = global::IxtaLin.Properties.Resources.Cancel2;
            this.btnReloadEmailServer.ImageTransparentColor = System.Drawing.Color.White;
            this.btnReloadEmailServer.Name = "btnReloadEmailServer";
            this.btnReloadEmailServer.Size = new System.Drawing.Size(63, 22);
            this.btnReloadEmailServer.Text = "Reload";
            this.btnReloadEmailServer.ToolTipText = "Cancel the unsaved edits";
            this.btnReloadEmailServer.Click += new System.EventHandler(this.btnReloadEmailServer_Click);
            // 
            // btnTestServer
            // 
            this.btnTestServer.Image = global::IxtaLin.Properties.Resources.GoIcon;
            this.btnTestServer.ImageTransparentColor = System.Drawing.Color.White;
            this.btnTestServer.Name = "btnTestServer";
            this.btnTestServer.Size = new System.Drawing.Size(77, 22);
            this.btnTestServer.Text = "Test Host";
            this.btnTestServer.Click += new System.EventHandler(this.btnTestServer_Click);
            // 
            // numPort
            // 
            this.numPort.Location = new System.Drawing.Point(131, 76);
            this.numPort.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numPort.Name = "numPort";
            this.numPort.Size = new System.Drawing.Size(80, 20);
            this.numPort.TabIndex = 13;
            // 
            // checkSSL
            // 
            this.checkSSL.AutoSize = true;
            this.checkSSL.Location = new System.Drawing.Point(131, 192);
            this.checkSSL.Name = "checkSSL";
            this.checkSSL.Size = new System.Drawing.Size(82, 17);
            this.checkSSL.TabIndex = 12;
            this.checkSSL.Text = "&Enable SSL";
            this.checkSSL.UseVisualStyleBackColor = true;
            // 
            // textSender
            // 
            this.textSender.Location = new System.Drawing.Point(131, 154);
            this.textSender.Name = "textSender";
            this.textSender.Size = new System.Drawing.Size(238, 20);
            this.textSender.TabIndex = 9;
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(131, 128);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(238, 20);
            this.textPassword.TabIndex = 5;
            // 
            // textUserID
            // 
            this.textUserID.Location = new System.Drawing.Point(131, 102);
            this.textUserID.Name = "textUserID";
            this.textUserID.Size = new System.Drawing.Size(238, 20);
            this.textUserID.TabIndex = 3;
            // 
            // textHost
            // 
            this.textHost.Location = new System.Drawing.Point(131, 50);
            this.textHost.Name = "textHost";
            this.textHost.Size = new System.Drawing.Size(238, 20);
            this.textHost.TabIndex = 1;
            // 
            // labSender
            // 
            this.labSender.Location = new System.Drawing.Point(8, 154);
            this.labSender.Name = "labSender";
            this.labSender.Size = new System.Drawing.Size(117, 17);
            this.labSender.TabIndex = 8;
            this.labSender.Text = "&Sender address:";
            this.labSender.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labPort
            // 
            this.labPort.Location = new System.Drawing.Point(8, 76);
            this.labPort.Name = "labPort";
            this.labPort.Size = new System.Drawing.Size(117, 17);
            this.labPort.TabIndex = 6;
            this.labPort.Text = "Por&t number:";
            this.labPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labPassword
            // 
            this.labPassword.Location = new System.Drawing.Point(8, 128);
            this.labPassword.Name = "labPassword";
            this.labPassword.Size = new System.Drawing.Size(117, 17);
            this.labPassword.TabIndex = 4;
            this.labPassword.Text = "&Password:";
            this.labPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labUserID
            // 
            this.labUserID.Location = new System.Drawing.Point(8, 102);
            this.labUserID.Name = "labUserID";
            this.labUserID.Size = new System.Drawing.Size(117, 17);
            this.labUserID.TabIndex = 2;
            this.labUserID.Text = "&User ID:";
            this.labUserID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labHost
            // 
            this.labHost.Location = new System.Drawing.Point(8, 50);
            this.labHost.Name = "labHost";
            this.labHost.Size = new System.Drawing.Size(117, 17);
            this.labHost.TabIndex = 0;
            this.labHost.Text = "&Host:";
            this.labHost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Location = new System.Drawing.Point(200, 3);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Size = new System.Drawing.Size(391, 25);
            this.miniToolStrip.TabIndex = 38;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.numCondVol);
            this.tabPage2.Controls.Add(this.numGel2Vol);
            this.tabPage2.Controls.Add(this.numGel1Vol);
            this.tabPage2.Controls.Add(this.labelmL7);
            this.tabPage2.Controls.Add(this.numWasteVol);
            this.tabPage2.Controls.Add(this.labelWasteBottleSize);
            this.tabPage2.Controls.Add(this.labelmL5);
            this.tabPage2.Controls.Add(this.labelGel2BottleSize);
            this.tabPage2.Controls.Add(this.labelmL3);
            this.tabPage2.Controls.Add(this.labelCondBottleSize);
            this.tabPage2.Controls.Add(this.labelmL1);
            this.tabPage2.Controls.Add(this.labelGel1BottleSize);
            this.tabPage2.Controls.Add(this.toolStrip3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(445, 375);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Bottle Volumes";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // numCondVol
            // 
            this.numCondVol.DecimalPlaces = 1;
            this.numCondVol.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numCondVol.Location = new System.Drawing.Point(196, 110);
            this.numCondVol.Maximum = new decimal(new int[] { 50000, 0, 0, 65536 });
            this.numCondVol.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numCondVol.Name = "numCondVol";
            this.numCondVol.Size = new System.Drawing.Size(91, 20);
            this.numCondVol.TabIndex = 40;
            this.numCondVol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCondVol.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // numGel2Vol
            // 
            this.numGel2Vol.DecimalPlaces = 1;
            this.numGel2Vol.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numGel2Vol.Location = new System.Drawing.Point(196, 83);
            this.numGel2Vol.Maximum = new decimal(new int[] { 50000, 0, 0, 65536 });
            this.numGel2Vol.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numGel2Vol.Name = "numGel2Vol";
            this.numGel2Vol.Size = new System.Drawing.Size(91, 20);
            this.numGel2Vol.TabIndex = 39;
            this.numGel2Vol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numGel2Vol.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // numGel1Vol
            // 
            this.numGel1Vol.DecimalPlaces = 1;
            this.numGel1Vol.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numGel1Vol.Location = new System.Drawing.Point(196, 56);
            this.numGel1Vol.Maximum = new decimal(new int[] { 50000, 0, 0, 65536 });
            this.numGel1Vol.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numGel1Vol.Name = "numGel1Vol";
            this.numGel1Vol.Size = new System.Drawing.Size(91, 20);
            this.numGel1Vol.TabIndex = 38;
            this.numGel1Vol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numGel1Vol.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // labelmL7
            // 
            this.labelmL7.AutoSize = true;
            this.labelmL7.Location = new System.Drawing.Point(294, 142);
            this.labelmL7.Name = "labelmL7";
            this.labelmL7.Size = new System.Drawing.Size(21, 13);
            this.labelmL7.TabIndex = 36;
            this.labelmL7.Text = "mL";
            // 
            // numWasteVol
            // 
            this.numWasteVol.DecimalPlaces = 1;
            this.numWasteVol.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numWasteVol.Location = new System.Drawing.Point(196, 138);
            this.numWasteVol.Maximum = new decimal(new int[] { 50000, 0, 0, 65536 });
            this.numWasteVol.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numWasteVol.Name = "numWasteVol";
            this.numWasteVol.Size = new System.Drawing.Size(91, 20);
            this.numWasteVol.TabIndex = 4;
            this.numWasteVol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numWasteVol.Value = new decimal(new int[] { 400, 0, 0, 0 });
            // 
            // labelWasteBottleSize
            // 
            this.labelWasteBottleSize.Location = new System.Drawing.Point(19, 138);
            this.labelWasteBottleSize.Name = "labelWasteBottleSize";
            this.labelWasteBottleSize.Size = new System.Drawing.Size(171, 20);
            this.labelWasteBottleSize.TabIndex = 34;
            this.labelWasteBottleSize.Text = "Waste Bottle Size";
            this.labelWasteBottleSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelmL5
            // 
            this.labelmL5.AutoSize = true;
            this.labelmL5.Location = new System.Drawing.Point(294, 87);
            this.labelmL5.Name = "labelmL5";
            this.labelmL5.Size = new System.Drawing.Size(21, 13);
            this.labelmL5.TabIndex = 33;
            this.labelmL5.Text = "mL";
            // 
            // labelGel2BottleSize
            // 
            this.labelGel2BottleSize.Location = new System.Drawing.Point(25, 83);
            this.labelGel2BottleSize.Name = "labelGel2BottleSize";
            this.labelGel2BottleSize.Size = new System.Drawing.Size(165, 20);
            this.labelGel2BottleSize.TabIndex = 31;
            this.labelGel2BottleSize.Text = "Gel 2 Bottle Size";
            this.labelGel2BottleSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelmL3
            // 
            this.labelmL3.AutoSize = true;
            this.labelmL3.Location = new System.Drawing.Point(294, 114);
            this.labelmL3.Name = "labelmL3";
            this.labelmL3.Size = new System.Drawing.Size(21, 13);
            this.labelmL3.TabIndex = 30;
            this.labelmL3.Text = "mL";
            // 
            // labelCondBottleSize
            // 
            this.labelCondBottleSize.Location = new System.Drawing.Point(19, 110);
            this.labelCondBottleSize.Name = "labelCondBottleSize";
            this.labelCondBottleSize.Size = new System.Drawing.Size(171, 20);
            this.labelCondBottleSize.TabIndex = 28;
            this.labelCondBottleSize.Text = "Cond Bottle Size";
            this.labelCondBottleSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelmL1
            // 
            this.labelmL1.AutoSize = true;
            this.labelmL1.Location = new System.Drawing.Point(294, 60);
            this.labelmL1.Name = "labelmL1";
            this.labelmL1.Size = new System.Drawing.Size(21, 13);
            this.labelmL1.TabIndex = 24;
            this.labelmL1.Text = "mL";
            // 
            // labelGel1BottleSize
            // 
            this.labelGel1BottleSize.Location = new System.Drawing.Point(22, 56);
            this.labelGel1BottleSize.Name = "labelGel1BottleSize";
            this.labelGel1BottleSize.Size = new System.Drawing.Size(168, 20);
            this.labelGel1BottleSize.TabIndex = 22;
            this.labelGel1BottleSize.Text = "Gel 1 Bottle Size";
            this.labelGel1BottleSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSavBottleVol,
            this.btnCnxBottleVol});
            this.toolStrip3.Location = new System.Drawing.Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(439, 25);
            this.toolStrip3.TabIndex = 37;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // btnSavBottleVol
            // 
            this.btnSavBottleVol.Image = global::IxtaLin.Properties.Resources.Save;
            this.btnSavBottleVol.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnSavBottleVol.Name = "btnSavBottleVol";
            this.btnSavBottleVol.Size = new System.Drawing.Size(51, 22);
            this.btnSavBottleVol.Text = "Save";
            this.btnSavBottleVol.ToolTipText = "Post the changes to the database";
            this.btnSavBottleVol.Click += new System.EventHandler(this.btnSavBottleVol_Click);
            // 
            // btnCnxBottleVol
            // 
            this.btnCnxBottleVol.Image = global::IxtaLin.Properties.Resources.Cancel2;
            this.btnCnxBottleVol.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCnxBottleVol.Name = "btnCnxBottleVol";
            this.btnCnxBottleVol.Size = new System.Drawing.Size(63, 22);
            this.btnCnxBottleVol.Text = "Reload";
            this.btnCnxBottleVol.ToolTipText = "Cancel the unsaved edits";
            this.btnCnxBottleVol.Click += new System.EventHandler(this.btnCnxBottleVol_Click);
            // 
            // tabDeviceSettings
            // 
            this.tabDeviceSettings.Controls.Add(this.comboEndingCapSN);
            this.tabDeviceSettings.Controls.Add(this.textSeventhEighthDigitCapSN);
            this.tabDeviceSettings.Controls.Add(this.textFirstSixDigitsCapSN);
            this.tabDeviceSettings.Controls.Add(this.textLangFile);
            this.tabDeviceSettings.Controls.Add(this.labSNseparator);
            this.tabDeviceSettings.Controls.Add(this.checkResetTray);
            this.tabDeviceSettings.Controls.Add(this.checkTrayNamePrefix);
            this.tabDeviceSettings.Controls.Add(this.comboRowStorage);
            this.tabDeviceSettings.Controls.Add(this.label14);
            this.tabDeviceSettings.Controls.Add(this.comboTrayStorage);
            this.tabDeviceSettings.Controls.Add(this.label15);
            this.tabDeviceSettings.Controls.Add(this.comboRowBuf);
            this.tabDeviceSettings.Controls.Add(this.label12);
            this.tabDeviceSettings.Controls.Add(this.comboTrayBuf);
            this.tabDeviceSettings.Controls.Add(this.label13);
            this.tabDeviceSettings.Controls.Add(this.btnBrowseLang);
            this.tabDeviceSettings.Controls.Add(this.label11);
            this.tabDeviceSettings.Controls.Add(this.label10);
            this.tabDeviceSettings.Controls.Add(this.comboCapLen);
            this.tabDeviceSettings.Controls.Add(this.label9);
            this.tabDeviceSettings.Controls.Add(this.comboNumCaps);
            this.tabDeviceSettings.Controls.Add(this.toolStrip2);
            this.tabDeviceSettings.Controls.Add(this.label8);
            this.tabDeviceSettings.Location = new System.Drawing.Point(4, 22);
            this.tabDeviceSettings.Name = "tabDeviceSettings";
            this.tabDeviceSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabDeviceSettings.Size = new System.Drawing.Size(445, 375);
            this.tabDeviceSettings.TabIndex = 1;
            this.tabDeviceSettings.Text = "Device Settings";
            this.tabDeviceSettings.UseVisualStyleBackColor = true;
            // 
            // comboEndingCapSN
            // 
            this.comboEndingCapSN.FormattingEnabled = true;
            this.comboEndingCapSN.Items.AddRange(new object[] {
            "USFS",
            "SFS",
            "LFS"});
            this.comboEndingCapSN.Location = new System.Drawing.Point(255, 102);
            this.comboEndingCapSN.Name = "comboEndingCapSN";
            this.comboEndingCapSN.Size = new System.Drawing.Size(58, 21);
            this.comboEndingCapSN.TabIndex = 99;
            // 
            // textSeventhEighthDigitCapSN
            // 
            this.textSeventhEighthDigitCapSN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textSeventhEighthDigitCapSN.Location = new System.Drawing.Point(228, 102);
            this.textSeventhEighthDigitCapSN.MaxLength = 2;
            this.textSeventhEighthDigitCapSN.Name = "textSeventhEighthDigitCapSN";
            this.textSeventhEighthDigitCapSN.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textSeventhEighthDigitCapSN.Size = new System.Drawing.Size(21, 20);
            this.textSeventhEighthDigitCapSN.TabIndex = 98;
            // 
            // textFirstSixDigitsCapSN
            // 
            this.textFirstSixDigitsCapSN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textFirstSixDigitsCapSN.Location = new System.Drawing.Point(165, 102);
            this.textFirstSixDigitsCapSN.MaxLength = 6;
            this.textFirstSixDigitsCapSN.Name = "textFirstSixDigitsCapSN";
            this.textFirstSixDigitsCapSN.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textFirstSixDigitsCapSN.Size = new System.Drawing.Size(48, 20);
            this.textFirstSixDigitsCapSN.TabIndex = 96;
            // 
            // labSNseparator
            // 
            this.labSNseparator.AutoSize = true;
            this.labSNseparator.Location = new System.Drawing.Point(216, 103);
            this.labSNseparator.Name = "labSNseparator";
            this.labSNseparator.Size = new System.Drawing.Size(10, 13);
            this.labSNseparator.TabIndex = 97;
            this.labSNseparator.Text = "-";
            // 
            // checkResetTray
            // 
            this.checkResetTray.Location = new System.Drawing.Point(145, 227);
            this.checkResetTray.Name = "checkResetTray";
            this.checkResetTray.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkResetTray.Size = new System.Drawing.Size(231, 17);
            this.checkResetTray.TabIndex = 95;
            this.checkResetTray.Text = "Reset tray info when queuing";
            this.checkResetTray.UseVisualStyleBackColor = true;
            // 
            // checkTrayNamePrefix
            // 
            this.checkTrayNamePrefix.Location = new System.Drawing.Point(145, 204);
            this.checkTrayNamePrefix.Name = "checkTrayNamePrefix";
            this.checkTrayNamePrefix.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkTrayNamePrefix.Size = new System.Drawing.Size(231, 17);
            this.checkTrayNamePrefix.TabIndex = 94;
            this.checkTrayNamePrefix.Text = "Set Tray Name to Folder Prefix";
            this.checkTrayNamePrefix.UseVisualStyleBackColor = true;
            // 
            // comboRowStorage
            // 
            this.comboRowStorage.FormattingEnabled = true;
            this.comboRowStorage.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
            this.comboRowStorage.Location = new System.Drawing.Point(306, 156);
            this.comboRowStorage.Name = "comboRowStorage";
            this.comboRowStorage.Size = new System.Drawing.Size(70, 21);
            this.comboRowStorage.TabIndex = 11;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label14.Location = new System.Drawing.Point(267, 158);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 15);
            this.label14.TabIndex = 93;
            this.label14.Text = "Row:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboTrayStorage
            // 
            this.comboTrayStorage.FormattingEnabled = true;
            this.comboTrayStorage.Location = new System.Drawing.Point(165, 156);
            this.comboTrayStorage.Name = "comboTrayStorage";
            this.comboTrayStorage.Size = new System.Drawing.Size(96, 21);
            this.comboTrayStorage.TabIndex = 10;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label15.Location = new System.Drawing.Point(38, 158);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(119, 15);
            this.label15.TabIndex = 91;
            this.label15.Text = "Storage solution tray:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboRowBuf
            // 
            this.comboRowBuf.FormattingEnabled = true;
            this.comboRowBuf.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
            this.comboRowBuf.Location = new System.Drawing.Point(306, 129);
            this.comboRowBuf.Name = "comboRowBuf";
            this.comboRowBuf.Size = new System.Drawing.Size(70, 21);
            this.comboRowBuf.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label12.Location = new System.Drawing.Point(267, 131);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(33, 15);
            this.label12.TabIndex = 89;
            this.label12.Text = "Row:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboTrayBuf
            // 
            this.comboTrayBuf.FormattingEnabled = true;
            this.comboTrayBuf.Location = new System.Drawing.Point(165, 129);
            this.comboTrayBuf.Name = "comboTrayBuf";
            this.comboTrayBuf.Size = new System.Drawing.Size(96, 21);
            this.comboTrayBuf.TabIndex = 8;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label13.Location = new System.Drawing.Point(92, 131);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 15);
            this.label13.TabIndex = 87;
            this.label13.Text = "Buffer tray:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 301);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(195, 18);
            this.label11.TabIndex = 10;
            this.label11.Text = "Language file:";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(26, 102);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(131, 18);
            this.label10.TabIndex = 8;
            this.label10.Text = "Cap. Array Serial Number:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboCapLen
            // 
            this.comboCapLen.FormattingEnabled = true;
            this.comboCapLen.Location = new System.Drawing.Point(165, 73);
            this.comboCapLen.Name = "comboCapLen";
            this.comboCapLen.Size = new System.Drawing.Size(105, 21);
            this.comboCapLen.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(26, 73);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(131, 18);
            this.label9.TabIndex = 5;
            this.label9.Text = "Capillary length:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboNumCaps
            // 
            this.comboNumCaps.FormattingEnabled = true;
            this.comboNumCaps.Location = new System.Drawing.Point(165, 46);
            this.comboNumCaps.Name = "comboNumCaps";
            this.comboNumCaps.Size = new System.Drawing.Size(105, 21);
            this.comboNumCaps.TabIndex = 4;
            this.comboNumCaps.SelectedIndexChanged += new System.EventHandler(this.comboNumCaps_SelectedIndexChanged);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSavDevice,
            this.btnCnxDevice});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(439, 25);
            this.toolStrip2.TabIndex = 3;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // btnSavDevice
            // 
            this.btnSavDevice.Image = global::IxtaLin.Properties.Resources.Save;
            this.btnSavDevice.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnSavDevice.Name = "btnSavDevice";
            this.btnSavDevice.Size = new System.Drawing.Size(51, 22);
            this.btnSavDevice.Text = "Save";
            this.btnSavDevice.ToolTipText = "Post the changes to the database";
            this.btnSavDevice.Click += new System.EventHandler(this.btnSavDevice_Click);
            // 
            // btnCnxDevice
            // 
            this.btnCnxDevice.Image = global::IxtaLin.Properties.Resources.Cancel2;
            this.btnCnxDevice.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCnxDevice.Name = "btnCnxDevice";
            this.btnCnxDevice.Size = new System.Drawing.Size(63, 22);
            this.btnCnxDevice.Text = "Reload";
            this.btnCnxDevice.ToolTipText = "Cancel the unsaved edits";
            this.btnCnxDevice.Click += new System.EventHandler(this.btnCnxDevice_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(26, 46);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(131, 18);
            this.label8.TabIndex = 2;
            this.label8.Text = "Number of capillaries:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabSecSettings
            // 
            this.tabSecSettings.Controls.Add(this.checkLogIn);
            this.tabSecSettings.Controls.Add(this.numAttempts);
            this.tabSecSettings.Controls.Add(this.label7);
            this.tabSecSettings.Controls.Add(this.numPrevPasswords);
            this.tabSecSettings.Controls.Add(this.label6);
            this.tabSecSettings.Controls.Add(this.label3);
            this.tabSecSettings.Controls.Add(this.numPassExp);
            this.tabSecSettings.Controls.Add(this.label5);
            this.tabSecSettings.Controls.Add(this.numPassLen);
            this.tabSecSettings.Controls.Add(this.label4);
            this.tabSecSettings.Controls.Add(this.label2);
            this.tabSecSettings.Controls.Add(this.numAutoLogoff);
            this.tabSecSettings.Controls.Add(this.label1);
            this.tabSecSettings.Controls.Add(this.toolStrip1);
            this.tabSecSettings.Location = new System.Drawing.Point(4, 22);
            this.tabSecSettings.Name = "tabSecSettings";
            this.tabSecSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabSecSettings.Size = new System.Drawing.Size(445, 375);
            this.tabSecSettings.TabIndex = 0;
            this.tabSecSettings.Text = "Security Settings";
            this.tabSecSettings.UseVisualStyleBackColor = true;
            // 
            // checkLogIn
            // 
            this.checkLogIn.AutoSize = true;
            this.checkLogIn.Location = new System.Drawing.Point(162, 50);
            this.checkLogIn.Name = "checkLogIn";
            this.checkLogIn.Size = new System.Drawing.Size(93, 17);
            this.checkLogIn.TabIndex = 13;
            this.checkLogIn.Text = "Login required";
            this.checkLogIn.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(4, 232);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(173, 18);
            this.label7.TabIndex = 11;
            this.label7.Text = "Allowed login attempts:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 195);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(173, 18);
            this.label6.TabIndex = 9;
            this.label6.Text = "Previous unique passwords:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(261, 158);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 18);
            this.label3.TabIndex = 8;
            this.label3.Text = "Months";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(7, 158);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(170, 18);
            this.label5.TabIndex = 6;
            this.label5.Text = "Password expiration time:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(167, 18);
            this.label4.TabIndex = 4;
            this.label4.Text = "Minimum password length:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(261, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "Minutes";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Auto logoff time:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSavSecurity,
            this.btnCnxSecurity});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(439, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSavSecurity
            // 
            this.btnSavSecurity.Image = global::IxtaLin.Properties.Resources.Save;
            this.btnSavSecurity.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnSavSecurity.Name = "btnSavSecurity";
            this.btnSavSecurity.Size = new System.Drawing.Size(51, 22);
            this.btnSavSecurity.Text = "Save";
            this.btnSavSecurity.ToolTipText = "Post the changes to the database";
            this.btnSavSecurity.Click += new System.EventHandler(this.btnSavSecurity_Click);
            // 
            // btnCnxSecurity
            // 
            this.btnCnxSecurity.Image = global::IxtaLin.Properties.Resources.Cancel2;
            this.btnCnxSecurity.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCnxSecurity.Name = "btnCnxSecurity";
            this.btnCnxSecurity.Size = new System.Drawing.Size(63, 22);
            this.btnCnxSecurity.Text = "Reload";
            this.btnCnxSecurity.ToolTipText = "Discard Changes and Reload from the Database";
            this.btnCnxSecurity.Click += new System.EventHandler(this.btnCnxSecurity_Click);
            // 
            // tabPump
            // 
            this.tabPump.Controls.Add(this.tabSecSettings);
            this.tabPump.Controls.Add(this.tabDeviceSettings);
            this.tabPump.Controls.Add(this.tabPage2);
            this.tabPump.Controls.Add(this.tabPage3);
            this.tabPump.Controls.Add(this.tabSimulate);
            this.tabPump.Controls.Add(this.tabAutomation);
            this.tabPump.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPump.Location = new System.Drawing.Point(0, 0);
            this.tabPump.Name = "tabPump";
            this.tabPump.SelectedIndex = 0;
            this.tabPump.Size = new System.Drawing.Size(453, 401);
            this.tabPump.TabIndex = 0;
            // 
            // tabSimulate
            // 
            this.tabSimulate.Controls.Add(this.toolStrip5);
            this.tabSimulate.Controls.Add(this.checkPressPumpBd);
            this.tabSimulate.Controls.Add(this.checkSimIO);
            this.tabSimulate.Controls.Add(this.groupSimIO);
            this.tabSimulate.Controls.Add(this.groupSimCam);
            this.tabSimulate.Location = new System.Drawing.Point(4, 22);
            this.tabSimulate.Name = "tabSimulate";
            this.tabSimulate.Padding = new System.Windows.Forms.Padding(3);
            this.tabSimulate.Size = new System.Drawing.Size(445, 375);
            this.tabSimulate.TabIndex = 4;
            this.tabSimulate.Text = "Simulate";
            this.tabSimulate.UseVisualStyleBackColor = true;
            // 
            // groupSimCam
            // 
            this.groupSimCam.Controls.Add(this.checkSimCamera);
            this.groupSimCam.Controls.Add(this.button1);
            this.groupSimCam.Controls.Add(this.simCameraPathTextBox);
            this.groupSimCam.Controls.Add(this.check4XCamera);
            this.groupSimCam.Controls.Add(this.label16);
            this.groupSimCam.Location = new System.Drawing.Point(6, 277);
            this.groupSimCam.Name = "groupSimCam";
            this.groupSimCam.Size = new System.Drawing.Size(434, 90);
            this.groupSimCam.TabIndex = 31;
            this.groupSimCam.TabStop = false;
            this.groupSimCam.Text = "Simulate Camera";
            // 
            // checkSimCamera
            // 
            this.checkSimCamera.AutoSize = true;
            this.checkSimCamera.BackColor = System.Drawing.Color.White;
            this.checkSimCamera.Location = new System.Drawing.Point(6, 19);
            this.checkSimCamera.Name = "checkSimCamera";
            this.checkSimCamera.Size = new System.Drawing.Size(105, 17);
            this.checkSimCamera.TabIndex = 24;
            this.checkSimCamera.Text = "Simulate Camera";
            this.checkSimCamera.UseVisualStyleBackColor = false;
            this.checkSimCamera.CheckedChanged += new System.EventHandler(this.checkSimCamera_CheckedChanged);
            // 
            // check4XCamera
            // 
            this.check4XCamera.AutoSize = true;
            this.check4XCamera.BackColor = System.Drawing.Color.White;
            this.check4XCamera.Location = new System.Drawing.Point(269, 19);
            this.check4XCamera.Name = "check4XCamera";
            this.check4XCamera.Size = new System.Drawing.Size(132, 17);
            this.check4XCamera.TabIndex = 27;
            this.check4XCamera.Text = "Sim 4X Camera Speed";
            this.check4XCamera.UseVisualStyleBackColor = false;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 39);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(195, 18);
            this.label16.TabIndex = 28;
            this.label16.Text = "Simulated Camera Path (Raw2D):";
            // 
            // toolStrip5
            // 
            this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveSimulation,
            this.btnCancelSimulation});
            this.toolStrip5.Location = new System.Drawing.Point(3, 3);
            this.toolStrip5.Name = "toolStrip5";
            this.toolStrip5.Size = new System.Drawing.Size(439, 25);
            this.toolStrip5.TabIndex = 26;
            this.toolStrip5.Text = "toolStrip5";
            // 
            // btnSaveSimulation
            // 
            this.btnSaveSimulation.Image = global::IxtaLin.Properties.Resources.Save;
            this.btnSaveSimulation.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnSaveSimulation.Name = "btnSaveSimulation";
            this.btnSaveSimulation.Size = new System.Drawing.Size(51, 22);
            this.btnSaveSimulation.Text = "Save";
            this.btnSaveSimulation.ToolTipText = "Post the changes to the database";
            this.btnSaveSimulation.Click += new System.EventHandler(this.btnSaveSimulation_Click);
            // 
            // btnCancelSimulation
            // 
            this.btnCancelSimulation.Image = global::IxtaLin.Properties.Resources.Cancel2;
            this.btnCancelSimulation.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCancelSimulation.Name = "btnCancelSimulation";
            this.btnCancelSimulation.Size = new System.Drawing.Size(63, 22);
            this.btnCancelSimulation.Text = "Cancel";
            this.btnCancelSimulation.ToolTipText = "Cancel changes and close.";
            // 
            // checkPressPumpBd
            // 
            this.checkPressPumpBd.AutoSize = true;
            this.checkPressPumpBd.Location = new System.Drawing.Point(12, 254);
            this.checkPressPumpBd.Name = "checkPressPumpBd";
            this.checkPressPumpBd.Size = new System.Drawing.Size(206, 17);
            this.checkPressPumpBd.TabIndex = 25;
            this.checkPressPumpBd.Text = "Pressure sensor uses the pump board.";
            this.checkPressPumpBd.UseVisualStyleBackColor = true;
            // 
            // checkSimIO
            // 
            this.checkSimIO.AutoSize = true;
            this.checkSimIO.BackColor = System.Drawing.Color.White;
            this.checkSimIO.Location = new System.Drawing.Point(8, 36);
            this.checkSimIO.Name = "checkSimIO";
            this.checkSimIO.Size = new System.Drawing.Size(99, 17);
            this.checkSimIO.TabIndex = 22;
            this.checkSimIO.Text = "Simulate All I/O";
            this.checkSimIO.UseVisualStyleBackColor = false;
            this.checkSimIO.CheckedChanged += new System.EventHandler(this.checkSimIO_CheckedChanged);
            // 
            // groupSimIO
            // 
            this.groupSimIO.Controls.Add(this.checkSimLED);
            this.groupSimIO.Controls.Add(this.checkSimHV);
            this.groupSimIO.Controls.Add(this.checkSimPress);
            this.groupSimIO.Controls.Add(this.checkSimWasteValve);
            this.groupSimIO.Controls.Add(this.checkSimResValve);
            this.groupSimIO.Controls.Add(this.checkSimPump);
            this.groupSimIO.Controls.Add(this.checkSimStage);
            this.groupSimIO.Location = new System.Drawing.Point(35, 54);
            this.groupSimIO.Name = "groupSimIO";
            this.groupSimIO.Size = new System.Drawing.Size(234, 194);
            this.groupSimIO.TabIndex = 23;
            this.groupSimIO.TabStop = false;
            this.groupSimIO.Text = "Simulate Individual I/O";
            // 
            // checkSimLED
            // 
            this.checkSimLED.AutoSize = true;
            this.checkSimLED.Location = new System.Drawing.Point(40, 167);
            this.checkSimLED.Name = "checkSimLED";
            this.checkSimLED.Size = new System.Drawing.Size(47, 17);
            this.checkSimLED.TabIndex = 6;
            this.checkSimLED.Text = "LED";
            this.checkSimLED.UseVisualStyleBackColor = true;
            // 
            // checkSimHV
            // 
            this.checkSimHV.AutoSize = true;
            this.checkSimHV.Location = new System.Drawing.Point(40, 144);
            this.checkSimHV.Name = "checkSimHV";
            this.checkSimHV.Size = new System.Drawing.Size(87, 17);
            this.checkSimHV.TabIndex = 5;
            this.checkSimHV.Text = "High Voltage";
            this.checkSimHV.UseVisualStyleBackColor = true;
            // 
            // checkSimPress
            // 
            this.checkSimPress.AutoSize = true;
            this.checkSimPress.Location = new System.Drawing.Point(40, 121);
            this.checkSimPress.Name = "checkSimPress";
            this.checkSimPress.Size = new System.Drawing.Size(124, 17);
            this.checkSimPress.TabIndex = 4;
            this.checkSimPress.Text = "Pressure Transducer";
            this.checkSimPress.UseVisualStyleBackColor = true;
            // 
            // checkSimWasteValve
            // 
            this.checkSimWasteValve.AutoSize = true;
            this.checkSimWasteValve.Location = new System.Drawing.Point(40, 98);
            this.checkSimWasteValve.Name = "checkSimWasteValve";
            this.checkSimWasteValve.Size = new System.Drawing.Size(87, 17);
            this.checkSimWasteValve.TabIndex = 3;
            this.checkSimWasteValve.Text = "Waste Valve";
            this.checkSimWasteValve.UseVisualStyleBackColor = true;
            // 
            // checkSimResValve
            // 
            this.checkSimResValve.AutoSize = true;
            this.checkSimResValve.Location = new System.Drawing.Point(40, 75);
            this.checkSimResValve.Name = "checkSimResValve";
            this.checkSimResValve.Size = new System.Drawing.Size(126, 17);
            this.checkSimResValve.TabIndex = 2;
            this.checkSimResValve.Text = "Reservoir Vent Valve";
            this.checkSimResValve.UseVisualStyleBackColor = true;
            // 
            // checkSimPump
            // 
            this.checkSimPump.AutoSize = true;
            this.checkSimPump.Location = new System.Drawing.Point(40, 52);
            this.checkSimPump.Name = "checkSimPump";
            this.checkSimPump.Size = new System.Drawing.Size(53, 17);
            this.checkSimPump.TabIndex = 1;
            this.checkSimPump.Text = "Pump";
            this.checkSimPump.UseVisualStyleBackColor = true;
            // 
            // checkSimStage
            // 
            this.checkSimStage.AutoSize = true;
            this.checkSimStage.Location = new System.Drawing.Point(40, 29);
            this.checkSimStage.Name = "checkSimStage";
            this.checkSimStage.Size = new System.Drawing.Size(54, 17);
            this.checkSimStage.TabIndex = 0;
            this.checkSimStage.Text = "Stage";
            this.checkSimStage.UseVisualStyleBackColor = true;
            // 
            // tabAutomation
            // 
            this.tabAutomation.Controls.Add(this.toolStrip6);
            this.tabAutomation.Controls.Add(this.panel1);
            this.tabAutomation.Controls.Add(this.groupTCPAutomationIO);
            this.tabAutomation.Controls.Add(this.groupSerialAutomationIO);
            this.tabAutomation.Location = new System.Drawing.Point(4, 22);
            this.tabAutomation.Name = "tabAutomation";
            this.tabAutomation.Padding = new System.Windows.Forms.Padding(3);
            this.tabAutomation.Size = new System.Drawing.Size(445, 375);
            this.tabAutomation.TabIndex = 5;
            this.tabAutomation.Text = "Automation";
            this.tabAutomation.UseVisualStyleBackColor = true;
            // 
            // toolStrip6
            // 
            this.toolStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveAutomation,
            this.btnCancelAutomation});
            this.toolStrip6.Location = new System.Drawing.Point(3, 3);
            this.toolStrip6.Name = "toolStrip6";
            this.toolStrip6.Size = new System.Drawing.Size(439, 25);
            this.toolStrip6.TabIndex = 24;
            this.toolStrip6.Text = "toolStrip6";
            // 
            // btnSaveAutomation
            // 
            this.btnSaveAutomation.Image = global::IxtaLin.Properties.Resources.Save;
            this.btnSaveAutomation.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnSaveAutomation.Name = "btnSaveAutomation";
            this.btnSaveAutomation.Size = new System.Drawing.Size(51, 22);
            this.btnSaveAutomation.Text = "Save";
            this.btnSaveAutomation.ToolTipText = "Post the changes to the database";
            this.btnSaveAutomation.Click += new System.EventHandler(this.btnSaveAutomation_Click);
            // 
            // btnCancelAutomation
            // 
            this.btnCancelAutomation.Image = global::IxtaLin.Properties.Resources.Cancel2;
            this.btnCancelAutomation.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCancelAutomation.Name = "btnCancelAutomation";
            this.btnCancelAutomation.Size = new System.Drawing.Size(63, 22);
            this.btnCancelAutomation.Text = "Cancel";
            this.btnCancelAutomation.ToolTipText = "Cancel changes and close.";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioTCPAutomation);
            this.panel1.Controls.Add(this.radioButton3);
            this.panel1.Controls.Add(this.radioSerialAutomation);
            this.panel1.Location = new System.Drawing.Point(8, 231);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(214, 77);
            this.panel1.TabIndex = 23;
            // 
            // radioTCPAutomation
            // 
            this.radioTCPAutomation.AutoSize = true;
            this.radioTCPAutomation.Location = new System.Drawing.Point(4, 26);
            this.radioTCPAutomation.Name = "radioTCPAutomation";
            this.radioTCPAutomation.Size = new System.Drawing.Size(184, 17);
            this.radioTCPAutomation.TabIndex = 12;
            this.radioTCPAutomation.Text = "Remote TCP Automation Enabled";
            this.radioTCPAutomation.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Checked = true;
            this.radioButton3.Location = new System.Drawing.Point(4, 48);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(51, 17);
            this.radioButton3.TabIndex = 12;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "None";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioSerialAutomation
            // 
            this.radioSerialAutomation.AutoSize = true;
            this.radioSerialAutomation.Location = new System.Drawing.Point(4, 3);
            this.radioSerialAutomation.Name = "radioSerialAutomation";
            this.radioSerialAutomation.Size = new System.Drawing.Size(189, 17);
            this.radioSerialAutomation.TabIndex = 12;
            this.radioSerialAutomation.Text = "Remote Serial Automation Enabled";
            this.radioSerialAutomation.UseVisualStyleBackColor = true;
            // 
            // groupTCPAutomationIO
            // 
            this.groupTCPAutomationIO.Controls.Add(this.textPortNumber);
            this.groupTCPAutomationIO.Controls.Add(this.LabPortNumber);
            this.groupTCPAutomationIO.Controls.Add(this.comboIPAddress);
            this.groupTCPAutomationIO.Controls.Add(this.LabIPAddress);
            this.groupTCPAutomationIO.Location = new System.Drawing.Point(216, 31);
            this.groupTCPAutomationIO.Name = "groupTCPAutomationIO";
            this.groupTCPAutomationIO.Size = new System.Drawing.Size(189, 194);
            this.groupTCPAutomationIO.TabIndex = 22;
            this.groupTCPAutomationIO.TabStop = false;
            this.groupTCPAutomationIO.Text = "Automation TCP IO Settings";
            // 
            // textPortNumber
            // 
            this.textPortNumber.Location = new System.Drawing.Point(82, 99);
            this.textPortNumber.Name = "textPortNumber";
            this.textPortNumber.Size = new System.Drawing.Size(101, 20);
            this.textPortNumber.TabIndex = 4;
            // 
            // LabPortNumber
            // 
            this.LabPortNumber.Location = new System.Drawing.Point(6, 98);
            this.LabPortNumber.Name = "LabPortNumber";
            this.LabPortNumber.Size = new System.Drawing.Size(70, 20);
            this.LabPortNumber.TabIndex = 2;
            this.LabPortNumber.Text = "Port Number:";
            this.LabPortNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboIPAddress
            // 
            this.comboIPAddress.FormattingEnabled = true;
            this.comboIPAddress.Location = new System.Drawing.Point(82, 70);
            this.comboIPAddress.Name = "comboIPAddress";
            this.comboIPAddress.Size = new System.Drawing.Size(101, 21);
            this.comboIPAddress.TabIndex = 1;
            // 
            // LabIPAddress
            // 
            this.LabIPAddress.Location = new System.Drawing.Point(6, 71);
            this.LabIPAddress.Name = "LabIPAddress";
            this.LabIPAddress.Size = new System.Drawing.Size(70, 20);
            this.LabIPAddress.TabIndex = 0;
            this.LabIPAddress.Text = "IP Address:";
            this.LabIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupSerialAutomationIO
            // 
            this.groupSerialAutomationIO.Controls.Add(this.comboStopBits);
            this.groupSerialAutomationIO.Controls.Add(this.labStopBits);
            this.groupSerialAutomationIO.Controls.Add(this.comboDataBits);
            this.groupSerialAutomationIO.Controls.Add(this.labDataBits);
            this.groupSerialAutomationIO.Controls.Add(this.comboParity);
            this.groupSerialAutomationIO.Controls.Add(this.labParity);
            this.groupSerialAutomationIO.Controls.Add(this.comboBaudRate);
            this.groupSerialAutomationIO.Controls.Add(this.labBaudRate);
            this.groupSerialAutomationIO.Controls.Add(this.comboComPort);
            this.groupSerialAutomationIO.Controls.Add(this.labComPort);
            this.groupSerialAutomationIO.Location = new System.Drawing.Point(8, 31);
            this.groupSerialAutomationIO.Name = "groupSerialAutomationIO";
            this.groupSerialAutomationIO.Size = new System.Drawing.Size(189, 194);
            this.groupSerialAutomationIO.TabIndex = 21;
            this.groupSerialAutomationIO.TabStop = false;
            this.groupSerialAutomationIO.Text = "Automation Serial IO Settings";
            // 
            // comboStopBits
            // 
            this.comboStopBits.FormattingEnabled = true;
            this.comboStopBits.Location = new System.Drawing.Point(70, 133);
            this.comboStopBits.Name = "comboStopBits";
            this.comboStopBits.Size = new System.Drawing.Size(101, 21);
            this.comboStopBits.TabIndex = 9;
            // 
            // labStopBits
            // 
            this.labStopBits.Location = new System.Drawing.Point(6, 134);
            this.labStopBits.Name = "labStopBits";
            this.labStopBits.Size = new System.Drawing.Size(58, 20);
            this.labStopBits.TabIndex = 8;
            this.labStopBits.Text = "Stop Bits:";
            this.labStopBits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboDataBits
            // 
            this.comboDataBits.FormattingEnabled = true;
            this.comboDataBits.Location = new System.Drawing.Point(70, 106);
            this.comboDataBits.Name = "comboDataBits";
            this.comboDataBits.Size = new System.Drawing.Size(101, 21);
            this.comboDataBits.TabIndex = 7;
            // 
            // labDataBits
            // 
            this.labDataBits.Location = new System.Drawing.Point(6, 107);
            this.labDataBits.Name = "labDataBits";
            this.labDataBits.Size = new System.Drawing.Size(58, 20);
            this.labDataBits.TabIndex = 6;
            this.labDataBits.Text = "Data Bits:";
            this.labDataBits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboParity
            // 
            this.comboParity.FormattingEnabled = true;
            this.comboParity.Location = new System.Drawing.Point(70, 79);
            this.comboParity.Name = "comboParity";
            this.comboParity.Size = new System.Drawing.Size(101, 21);
            this.comboParity.TabIndex = 5;
            // 
            // labParity
            // 
            this.labParity.Location = new System.Drawing.Point(6, 80);
            this.labParity.Name = "labParity";
            this.labParity.Size = new System.Drawing.Size(58, 20);
            this.labParity.TabIndex = 4;
            this.labParity.Text = "Parity:";
            this.labParity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBaudRate
            // 
            this.comboBaudRate.FormattingEnabled = true;
            this.comboBaudRate.Location = new System.Drawing.Point(70, 52);
            this.comboBaudRate.Name = "comboBaudRate";
            this.comboBaudRate.Size = new System.Drawing.Size(101, 21);
            this.comboBaudRate.TabIndex = 3;
            // 
            // labBaudRate
            // 
            this.labBaudRate.Location = new System.Drawing.Point(6, 53);
            this.labBaudRate.Name = "labBaudRate";
            this.labBaudRate.Size = new System.Drawing.Size(58, 20);
            this.labBaudRate.TabIndex = 2;
            this.labBaudRate.Text = "Baud Rate:";
            this.labBaudRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboComPort
            // 
            this.comboComPort.FormattingEnabled = true;
            this.comboComPort.Location = new System.Drawing.Point(70, 25);
            this.comboComPort.Name = "comboComPort";
            this.comboComPort.Size = new System.Drawing.Size(101, 21);
            this.comboComPort.TabIndex = 1;
            // 
            // labComPort
            // 
            this.labComPort.Location = new System.Drawing.Point(6, 26);
            this.labComPort.Name = "labComPort";
            this.labComPort.Size = new System.Drawing.Size(58, 20);
            this.labComPort.TabIndex = 0;
            this.labComPort.Text = "Com Port:";
            this.labComPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 401);
            this.Controls.Add(this.tabPump);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormConfig";
            this.Text = "Configuration Settings";
            this.Load += new System.EventHandler(this.FormConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numAutoLogoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPassLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPassExp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrevPasswords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAttempts)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCondVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGel2Vol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGel1Vol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWasteVol)).EndInit();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabDeviceSettings.ResumeLayout(false);
            this.tabDeviceSettings.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabSecSettings.ResumeLayout(false);
            this.tabSecSettings.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPump.ResumeLayout(false);
            this.tabSimulate.ResumeLayout(false);
            this.tabSimulate.PerformLayout();
            this.groupSimCam.ResumeLayout(false);
            this.groupSimCam.PerformLayout();
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip5.PerformLayout();
            this.groupSimIO.ResumeLayout(false);
            this.groupSimIO.PerformLayout();
            this.tabAutomation.ResumeLayout(false);
            this.tabAutomation.PerformLayout();
            this.toolStrip6.ResumeLayout(false);
            this.toolStrip6.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupTCPAutomationIO.ResumeLayout(false);
            this.groupTCPAutomationIO.PerformLayout();
            this.groupSerialAutomationIO.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel labelEmailStatus;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton btnSaveEmailServer;
        private System.Windows.Forms.ToolStripButton btnReloadEmailServer;
        private System.Windows.Forms.ToolStripButton btnTestServer;
        private System.Windows.Forms.NumericUpDown numPort;
        private System.Windows.Forms.CheckBox checkSSL;
        private System.Windows.Forms.TextBox textSender;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.TextBox textUserID;
        private System.Windows.Forms.TextBox textHost;
        private System.Windows.Forms.Label labSender;
        private System.Windows.Forms.Label labPort;
        private System.Windows.Forms.Label labPassword;
        private System.Windows.Forms.Label labUserID;
        private System.Windows.Forms.Label labHost;
        private System.Windows.Forms.ToolStrip miniToolStrip;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.NumericUpDown numCondVol;
        private System.Windows.Forms.NumericUpDown numGel2Vol;
        private System.Windows.Forms.NumericUpDown numGel1Vol;
        private System.Windows.Forms.Label labelmL7;
        private System.Windows.Forms.NumericUpDown numWasteVol;
        private System.Windows.Forms.Label labelWasteBottleSize;
        private System.Windows.Forms.Label labelmL5;
        private System.Windows.Forms.Label labelGel2BottleSize;
        private System.Windows.Forms.Label labelmL3;
        private System.Windows.Forms.Label labelCondBottleSize;
        private System.Windows.Forms.Label labelmL1;
        private System.Windows.Forms.Label labelGel1BottleSize;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton btnSavBottleVol;
        private System.Windows.Forms.ToolStripButton btnCnxBottleVol;
        private System.Windows.Forms.TabPage tabDeviceSettings;
        private System.Windows.Forms.ComboBox comboEndingCapSN;
        private System.Windows.Forms.TextBox textSeventhEighthDigitCapSN;
        private System.Windows.Forms.TextBox textFirstSixDigitsCapSN;
        private System.Windows.Forms.TextBox textLangFile;
        private System.Windows.Forms.Label labSNseparator;
        private System.Windows.Forms.CheckBox checkResetTray;
        private System.Windows.Forms.CheckBox checkTrayNamePrefix;
        private System.Windows.Forms.ComboBox comboRowStorage;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comboTrayStorage;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboRowBuf;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboTrayBuf;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnBrowseLang;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboCapLen;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboNumCaps;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnSavDevice;
        private System.Windows.Forms.ToolStripButton btnCnxDevice;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TabPage tabSecSettings;
        private System.Windows.Forms.CheckBox checkLogIn;
        private System.Windows.Forms.NumericUpDown numAttempts;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numPrevPasswords;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numPassExp;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numPassLen;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numAutoLogoff;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSavSecurity;
        private System.Windows.Forms.ToolStripButton btnCnxSecurity;
        public System.Windows.Forms.TabControl tabPump;
        private System.Windows.Forms.TabPage tabSimulate;
        private System.Windows.Forms.CheckBox checkPressPumpBd;
        private System.Windows.Forms.CheckBox checkSimCamera;
        private System.Windows.Forms.CheckBox checkSimIO;
        private System.Windows.Forms.GroupBox groupSimIO;
        private System.Windows.Forms.CheckBox checkSimLED;
        private System.Windows.Forms.CheckBox checkSimHV;
        private System.Windows.Forms.CheckBox checkSimPress;
        private System.Windows.Forms.CheckBox checkSimWasteValve;
        private System.Windows.Forms.CheckBox checkSimResValve;
        private System.Windows.Forms.CheckBox checkSimPump;
        private System.Windows.Forms.CheckBox checkSimStage;
        private System.Windows.Forms.TabPage tabAutomation;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioTCPAutomation;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioSerialAutomation;
        private System.Windows.Forms.GroupBox groupTCPAutomationIO;
        private System.Windows.Forms.TextBox textPortNumber;
        private System.Windows.Forms.Label LabPortNumber;
        private System.Windows.Forms.ComboBox comboIPAddress;
        private System.Windows.Forms.Label LabIPAddress;
        private System.Windows.Forms.GroupBox groupSerialAutomationIO;
        private System.Windows.Forms.ComboBox comboStopBits;
        private System.Windows.Forms.Label labStopBits;
        private System.Windows.Forms.ComboBox comboDataBits;
        private System.Windows.Forms.Label labDataBits;
        private System.Windows.Forms.ComboBox comboParity;
        private System.Windows.Forms.Label labParity;
        private System.Windows.Forms.ComboBox comboBaudRate;
        private System.Windows.Forms.Label labBaudRate;
        private System.Windows.Forms.ComboBox comboComPort;
        private System.Windows.Forms.Label labComPort;
        private System.Windows.Forms.ToolStrip toolStrip5;
        private System.Windows.Forms.ToolStripButton btnSaveSimulation;
        private System.Windows.Forms.ToolStrip toolStrip6;
        private System.Windows.Forms.ToolStripButton btnSaveAutomation;
        private System.Windows.Forms.ToolStripButton btnCancelSimulation;
        private System.Windows.Forms.ToolStripButton btnCancelAutomation;
        private System.Windows.Forms.CheckBox check4XCamera;
        private System.Windows.Forms.TextBox simCameraPathTextBox;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupSimCam;
    }
}
