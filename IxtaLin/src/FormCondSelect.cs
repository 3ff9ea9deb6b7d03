/*
 * Lets the user pick a conditioning method file (*.mthdc) from the method folder, open it for
 * editing or viewing, and store the choice as the last-used conditioning method. GetMethod seeds
 * the form with the name held in C_Config.condMethod. The Load handler then fills the combo and
 * loads that file, or the default conditioning file if it is missing. Each change of selection
 * rereads the chosen file into the static mthd. OK writes mthd's file path back to C_Config, and
 * GetMethod returns a new clsMethodCond built from mthd, or null on cancel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ClassLib_Utilities;
using IxtaLin.MethodClasses;


namespace IxtaLin
{
    /// <summary>
    /// Summary description for FormCondSelect.
    /// </summary>
    public class FormCondSelect : System.Windows.Forms.Form
    {
        /// <summary>
        /// File loaded when the remembered method no longer exists; Load joins it to
        /// AppInfo.MethodPath with a directory separator.
        /// </summary>
        private static string DEFAULT_CONDITIONING_FILE_NAME = "Default Conditioning.mthdc";
     
         /// <summary>
         /// Method file to preselect, set by GetMethod before the form is shown; it may be a bare
         /// file name or a full path.
         /// </summary>
         private string defName;
        /// <summary>
        /// Selected method, shared by every instance because it is static; selection changes, the
        /// edit link and Load replace it, Cancel clears it, and OK and GetMethod read it.
        /// </summary>
        private static clsMethodCond mthd = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.LinkLabel linkEditMethod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ComboBox comboCondMethodFiles;
        /// <summary>
        /// Folder used to build the path handed to the editor or viewer; Load derives it from
        /// defName, and a save in the editor moves it to the saved file's folder.
        /// </summary>
        private string methodFolder = "";

        // Constructor -----------
        public FormCondSelect()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            TranslateText();

        }



        // Form Events ---------------------------------------------------------------------
        private void FormCondSelect_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Filling the combo first lets its SelectedIndexChanged handler load mthd from the
                // matching entry; it throws when the folder holds no .mthdc files, which skips the
                // rest and ends in the message box.
                GetMethodList();

                // Use the methodFolder to hold the current method folder.  If not retrieve
                //   it from the default selections...
                methodFolder = Path.GetDirectoryName(defName);
                // A bare name such as "Cap A.mthdc" yields an empty directory, so it is resolved
                // against AppInfo.MethodPath and the folder is recomputed from the result.
                if ((methodFolder == null) || (methodFolder.Length < 2))
                {
                    // If we haven't already added the method path (only done in this case)
                    defName = AppInfo.MethodPath + defName;
                    methodFolder = Path.GetDirectoryName(defName);
                }

                // If the remembered file is gone, the default conditioning file is loaded instead;
                // in both branches the combo gets only the file name, because its items are bare
                // names.
                if (File.Exists(defName))
                {
                    mthd = new clsMethodCond(defName);
                    comboCondMethodFiles.Text = Path.GetFileName(this.defName);
                }
                else
                {
                    // Always ensure the default conditioning method is available!
                    defName = AppInfo.MethodPath + Path.DirectorySeparatorChar + DEFAULT_CONDITIONING_FILE_NAME;
                    mthd = new clsMethodCond(defName);
                    comboCondMethodFiles.Text = Path.GetFileName(this.defName);
                }

            }
            catch (Exception ex)
            {
                // Any failure, including an empty method folder, is only reported; the dialog
                // stays open and OK refuses while mthd is null.
                MessageBox.Show(ex.Message);
            }
        }



        // Init Methods -----------------------------------------------------------
        private void GetMethodList()
        {
            DirectoryInfo info = new DirectoryInfo(AppInfo.MethodPath);
            FileInfo[] curFiles = info.GetFiles("*.mthdc");
            // Stays 0 when no file matches defName, so the first listed file is selected.
            int defIndex = 0;

            // Get the method only for the current method (we have to find the index!)
            //   Also, fill the combobox...
            comboCondMethodFiles.Items.Clear();
            string defMethodName = Path.GetFileName(this.defName);
            for (int i = 0; i < curFiles.Length; i++)
            {
                int tmp = comboCondMethodFiles.Items.Add(curFiles[i].Name);
                // Case is ignored, so "default conditioning.MTHDC" still matches the stored name.
                if (String.Compare(curFiles[i].Name, defMethodName, true) == 0)
                {
                    defIndex = tmp;
                }
            }

            // Setting SelectedIndex raises SelectedIndexChanged, which reads the chosen file into
            // mthd.
            if (comboCondMethodFiles.Items.Count > 0)
            {
                comboCondMethodFiles.SelectedIndex = defIndex;
            }
            else
            {
                throw new Exception("No methods found.");
            }
        }


        private void TranslateText()
        {
            string tmp;

            // can't use clslanguage.SetText() becuase we are using combos for method selection
            tmp = clsLanguage.GetTextNoAmp("Conditioning Select");
            // An empty translation keeps the designer's English text; the same rule applies to
            // each control below.
            if (tmp != string.Empty)
            {
                this.Text = tmp;
            }

            tmp = clsLanguage.GetText("Method");
            if (tmp != string.Empty)
            {
                label1.Text = tmp;
            }

            tmp = clsLanguage.GetText("OK");
            if (tmp != string.Empty)
            {
                btnOK.Text = tmp;
            }

            tmp = clsLanguage.GetText("Cancel");
            if (tmp != string.Empty)
            {
                btnCancel.Text = tmp;
            }

            string linkText = "Edit";
            // In view-only mode the link opens a read-only viewer, so its caption reads View
            // instead of Edit.
            if (AppInfo.ViewMethodOnly == true)
            {
                linkText = "View";
            }

            tmp = clsLanguage.GetText(linkText);
            if (tmp != String.Empty)
            {
                linkText = tmp;
            }

            linkEditMethod.Text = linkText;
        }


        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Clearing the shared method means no selection survives a cancel; the button's own
            // DialogResult also closes the form.
            mthd = null;
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (mthd != null)
            {
                // GetMethod preselects this stored path the next time, and writeLastMethods
                // persists it.
                C_Config.condMethod = mthd.MethodFile;
                C_Config.writeLastMethods();
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Please select a valid method name.");
            }
        }



        private void comboMethodFiles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Items are bare file names, so the path is rebuilt from AppInfo.MethodPath; a name
            // that is not found there leaves mthd unchanged.
            string s1 = AppInfo.MethodPath + comboCondMethodFiles.Text;

            if (File.Exists(s1))
            {
                // An existing object is reread in place rather than replaced.
                if (mthd != null)
                {
                    mthd.Read(s1);
                }
                else
                {
                    mthd = new clsMethodCond(s1);
                }
            }

        }

        private void linkEditMethod_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string filename = comboCondMethodFiles.Text;
            // Built from methodFolder, not AppInfo.MethodPath, so a file the editor saved
            // elsewhere is reopened from that folder.
            string currMeth = methodFolder + Path.DirectorySeparatorChar + filename;

            if (filename.Trim().Length <= 0)
            {
                return;
            }

            // Any other extension is replaced, e.g. "Cap A.txt" becomes "Cap A.mthdc".
            if (String.Compare(Path.GetExtension(currMeth), ".mthdc", true) != 0)
            {
                currMeth = Path.ChangeExtension(currMeth, ".mthdc");
            }

            if (AppInfo.ViewMethodOnly == false)
            {
                FormEditCond fe = new FormEditCond(currMeth);
                if (fe.ShowDialog() != DialogResult.Cancel)
                {
                    // The saved file may differ from the one opened, so the folder, combo text and
                    // mthd all follow the file the editor returns.
                    currMeth = fe.CondMethod.MethodFile;
                    methodFolder = Path.GetDirectoryName(currMeth);
                    comboCondMethodFiles.Text = Path.GetFileName(currMeth);
                    mthd = new clsMethodCond(currMeth);
                }
                // updated to allow updating method name without full file path getting into combo!
                //   Read method from combo and when done, combo has full path!
                defName = currMeth;

                // Refilling picks up a newly saved file and reselects defName's entry, which
                // reloads mthd through SelectedIndexChanged before the combo text is set to the
                // editor's method name.
                GetMethodList();

                comboCondMethodFiles.Text = fe.CondMethod.Name;
                fe.Dispose();
            }
            else
            {
                // Shown modeless, so this dialog stays usable while the viewer is open.
                FormViewMethod fv = new FormViewMethod(currMeth);
                fv.Show();
            }
        }

        private void btnLoadMethod_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Title = "Select a Method";
            openFileDialog1.Filter = "Conditioning methods (*.mthdc)|*.mthdc|All files(*.*)|*.*";
            openFileDialog1.InitialDirectory = AppInfo.MethodPath;
            if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                mthd = new clsMethodCond(openFileDialog1.FileName);
                methodFolder = Path.GetDirectoryName(openFileDialog1.FileName);
                comboCondMethodFiles.Text = Path.GetFileName(openFileDialog1.FileName);
            }
        }



        // Static Methods ------------------------------------------------------------------
        public static clsMethodCond GetMethod()
        {
            clsMethodCond ret = null;
            FormCondSelect tmpFc = new FormCondSelect();

            // mthd is static, so a value left from an earlier showing is cleared first.
            mthd = null;
            // Must be set before ShowDialog, because Load reads it to choose the preselected file.
            tmpFc.defName = C_Config.condMethod;

            if (tmpFc.ShowDialog() == DialogResult.OK)
            {
                // Returns a new object built from the shared selection rather than the static
                // instance itself; stays null on Cancel or close.
                ret = new clsMethodCond(mthd);
            }
            tmpFc.Dispose();

            return ret;
        }


        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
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
            this.linkEditMethod = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.comboCondMethodFiles = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // linkEditMethod
            // 
            this.linkEditMethod.AutoSize = true;
            this.linkEditMethod.Location = new System.Drawing.Point(556, 31);
            this.linkEditMethod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkEditMethod.Name = "linkEditMethod";
            this.linkEditMethod.Size = new System.Drawing.Size(37, 20);
            this.linkEditMethod.TabIndex = 75;
            this.linkEditMethod.TabStop = true;
            this.linkEditMethod.Text = "Edit";
            this.linkEditMethod.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEditMethod_LinkClicked);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 28);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 31);
            this.label1.TabIndex = 73;
            this.label1.Text = "Method:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(482, 86);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 35);
            this.btnCancel.TabIndex = 77;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(360, 86);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(112, 35);
            this.btnOK.TabIndex = 76;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // comboCondMethodFiles
            // 
            this.comboCondMethodFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCondMethodFiles.FormattingEnabled = true;
            this.comboCondMethodFiles.Location = new System.Drawing.Point(104, 26);
            this.comboCondMethodFiles.Name = "comboCondMethodFiles";
            this.comboCondMethodFiles.Size = new System.Drawing.Size(444, 28);
            this.comboCondMethodFiles.TabIndex = 80;
            this.comboCondMethodFiles.SelectedIndexChanged += new System.EventHandler(this.comboMethodFiles_SelectedIndexChanged);
            // 
            // FormCondSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 140);
            this.Controls.Add(this.comboCondMethodFiles);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.linkEditMethod);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FormCondSelect";
            this.Text = "Select Conditioning Method";
            this.Load += new System.EventHandler(this.FormCondSelect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
