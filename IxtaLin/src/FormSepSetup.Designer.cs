namespace IxtaLin
{
   partial class FormSepSetup
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose( bool disposing )
      {
         if( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      private void InitializeComponent()
      {
         this.textNotes = new System.Windows.Forms.TextBox();
         this.label21 = new System.Windows.Forms.Label();
         this.btnCancel = new System.Windows.Forms.Button();
         this.btnOK = new System.Windows.Forms.Button();
         this.btnBrowse = new System.Windows.Forms.Button();
         this.textCopyPath = new System.Windows.Forms.TextBox();
         this.textRunName = new System.Windows.Forms.TextBox();
         this.labCopyPath = new System.Windows.Forms.Label();
         this.label19 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.linkEditMethod = new System.Windows.Forms.LinkLabel();
         this.textFolder = new System.Windows.Forms.TextBox();
         this.label2 = new System.Windows.Forms.Label();
         this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
         this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
         this.comboSepMethodFiles = new System.Windows.Forms.ComboBox();
         this.labGel = new System.Windows.Forms.Label();
         this.comboGel = new System.Windows.Forms.ComboBox();
         this.checkCopyResults = new System.Windows.Forms.CheckBox();
         this.checkMergeRows = new System.Windows.Forms.CheckBox();
         this.btnSizeCalFile_Browse = new System.Windows.Forms.Button();
         this.txtSizeCalFile = new System.Windows.Forms.TextBox();
         this.labSizeCalFile = new System.Windows.Forms.Label();
         this.checkSizeCal_Create = new System.Windows.Forms.CheckBox();
         this.checkSizeCal_Use = new System.Windows.Forms.CheckBox();
         this.SuspendLayout();
         // 
         // textNotes
         // 
         this.textNotes.Location = new System.Drawing.Point( 105, 225 );
         this.textNotes.Multiline = true;
         this.textNotes.Name = "textNotes";
         this.textNotes.Size = new System.Drawing.Size( 445, 63 );
         this.textNotes.TabIndex = 19;
         // 
         // label21
         // 
         this.label21.Location = new System.Drawing.Point( 9, 224 );
         this.label21.Name = "label21";
         this.label21.Size = new System.Drawing.Size( 90, 20 );
         this.label21.TabIndex = 18;
         this.label21.Text = "Notes:";
         this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // btnCancel
         // 
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.Location = new System.Drawing.Point( 475, 296 );
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
         this.btnCancel.TabIndex = 22;
         this.btnCancel.Text = "&Cancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
         // 
         // btnOK
         // 
         this.btnOK.Location = new System.Drawing.Point( 394, 296 );
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size( 75, 23 );
         this.btnOK.TabIndex = 21;
         this.btnOK.Text = "&OK";
         this.btnOK.UseVisualStyleBackColor = true;
         this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
         // 
         // btnBrowse
         // 
         this.btnBrowse.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
         this.btnBrowse.Location = new System.Drawing.Point( 519, 150 );
         this.btnBrowse.Name = "btnBrowse";
         this.btnBrowse.Size = new System.Drawing.Size( 31, 23 );
         this.btnBrowse.TabIndex = 12;
         this.btnBrowse.Text = "...";
         this.btnBrowse.UseVisualStyleBackColor = true;
         this.btnBrowse.Click += new System.EventHandler( this.btnBrowse_Click );
         // 
         // textCopyPath
         // 
         this.textCopyPath.Location = new System.Drawing.Point( 105, 150 );
         this.textCopyPath.Name = "textCopyPath";
         this.textCopyPath.Size = new System.Drawing.Size( 408, 20 );
         this.textCopyPath.TabIndex = 11;
         // 
         // textRunName
         // 
         this.textRunName.Location = new System.Drawing.Point( 106, 77 );
         this.textRunName.Name = "textRunName";
         this.textRunName.ShortcutsEnabled = false;
         this.textRunName.Size = new System.Drawing.Size( 408, 20 );
         this.textRunName.TabIndex = 6;
         this.textRunName.Text = "Tray1";
         this.textRunName.TextChanged += new System.EventHandler( this.textRunName_TextChanged );
         // 
         // labCopyPath
         // 
         this.labCopyPath.Location = new System.Drawing.Point( 9, 150 );
         this.labCopyPath.Name = "labCopyPath";
         this.labCopyPath.Size = new System.Drawing.Size( 90, 19 );
         this.labCopyPath.TabIndex = 10;
         this.labCopyPath.Text = "Copy path:";
         this.labCopyPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // label19
         // 
         this.label19.Location = new System.Drawing.Point( 9, 77 );
         this.label19.Name = "label19";
         this.label19.Size = new System.Drawing.Size( 91, 20 );
         this.label19.TabIndex = 5;
         this.label19.Text = "Tray name:";
         this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // label1
         // 
         this.label1.Location = new System.Drawing.Point( 9, 21 );
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size( 92, 20 );
         this.label1.TabIndex = 0;
         this.label1.Text = "Method:";
         this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // linkEditMethod
         // 
         this.linkEditMethod.AutoSize = true;
         this.linkEditMethod.Location = new System.Drawing.Point( 488, 28 );
         this.linkEditMethod.Name = "linkEditMethod";
         this.linkEditMethod.Size = new System.Drawing.Size( 25, 13 );
         this.linkEditMethod.TabIndex = 2;
         this.linkEditMethod.TabStop = true;
         this.linkEditMethod.Text = "Edit";
         this.linkEditMethod.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.linkEditMethod_LinkClicked );
         // 
         // textFolder
         // 
         this.textFolder.Location = new System.Drawing.Point( 105, 104 );
         this.textFolder.Name = "textFolder";
         this.textFolder.Size = new System.Drawing.Size( 408, 20 );
         this.textFolder.TabIndex = 8;
         this.textFolder.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.textFolder_KeyPress );
         this.textFolder.Leave += new System.EventHandler( this.textFolder_Leave );
         // 
         // label2
         // 
         this.label2.Location = new System.Drawing.Point( 9, 103 );
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size( 90, 20 );
         this.label2.TabIndex = 7;
         this.label2.Text = "Folder Prefix:";
         this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // openFileDialog1
         // 
         this.openFileDialog1.FileName = "openFileDialog1";
         // 
         // comboSepMethodFiles
         // 
         this.comboSepMethodFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboSepMethodFiles.FormattingEnabled = true;
         this.comboSepMethodFiles.Location = new System.Drawing.Point( 106, 22 );
         this.comboSepMethodFiles.Margin = new System.Windows.Forms.Padding( 2 );
         this.comboSepMethodFiles.Name = "comboSepMethodFiles";
         this.comboSepMethodFiles.Size = new System.Drawing.Size( 378, 21 );
         this.comboSepMethodFiles.TabIndex = 1;
         this.comboSepMethodFiles.SelectedIndexChanged += new System.EventHandler( this.comboSepMethodFiles_SelectedIndexChanged );
         // 
         // labGel
         // 
         this.labGel.Location = new System.Drawing.Point( 9, 50 );
         this.labGel.Name = "labGel";
         this.labGel.Size = new System.Drawing.Size( 91, 20 );
         this.labGel.TabIndex = 3;
         this.labGel.Text = "Gel:";
         this.labGel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // comboGel
         // 
         this.comboGel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboGel.FormattingEnabled = true;
         this.comboGel.Items.AddRange( new object[] {
            "Gel1",
            "Gel2"} );
         this.comboGel.Location = new System.Drawing.Point( 106, 49 );
         this.comboGel.Name = "comboGel";
         this.comboGel.Size = new System.Drawing.Size( 121, 21 );
         this.comboGel.TabIndex = 4;
         // 
         // checkCopyResults
         // 
         this.checkCopyResults.AutoSize = true;
         this.checkCopyResults.Location = new System.Drawing.Point( 106, 130 );
         this.checkCopyResults.Name = "checkCopyResults";
         this.checkCopyResults.Size = new System.Drawing.Size( 83, 17 );
         this.checkCopyResults.TabIndex = 9;
         this.checkCopyResults.Text = "Copy results";
         this.checkCopyResults.UseVisualStyleBackColor = true;
         this.checkCopyResults.CheckedChanged += new System.EventHandler( this.checkCopyResults_CheckedChanged );
         // 
         // checkMergeRows
         // 
         this.checkMergeRows.AutoSize = true;
         this.checkMergeRows.Location = new System.Drawing.Point( 106, 294 );
         this.checkMergeRows.Name = "checkMergeRows";
         this.checkMergeRows.Size = new System.Drawing.Size( 86, 17 );
         this.checkMergeRows.TabIndex = 20;
         this.checkMergeRows.Text = "Merge Rows";
         this.checkMergeRows.UseVisualStyleBackColor = true;
         this.checkMergeRows.Visible = false;
         // 
         // btnSizeCalFile_Browse
         // 
         this.btnSizeCalFile_Browse.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
         this.btnSizeCalFile_Browse.Location = new System.Drawing.Point( 520, 199 );
         this.btnSizeCalFile_Browse.Name = "btnSizeCalFile_Browse";
         this.btnSizeCalFile_Browse.Size = new System.Drawing.Size( 31, 23 );
         this.btnSizeCalFile_Browse.TabIndex = 17;
         this.btnSizeCalFile_Browse.Text = "...";
         this.btnSizeCalFile_Browse.UseVisualStyleBackColor = true;
         this.btnSizeCalFile_Browse.Click += new System.EventHandler( this.btnSizeCalFile_Browse_Click );
         // 
         // txtSizeCalFile
         // 
         this.txtSizeCalFile.Location = new System.Drawing.Point( 106, 199 );
         this.txtSizeCalFile.Name = "txtSizeCalFile";
         this.txtSizeCalFile.Size = new System.Drawing.Size( 408, 20 );
         this.txtSizeCalFile.TabIndex = 16;
         // 
         // labSizeCalFile
         // 
         this.labSizeCalFile.Location = new System.Drawing.Point( 10, 199 );
         this.labSizeCalFile.Name = "labSizeCalFile";
         this.labSizeCalFile.Size = new System.Drawing.Size( 90, 19 );
         this.labSizeCalFile.TabIndex = 15;
         this.labSizeCalFile.Text = "Size Cal. File:";
         this.labSizeCalFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // checkSizeCal_Create
         // 
         this.checkSizeCal_Create.AutoSize = true;
         this.checkSizeCal_Create.Location = new System.Drawing.Point( 106, 176 );
         this.checkSizeCal_Create.Name = "checkSizeCal_Create";
         this.checkSizeCal_Create.Size = new System.Drawing.Size( 145, 17 );
         this.checkSizeCal_Create.TabIndex = 13;
         this.checkSizeCal_Create.Text = "Create size calibration file";
         this.checkSizeCal_Create.UseVisualStyleBackColor = true;
         this.checkSizeCal_Create.CheckedChanged += new System.EventHandler( this.checkSizeCal_Create_CheckedChanged );
         // 
         // checkSizeCal_Use
         // 
         this.checkSizeCal_Use.AutoSize = true;
         this.checkSizeCal_Use.Location = new System.Drawing.Point( 310, 176 );
         this.checkSizeCal_Use.Name = "checkSizeCal_Use";
         this.checkSizeCal_Use.Size = new System.Drawing.Size( 133, 17 );
         this.checkSizeCal_Use.TabIndex = 14;
         this.checkSizeCal_Use.Text = "Use size calibration file";
         this.checkSizeCal_Use.UseVisualStyleBackColor = true;
         this.checkSizeCal_Use.CheckedChanged += new System.EventHandler( this.checkSizeCal_Use_CheckedChanged );
         // 
         // FormSepSetup
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.ClientSize = new System.Drawing.Size( 569, 328 );
         this.Controls.Add( this.checkSizeCal_Use );
         this.Controls.Add( this.checkSizeCal_Create );
         this.Controls.Add( this.btnSizeCalFile_Browse );
         this.Controls.Add( this.txtSizeCalFile );
         this.Controls.Add( this.labSizeCalFile );
         this.Controls.Add( this.checkMergeRows );
         this.Controls.Add( this.checkCopyResults );
         this.Controls.Add( this.comboGel );
         this.Controls.Add( this.labGel );
         this.Controls.Add( this.comboSepMethodFiles );
         this.Controls.Add( this.textFolder );
         this.Controls.Add( this.label2 );
         this.Controls.Add( this.linkEditMethod );
         this.Controls.Add( this.label1 );
         this.Controls.Add( this.textNotes );
         this.Controls.Add( this.label21 );
         this.Controls.Add( this.btnCancel );
         this.Controls.Add( this.btnOK );
         this.Controls.Add( this.btnBrowse );
         this.Controls.Add( this.textCopyPath );
         this.Controls.Add( this.textRunName );
         this.Controls.Add( this.labCopyPath );
         this.Controls.Add( this.label19 );
         this.Name = "FormSepSetup";
         this.Text = "Separation Setup";
         this.Load += new System.EventHandler( this.FormRunInfo_Load );
         this.ResumeLayout( false );
         this.PerformLayout();
      }

      private System.Windows.Forms.TextBox textNotes;
      private System.Windows.Forms.Label label21;
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Button btnOK;
      private System.Windows.Forms.Button btnBrowse;
      private System.Windows.Forms.TextBox textCopyPath;
      private System.Windows.Forms.TextBox textRunName;
      private System.Windows.Forms.Label labCopyPath;
      private System.Windows.Forms.Label label19;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.LinkLabel linkEditMethod;
      private System.Windows.Forms.TextBox textFolder;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
      private System.Windows.Forms.OpenFileDialog openFileDialog1;
      private System.Windows.Forms.ComboBox comboSepMethodFiles;
      private System.Windows.Forms.Label labGel;
      private System.Windows.Forms.ComboBox comboGel;
      private System.Windows.Forms.CheckBox checkCopyResults;
      private System.Windows.Forms.CheckBox checkMergeRows;
      private System.Windows.Forms.Button btnSizeCalFile_Browse;
      private System.Windows.Forms.TextBox txtSizeCalFile;
      private System.Windows.Forms.Label labSizeCalFile;
      private System.Windows.Forms.CheckBox checkSizeCal_Create;
      private System.Windows.Forms.CheckBox checkSizeCal_Use;
   }
}
