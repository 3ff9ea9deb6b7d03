/*
 * Shows a modal setup dialog through GetMethod, which returns the chosen separation method filled
 * in with run details on OK, or null otherwise. The chosen method and tray name live in static
 * fields, so GetMethod can still read them after ShowDialog returns. The Load handler, the method
 * combo and the Edit link each replace or reload that shared method, and setGelCombo keeps the gel
 * combo in step with it. On OK, btnOK_Click copies the form's choices into the method, saves
 * changed settings through C_Config and pushes a changed gel choice into the method's syringe pump
 * tasks. GetMethod must set defName before ShowDialog, because Load reads it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IxtaLin.MethodClasses;
using ClassLib_Utilities;
using System.Linq;

namespace IxtaLin
{
   public partial class FormSepSetup : Form
   {
      /// <summary>
      /// Static so GetMethod can read it after the dialog closes; set by Load, the method combo and
      /// the Edit link, reloaded in place when one exists, and cleared by Cancel.
      /// </summary>
      static clsMethodSep mthd = null;
      /// <summary>
      /// Static copy of the tray name, kept current by textRunName_TextChanged and handed back
      /// through GetMethod's ref parameter on OK.
      /// </summary>
      static string trayName;
      /// <summary>
      /// Full path of the method to preselect; GetMethod sets it from C_Config.lastSepMethod before
      /// the form loads.
      /// </summary>
      string   defName; 

      /// <summary>
      /// Private, so instances come only from GetMethod, which sets defName and the visibility of
      /// the merge check box first.
      /// </summary>
      private FormSepSetup()
      {
         InitializeComponent();

         textCopyPath.Text             = C_Config.copyPath;
         checkCopyResults.Checked      = C_Config.copyData;
         // The handler is called directly because assigning Checked raises no event when the value
         // is unchanged, and the copy controls must still match it.
         checkCopyResults_CheckedChanged( this, null );

         // SizeCal file settings...
         checkSizeCal_Use.Checked = C_Config.useCalFile;
         txtSizeCalFile.Text      = C_Config.pathCalFile;
         // Called for the same reason as above, so Use and Create are never both checked at start.
         checkSizeCal_Use_CheckedChanged( this, null );

         TranslateText();
      }
      /// <summary>
      /// An empty translation leaves the designer's English text in place.
      /// </summary>
      private void TranslateText()
      {
        string  tempStr = "";
        if( ( tempStr = clsLanguage.GetTextNoAmp( "Separation Setup" ) ) != "" ) this.Text                    = tempStr;
        if( ( tempStr = clsLanguage.GetText( "Method" ) ) != "" )               label1.Text                   = tempStr;
        if( ( tempStr = clsLanguage.GetText( "Tray name" ) ) != "" )            label19.Text                  = tempStr;
        if( ( tempStr = clsLanguage.GetText( "Folder Prefix" ) ) != "" )        label2.Text                   = tempStr;
        if( ( tempStr = clsLanguage.GetText( "Copy path" ) ) != "" )            labCopyPath.Text              = tempStr;
        if( ( tempStr = clsLanguage.GetText( "Copy results" ) ) != "" )         checkCopyResults.Text         = tempStr;
        if( ( tempStr = clsLanguage.GetText( "Notes" ) ) != "" )                label21.Text                  = tempStr;
        if( ( tempStr = clsLanguage.GetText( "OK" ) ) != "" )                   btnOK.Text                    = tempStr;
        if( ( tempStr = clsLanguage.GetText( "Cancel" ) ) != "" )               btnCancel.Text                = tempStr;

        // The link reads View instead of Edit when methods may only be viewed, matching the branch
        // taken in linkEditMethod_LinkClicked.
        string  linkStr = "Edit";
        if( AppInfo.ViewMethodOnly ) linkStr = "View";
        if( ( tempStr = clsLanguage.GetText( linkStr ) ) != "" )                linkStr                            = tempStr;
        linkEditMethod.Text = linkStr;
      }

      /// <summary>
      /// Any exception, including an empty method folder from RefreshMethodList, is shown in a
      /// message box and skips the remaining steps, but the dialog still opens.
      /// </summary>
      private void FormRunInfo_Load(object sender, EventArgs e)
      {
         try
         {
            // Filling the list and selecting an item raises SelectedIndexChanged, which already
            // loads a method before defName is loaded explicitly below.
            RefreshMethodList();

            // from C_Config
            textCopyPath.Text             = C_Config.copyPath;
            checkCopyResults.Checked      = C_Config.copyData;
            checkCopyResults_CheckedChanged( this, null );

            // SizeCal file settings...
            if( ClassLib_AutoDataProcessing.clsConfigReport.Instance.EnableAutoReport == true )
            {
               checkSizeCal_Use.Checked = C_Config.useCalFile;
               checkSizeCal_Create.Checked = false;
               txtSizeCalFile.Text = C_Config.pathCalFile;
               checkSizeCal_Use_CheckedChanged( this, null );
            }
            else
            {
               // Without auto-report, the size-cal controls are hidden and unchecked, and
               // btnOK_Click then leaves the method's cal settings untouched.
               checkSizeCal_Use.Checked = false;
               checkSizeCal_Create.Checked = false;
               checkSizeCal_Use.Visible = false;
               checkSizeCal_Create.Visible = false;
               labSizeCalFile.Visible = false;
               txtSizeCalFile.Visible = false;
               btnSizeCalFile_Browse.Visible = false;
            }

            // defName is a full path here, while the combo holds bare file names, so only the file
            // name is shown.
            if( File.Exists( defName ) )
            {
               mthd = new clsMethodSep( defName );
               setGelCombo();
               comboSepMethodFiles.Text = Path.GetFileName( defName );
            }
            else
            {
               throw new Exception( "Method name: '" + defName + "' was not found." );
            }

         }
         catch( Exception e2 )
         {
            MessageBox.Show( e2.Message );
         }

      }

      private void linkEditMethod_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
      {
         string file = AppInfo.SepMethodPath + comboSepMethodFiles.Text;

         if( File.Exists( file ) )
         {
            // In edit mode the method is opened in FormEditSep; in view-only mode a non-modal
            // viewer is shown and mthd is not changed.
            if( !AppInfo.ViewMethodOnly )
            {
               //add .mthds extension to name
               if( string.Compare( Path.GetExtension( file ), ".mthds", true ) != 0 )
               {
                  file = Path.ChangeExtension( file, ".mthds" );
               }

               // On any result other than Cancel, the edited method replaces the shared one and
               // the gel combo is resynced to it.
               FormEditSep fes = new FormEditSep( new clsMethodSep( file ) );
               if( fes.ShowDialog() != DialogResult.Cancel )
               {
                  mthd = fes.Method;
                  setGelCombo();
               }
               fes.Dispose();
               string  selectedItem = comboSepMethodFiles.SelectedItem.ToString();
            }
            else
            {
               FormViewMethod fvm = new FormViewMethod( file );
               fvm.Show();
            }

         }
      }

      /// <summary>
      /// A thrown exception shows its message and leaves DialogResult unset, so the dialog stays
      /// open for correction. Settings written before the failing check, such as the last method
      /// and the copy path, stay written.
      /// </summary>
      private void btnOK_Click( object sender, EventArgs e )
      {
         try
         {
            if( mthd == null )
               throw new Exception( "Please select a valid method name." );

            C_Config.lastSepMethod = mthd.MethodFile;
            C_Config.writeLastMethods();

            mthd.RunNotes = textNotes.Text;
            mthd.TrayName = textRunName.Text;
            mthd.RunPath = AppInfo.DataPath;
            mthd.RunFolder = textFolder.Text;
            // Gel index 0 ("Gel1") maps to gelSelect 1 and index 1 to 2. The task solutions are
            // rewritten only when this differs from the method's value.
            mthd.CapLen = C_Config.capLength.ToString(); //this makes sure that the Capillary Length used to run the method is stored with it.

            // if gelSelect differs from comboGel, change it in method and each task
            if( mthd.gelSelect != comboGel.SelectedIndex + 1 )
            {
               mthd.gelSelect = comboGel.SelectedIndex + 1;
               changeGelInMethod();
            }
            // from C_Config - write to ini if either setting changed
            if( ( checkCopyResults.Checked != C_Config.copyData) ||
                ( textCopyPath.Text != C_Config.copyPath) )
            {
               C_Config.copyData = checkCopyResults.Checked;
               C_Config.copyPath = textCopyPath.Text;
               C_Config.WriteCopyPath();
            }
            // from C_Config
            mthd.CopyData = checkCopyResults.Checked;
            mthd.CopyPath = textCopyPath.Text;

            // SizeCal file settings...
            if( ClassLib_AutoDataProcessing.clsConfigReport.Instance.EnableAutoReport == true )
            {
               // Ladder settings are saved before validation, so a bad path is still remembered.
               if( ( checkSizeCal_Use.Checked != C_Config.useCalFile) ||
                   ( txtSizeCalFile.Text != C_Config.pathCalFile ) )
               {
                  C_Config.useCalFile = checkSizeCal_Use.Checked;
                  C_Config.pathCalFile = txtSizeCalFile.Text;
                  C_Config.WriteLadderPath();
               }

               if( checkSizeCal_Use.Checked )
               {
                  // Using a ladder needs a nonblank path to an existing file; creating one needs
                  // only a nonblank name.
                  if( txtSizeCalFile.Text.Trim().Length < 1 ||
                      File.Exists(txtSizeCalFile.Text) == false )
                     throw new Exception( "Ladder file does not exist" );
               }
               if( ( checkSizeCal_Create.Checked == true ) &&
                   ( txtSizeCalFile.Text.Trim().Length < 1 ) )
               {
                  throw new Exception( "Output ladder file name is not specified" );
               }

               // from C_Config
               mthd.CreateCalFile = checkSizeCal_Create.Checked;
               mthd.UseCalFile    = checkSizeCal_Use.Checked;
               mthd.PathCalFile   = txtSizeCalFile.Text;
            }

            // Merge applies only when GetMethod was called with showMerge true.
            if( checkMergeRows.Visible && checkMergeRows.Checked )
            {
               mthd.MergeEnable = true;
               // The tick count at the moment of OK gives this run a merge ID.
               mthd.MergeID = DateTime.Now.Ticks;
            }
            else
            {
               mthd.MergeEnable = false;
            }

            DialogResult = DialogResult.OK;
         }
         catch( Exception ex )
         {
            MessageBox.Show( ex.Message, "Setup Incorrect" );
         }
      }

      private void btnCancel_Click( object sender, EventArgs e )
      {
         // Clearing the shared method drops the stale selection; GetMethod returns null anyway,
         // since the result is not OK.
         mthd = null;
         DialogResult = DialogResult.Cancel;
      }

      private void textRunName_TextChanged( object sender, EventArgs e )
      {
         trayName = textRunName.Text;
      }

      private void btnBrowse_Click( object sender, EventArgs e )
      {
         // The browser opens at the current copy path, and the text is replaced only on OK.
         folderBrowserDialog1.Description       = "Select the directory that for the root results folder for this separation.";
         folderBrowserDialog1.ShowNewFolderButton = true;
         folderBrowserDialog1.SelectedPath      = textCopyPath.Text;
         DialogResult d                         = folderBrowserDialog1.ShowDialog();

         if( d == DialogResult.OK )
         {
            textCopyPath.Text = folderBrowserDialog1.SelectedPath;
         }
      }

      private void btnSizeCalFile_Browse_Click(object sender, EventArgs e)
      {
         System.Windows.Forms.SaveFileDialog dialog = new SaveFileDialog();

         dialog.Title = "Locate Ladder File";
         // One save dialog serves both modes: with Use it must pick an existing file, with Create
         // it asks before overwriting.
         dialog.CheckFileExists = checkSizeCal_Use.Checked;
         dialog.OverwritePrompt = checkSizeCal_Create.Checked;
         dialog.Filter = "Size Cal File(*.scal)|*.scal|All Files(*.*)|*.*";
         dialog.DefaultExt = "scal";
         // It starts in the saved ladder file's folder, else in the folder that GetDirectoryName
         // derives from the data path.
         if( C_Config.pathCalFile.Trim().Length > 0 )
         {
            dialog.InitialDirectory = Path.GetDirectoryName( C_Config.pathCalFile );
         }
         else
         {
            dialog.InitialDirectory = Path.GetDirectoryName( AppInfo.DataPath );
         }

         if( DialogResult.OK == dialog.ShowDialog() )
         {
            txtSizeCalFile.Text = dialog.FileName;
         }
      }

      private void textFolder_KeyPress( object sender, KeyPressEventArgs e )
      {
         // Characters not allowed in a folder name are cancelled as they are typed; KeyChar '\0'
         // inserts nothing.
         if( "\\/<>|?:\"*".IndexOf( e.KeyChar ) >= 0 )
         {
            e.KeyChar = '\0';
         }
      }

      private void textFolder_Leave( object sender, EventArgs e )
      {
          string  pattern = "<>:\"/\\|?*";

         // Pasted text bypasses KeyPress, so on leaving the box each invalid character becomes
         // '_', e.g. "run:1?" becomes "run_1_".
         for( int c = 0 ; c < pattern.Length ; c++ )
         {
            if( textFolder.Text.Contains( pattern[ c ] ) )
            {
               textFolder.Text = textFolder.Text.Replace( pattern[ c ], '_' );
            }
         }
      }

      /// <summary>
      /// Returns null unless the user confirms with OK; only then is runName updated to the edited
      /// tray name.
      /// </summary>
      public static clsMethodSep GetMethod( ref string runName, bool showMerge = false )
      {
         clsMethodSep returnObj = null;

         FormSepSetup frs = new FormSepSetup();

         // Setting this raises TextChanged only when it differs from the designer default "Tray1".
         frs.textRunName.Text = runName;
         if( C_Config.TrayNamePrefix == true )
         {
            frs.textFolder.Text = runName;
         }

         frs.checkMergeRows.Visible = showMerge;

         // Set explicitly because TextChanged does not fire when runName equals the default text.
         trayName = runName;
         // With no method remembered yet, the application default is used and saved, so defName is
         // never empty.
         if( C_Config.lastSepMethod == null || C_Config.lastSepMethod.Length < 1 )
         {
            C_Config.lastSepMethod = AppInfo.DefSeparationMethod;
            C_Config.writeLastMethods();
         }
         frs.defName = C_Config.lastSepMethod;

         // Start each call without the method returned by an earlier call, so it is never reloaded.
         mthd = null;
         DialogResult d = frs.ShowDialog();
         frs.Dispose();

         if( d == DialogResult.OK )
         {
            runName = trayName;
            returnObj = mthd;
         }

         return returnObj;
      }

      /// <summary>
      /// SepMethodPath is joined to the file name by plain concatenation, so it must end with a
      /// path separator.
      /// </summary>
      private void comboSepMethodFiles_SelectedIndexChanged( object sender, EventArgs e )
      {
         string file = AppInfo.SepMethodPath + comboSepMethodFiles.Text;

         if( File.Exists( file ) )
         {
            // An existing method object is reloaded from the file rather than replaced.
            if( mthd != null )
            {
               mthd.Read( file );
            }
            else
            {
               mthd = new clsMethodSep( file );
            }
            setGelCombo();
         }
      }

      /// <summary>
      /// Lists only *.mthds files in the method folder and selects the one matching defName by file
      /// name, ignoring case. It falls back to the first file, and throws when the folder holds
      /// none.
      /// </summary>
      private void RefreshMethodList()
      {
         DirectoryInfo di       =   new DirectoryInfo( AppInfo.SepMethodPath );
         FileInfo[] tempFiles   =   di.GetFiles("*.mthds");
         int defIndex           =   0;
         comboSepMethodFiles.Items.Clear();

         string defMethod = Path.GetFileName( defName );

         for( int i = 0 ; i < tempFiles.Length ; i++ )
         {
            int k = comboSepMethodFiles.Items.Add( tempFiles[ i ].Name );

            if( string.Compare( tempFiles[ i ].Name, defMethod, true ) == 0 )
            {
               defIndex = k;
            }
         }

         if( comboSepMethodFiles.Items.Count > 0 )
         {
            comboSepMethodFiles.SelectedIndex = defIndex;
         }
         else
         {
            throw new Exception( "No separation methods found." );
         }

      }

      private void setGelCombo()
      {
         // gelSelect is 1-based; values outside the combo's two items leave the current selection
         // unchanged.
         int  ind = mthd.gelSelect - 1;

         if( ind >= 0 && ind < comboGel.Items.Count )
         {
            comboGel.SelectedIndex = ind;
         }
      }

      // set the gel of each task in the method to the gel chosen in the UI
      private void changeGelInMethod()
      {
         // Maps the UI choice back to 1 or 2, the inverse of setGelCombo.
         int  gelsel = ( comboGel.SelectedIndex + 1 );

         for( int c = 0 ; c < mthd.Tasks.Count ; c++ )
         {

            // Check for syringe pump task that has gelsolution set as 3 or 4.
            if( mthd.Tasks[ c ].GetType() == typeof( ctrlTaskSyringePump ) && ( mthd.Tasks[ c ].methodStep == 1 ) )
            {
               // Only step-1 syringe pump tasks using solution 3 or 4 are switched: gel 1 gives 3
               // and gel 2 gives 4. For example, choosing Gel2 turns solution 3 into 4.
               if( ( ( ctrlTaskSyringePump )mthd.Tasks[ c ] ).Solution == 3 || ( ( ctrlTaskSyringePump )mthd.Tasks[ c ] ).Solution == 4 )
               {
                  if( gelsel == 1 )
                     ( ( ctrlTaskSyringePump )mthd.Tasks[ c ] ).Solution = 3;//make solution 3

                  if( gelsel == 2 )
                     ( ( ctrlTaskSyringePump )mthd.Tasks[ c ] ).Solution = 4;//make solution 4
               }
               // Set for every step-1 pump task, switched or not, so GelType ends up as the
               // solution of the last such task.
               mthd.GelType = ( ( ctrlTaskSyringePump )mthd.Tasks[ c ] ).Solution.ToString();

            }
         }
      }


      /// <summary>
      /// The copy path label, box and browse button are usable only while copying is on.
      /// </summary>
      private void checkCopyResults_CheckedChanged( object sender, EventArgs e )
      {
         bool  bState;

         // labels and controls for copying method & result
         bState = checkCopyResults.Checked;
         labCopyPath.Enabled = bState;
         textCopyPath.Enabled = bState;
         btnBrowse.Enabled = bState;
      }

      private void checkSizeCal_Create_CheckedChanged( object sender, EventArgs e )
      {
         // Create and Use exclude each other: checking one unchecks the other, whose own handler
         // then does nothing because it is now unchecked.
         if( checkSizeCal_Create.Checked == true )
         {
            checkSizeCal_Use.Checked = false;
         }
      }

      private void checkSizeCal_Use_CheckedChanged( object sender, EventArgs e )
      {
         if( checkSizeCal_Use.Checked == true )
         {
            checkSizeCal_Create.Checked = false;
         }
      }
   }
}
