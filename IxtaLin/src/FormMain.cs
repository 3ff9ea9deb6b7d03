/*
 * Runs the instrument's main window. It keeps a per-tray sample sheet in sampInfo, edited through
 * a 12-row grid, and turns tray, row or group selections into separation, conditioning and utility
 * methods. These are placed as ctrlMethod controls in flowLayoutPanel1 and handed one at a time to
 * ctrlRunMethod1. Once a second, timerUpdate reads high voltage, pressure, LED and valve state and
 * feeds the trend buffers; when no method is running it also calls checkRunQueue to start the next
 * queued item and AutomationCheck to act on remote commands. Before a run is queued,
 * CheckSolutions compares the volumes it would draw, plus everything already queued, with the
 * bottle volumes held in C_Config. The shared fields curTray, selRow, selCol and TrayNames link
 * the sample selector, the grid and the queue builders, so selection handlers must update them
 * before GetSampleRow or the link handlers read them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using ClassLib_HW;
using ClassLib_Utilities;
using IxtaLin;
using IxtaLin.Properties;
using IxtaLin.MethodClasses;
using IxtaLin.FS10K_Controls;
using ClassLib_AutoDataProcessing;

namespace IxtaLin
{
    /// <summary>
    /// Holds all UI state for the instrument session. Queue order is the child order of
    /// flowLayoutPanel1, and only the first child is ever started.
    /// </summary>
    public class FormMain : Form
    {
        #region Constants and declarations

        /// <summary>
        /// Used as a modulus against the seconds component of the elapsed program time in
        /// timerUpdate_Tick. That component runs 0 to 59, so the test passes only on ticks where it
        /// is 0.
        /// </summary>
        private static readonly int capArrayCount_PollingInterval = 600;

        private const string helpfile = "Fragment Analyzer.chm";
        private const int TotalRows = 8;
        private const int AUTOMATED_TRAY = 0;
        private int QueueChecked;
        /// <summary>
        /// Running totals of what every queued method will draw (gel1, gel2, conditioning) or add
        /// (waste). They are rebuilt by calcQSolutions and use the same units as the C_Config
        /// bottle volumes, which ShowLevels divides by 1000 to show as mL.
        /// </summary>
        private int qGel1Vol;
        private int qGel2Vol;
        private int qCondVol;
        private int qWasteVol;
        /// <summary>
        /// True between a Run click and a pause. checkRunQueue dequeues methods only while this is
        /// set, so clearing it lets the current method finish but starts nothing new.
        /// </summary>
        private bool runQueue;
        /// <summary>
        /// 1-based plate column (1..12) of the selected well, which is also the 1-based grid row.
        /// Set to 0 when the tray vial rather than a well is selected.
        /// </summary>
        private int selCol;
        /// <summary>
        /// 1-based tray number currently shown in the grid. Every sampInfo and TrayNames access
        /// uses curTray - 1, so code guards it with 0 &lt; curTray &lt;= AppInfo.NumSampTrays.
        /// </summary>
        private short curTray;
        /// <summary>
        /// Tray captured when a grid cell starts editing, so CellEndEdit writes into that tray even
        /// if the selection changes before the edit is committed.
        /// </summary>
        private short editTray;
        private string capArrayReplacementReminder = "";
        /// <summary>
        /// Selected plate row as a letter 'A'..'H'. A space means no row is selected; the code
        /// tests selRow &gt;= 'A' for that. Arithmetic such as selRow - 65 turns it into a
        /// zero-based row index, because 'A' is character code 65.
        /// </summary>
        private char selRow = ' ';
        /// <summary>
        /// Row letter captured at the start of an edit, paired with editTray; a space means no edit
        /// target.
        /// </summary>
        private char editRow = ' ';
        /// <summary>
        /// Sample names for all trays, addressed as (zero-based tray, 1-based column, row letter).
        /// It is the single source the grid, the file load/save links and the queue builders read
        /// from.
        /// </summary>
        private clsSampleInfo sampInfo = new clsSampleInfo();
        /// <summary>
        /// One display name per tray, indexed by tray - 1. The name doubles as the sample file base
        /// name looked up in ctrlSelectSample1_TrayNameExited.
        /// </summary>
        private string[] TrayNames = new string[AppInfo.NumSampTrays];
        /// <summary>
        /// Default method file names taken from AppInfo at construction.
        /// </summary>
        private string defCondMethodFile;
        private string defSepMethodFile;
        /// <summary>
        /// Default conditioning method loaded through FormEditCond. It stays null if loading fails,
        /// and view-only mode then passes null to FormViewMethod.
        /// </summary>
        private clsMethod defCondMethod;
        /// <summary>
        /// Most recent separation method copy placed on the queue; each queued run gets its own new
        /// clsMethodSep built from the setup template.
        /// </summary>
        private clsMethod defSepMethod;
        private FormEditSep frmSepEdit;
        /// <summary>
        /// Marks that a method or stage move has run since the last idle cleanup. checkRunQueue
        /// uses it to do post-run work (error display, auto-stow, tab switch) once and then clears
        /// it.
        /// </summary>
        private bool wasRunning;
        /// <summary>
        /// True once the stage has been moved on purpose (Buffer, Park, Store, drawer out) or the
        /// auto-stow has already been issued. It keeps checkRunQueue from stowing repeatedly or
        /// overriding a user move; it is reset each time a queued method starts.
        /// </summary>
        private bool userPositioned;
        /// <summary>
        /// Set for the whole of timerUpdate_Tick; hardwareIOToolStripMenuItem_Click spins on it so
        /// the hardware test dialog never opens mid-tick.
        /// </summary>
        private bool timerUpdateBusy;
        /// <summary>
        /// True while the Login window is up after logout or idle timeout; the form is disabled,
        /// and timerIdle_Tick polls Login to restore or close.
        /// </summary>
        private bool loggedOut;
        /// <summary>
        /// Static, so it is fixed when the type is first used rather than per window; elapsed time
        /// from it drives the capillary run count refresh.
        /// </summary>
        private static DateTime ProgramStartTime = DateTime.Now;
        #endregion

        #region Member variables for status strip trend displays

        /// <summary>
        /// Length of each trend ring buffer, one slot per timerUpdate tick, which is 1000 ms, so
        /// about five minutes of history.
        /// </summary>
        private const int TrendLength = 301;
        /// <summary>
        /// Next slot to write in the three trend arrays. It talvevios after each plot and wraps to 0
        /// at _TrendMax, e.g. after slot 300 it returns to 0.
        /// </summary>
        private int _TrendCurIdx = 0;
        private int _TrendMax = TrendLength;
        /// <summary>
        /// Pop-up trend windows exist only while the pointer is on their status label after a left
        /// click; null means closed.
        /// </summary>
        private FormStatusTrend _frmVoltageTrend;
        private double[] _VoltageYValues;
        private FormStatusTrend _frmCurrentTrend;
        private double[] _CurrentYValues;
        private FormStatusTrend _frmPressureTrend;
        private double[] _PressureYValues;
        #endregion

        /// <summary>
        /// Text of the most recent failed hardware read; only the first failure in a session is
        /// shown in a message box.
        /// </summary>
        private string hwErrorMsg = "";
        private string hwErrorMsgTitle = "Hardware Error";
        /// <summary>
        /// Latched true after the first hardware error dialog so the 1 s timer cannot stack
        /// dialogs.
        /// </summary>
        private bool hwError_Shown = false;
        /// <summary>
        /// Last time timerChecks_Tick saw the drawer not out; the drawer-out timeout is measured
        /// from here.
        /// </summary>
        private DateTime trayOutTime = DateTime.Now;
        /// <summary>
        /// About box created once in the constructor; SetFormText reads its AppTitle for the window
        /// caption.
        /// </summary>
        private AboutBox abt;
        /// <summary>
        /// Queue control most recently taken from the front of the queue in checkRunQueue.
        /// </summary>
        private ctrlMethod gbc;
        private static readonly int CAPILLARY_ARRAY_SERIAL_NUMBER_LENGTH = 12;
        private static readonly string[] CAPILLARY_ARRAY_SERIAL_NUMBER_SUFFIX = new string[2] { "SFS", "LFS" };
        /// <summary>
        /// Manual chapter passed to FormAskForCapSN so the user can open it while entering the
        /// array serial number.
        /// </summary>
        private static readonly string CAP_ARRAY_MANUAL_FILENAME = "Chapter 9_Capillary Array.pdf";
        /// <summary>
        /// Name that marks a queued utility method as a pause. checkRunQueue compares it
        /// case-insensitively and pauses the queue instead of starting it.
        /// </summary>
        private const string PauseName = "Pause Queue";
        /// <summary>
        /// True when no drill loop is active. Each click of the drill button flips it, so the first
        /// click starts the loop and the second ends it.
        /// </summary>
        private bool btnEndDrillClicked = true;
        /// <summary>
        /// Set while SetScrollBar changes the scroll bar so vScrollBar1_Scroll ignores scroll
        /// events during that change.
        /// </summary>
        private bool ignoreScrollAction = false;
        /// <summary>
        /// When true, CheckSolutions returns false at once on low solution instead of showing
        /// dialogs. Automated runs set it; every manual queue action resets it.
        /// </summary>
        private bool NoUserPrompt = false;

        #region Idle detection

        /// <summary>
        /// Win32 LASTINPUTINFO layout. cbSize must hold the struct size before the call and dwTime
        /// receives the tick count, in ms since system start, of the last keyboard or mouse input.
        /// </summary>
        internal struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        /// <summary>
        /// Reused on every idle check; cbSize is refilled before each call.
        /// </summary>
        private LASTINPUTINFO LastInputInfo;

        /// <summary>
        /// Win32 call used by timerIdle_Tick to measure how long the user has been idle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
        #endregion

        #region Designer declarations

        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem solutionLevelsToolStripMenuItem;
        private StatusStrip statusStrip1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem selectDatabaseToolStripMenuItem;
        private ToolStripMenuItem fileManagerToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem adminToolStripMenuItem;
        private ToolStripMenuItem changePasswordToolStripMenuItem;
        private ToolStripMenuItem userMaintenanceToolStripMenuItem;
        private ToolStripMenuItem configurationToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem eventReportToolStripMenuItem;
        private ToolStripMenuItem errorReportToolStripMenuItem;
        private ToolStripMenuItem utilitiesToolStripMenuItem;
        private ToolStripMenuItem capillaryAlignmentToolStripMenuItem;
        private ToolStripMenuItem methodEditorToolStripMenuItem;
        private ToolStripMenuItem hardwareIOToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem aboutFirmwareToolStripMenuItem;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ToolStrip toolStrip1;
        private ToolStripButton btnBuffer;
        private ToolStripButton btnHome;
        private Panel panel2;
        private Panel panel5;
        private Panel panel4;
        private Panel panel1;
        private Panel panel3;
        private ToolStrip toolStrip3;
        private ToolStripLabel toolStripLabel3;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnRun;
        private ToolStripButton btnPause;
        private ToolStripButton btnClearQueue;
        private LinkLabel linkEditSep1;
        private LinkLabel linkRunRow;
        private Label labSelectRow;
        private LinkLabel linkCondMethod;
        private LinkLabel linkRunCond;
        private Label label3;
        private LinkLabel linkEditSep2;
        private LinkLabel linkRunTray;
        private Label labSelectTray;
        private Panel panel7;
        private LinkLabel linkSaveData;
        private LinkLabel linkLoadData;
        private DataGridView dataGridSamples;
        private System.Windows.Forms.Timer timerIdle;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private FlowLayoutPanel flowLayoutPanel1;
        private ToolStripStatusLabel _statusLabelInterlock;
        private ToolStripStatusLabel _statusLabelVoltage;
        private ToolStripStatusLabel _statusLabelCurrent;
        private ToolStripStatusLabel _statusLabelPressure;
        private ToolStripStatusLabel labLED;
        private ToolStripStatusLabel _statusLabelStage;
        private ToolStripStatusLabel labGeneral;
        private ToolStripMenuItem logOutToolStripMenuItem;
        private System.Windows.Forms.Timer timerUpdate;
        private ctrlRunMethod ctrlRunMethod1;
        private ToolStripButton btnShowDemo;
        private ToolStripButton btnStow;
        private ToolStripMenuItem purgeToolStripMenuItem;
        private ToolStripMenuItem archivePurgeDatabaseToolStripMenuItem;
        private Label labMethodError;
        private Panel panel6;
        private CtrlSelectSample3 ctrlSelectSample1;
        private System.Windows.Forms.Timer timerChecks;
        private ToolStripMenuItem talveVioConfigToolStripMenuItem;
        private LinkLabel linkResetSampData;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripStatusLabel labVent;
        private ToolStripStatusLabel labWaste;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem usersManualToolStripMenuItem;
        private ToolStripMenuItem tutorialvideosToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private LinkLabel linkSaveTray;
        private ContextMenuStrip contextMenuQueue;
        private ToolStripMenuItem insertPauseToolStripMenuItem;
        private ToolStripMenuItem insertPrimeToolStripMenuItem;
        private GroupBox GBoxLevels;
        private Label labGel2;
        private Label labGel1;
        private Label labWaste1;
        private Label labCond;
        private NationalInstruments.UI.WindowsForms.Tank tankGel2;
        private NationalInstruments.UI.WindowsForms.Tank tankWaste;
        private NationalInstruments.UI.WindowsForms.Tank tankGel1;
        private NationalInstruments.UI.WindowsForms.Tank tankCond;
        private LinkLabel linkResetTray;
        private DataGridViewTextBoxColumn _colCapillary;
        private DataGridViewTextBoxColumn colWell;
        private DataGridViewTextBoxColumn _colSampleID;
        private ToolStripMenuItem cleanResVentValveMenuItem;
        private ToolStripMenuItem resultsReportSetupToolStripMenuItem;
        private ToolStripMenuItem resultsDashboardToolStripMenuItem;
        private Panel panel8;
        private VScrollBar vScrollBar1;
        private ToolStripStatusLabel labCapArrayRunCount;
        private ToolStripMenuItem pROSizeToolStripMenuItem;
        private ToolStripButton btnDrawerOut;
        #endregion

        /// <summary>
        /// Builds the window and loads configuration. InitializeComponent must run first because
        /// every later step touches controls, and abt is created before SetFormText so the caption
        /// can use its title. Any exception is shown in a message box and construction continues,
        /// so the form can open with only part of this set up.
        /// </summary>
        public FormMain()
        {
            try
            {
                InitializeComponent();
                InitSampleEditor();
                InitTrendParams();

                // Loads stored parameters before anything below reads C_Config or ConfigTable
                // values.
                ConfigTable.ReadParams();

                ctrlSelectSample1.UseTabTraySelect(C_Config.TrayVisualPrefs);

                // Only a 96-capillary array can load a file before a well is picked, since its
                // file covers the whole tray; ctrlSelectSample1_SampleSelected enables the link
                // for other arrays once a row is chosen.
                linkLoadData.Enabled = (AppInfo.CapCount == 96);
                linkSaveData.Enabled = false;
                linkResetSampData.Enabled = false;

                AppInfo.Initialize();

                // Gives the remote automation interface the run control so it can observe the
                // method state.
                if (AppInfo.AutomationInterface != null)
                {
                    AppInfo.AutomationInterface.CtrlRunMethod1 = ctrlRunMethod1;
                }

                abt = new AboutBox();

                // Starts with the LED off whenever the pump board is present.
                if (AppInfo.LEDBlue != null && AppInfo.PumpConnected)
                {
                    AppInfo.LEDBlue.TurnOff();
                }

                SetFormText();

                defCondMethodFile = AppInfo.DefConditioningMethod;
                defSepMethodFile = AppInfo.DefSeparationMethod;
                
                // The edit form is only constructed to load the default conditioning method from
                // file and is never shown; a null CondMethod leaves defCondMethod null.
                FormEditCond tmpfrm = new FormEditCond(defCondMethodFile);
                if (tmpfrm.CondMethod != null)
                    defCondMethod = new clsMethodCond(tmpfrm.CondMethod);

                // Default tray names "Tray-1", "Tray-2" and so on. LinkRunTrayLinkClicked restores
                // the same pattern after a tray reset.
                for (int i = 0; i < AppInfo.NumSampTrays; i++) TrayNames[i] = "Tray-" + (i + 1).ToString();

                InitValves();
                initializeManualItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "FormMain");
            }
        }

        /// <summary>
        /// Closes the reservoir vent valve, then the waste valve, 50 ms apart, so the fluidics
        /// start from a known closed state. This does nothing when the pump board is not connected.
        /// </summary>
        private void InitValves()
        {
            if (AppInfo.PumpConnected)
            {
                AppInfo.ValveResVent.ValveClose();
                Thread.Sleep(50);
                AppInfo.ValveWaste.ValveClose();
            }
        }

        /// <summary>
        /// Fills the grid with 12 empty rows, one per plate column, so editing events have rows to
        /// work on before any tray or row is selected. The Sample ID cell is left null; CellEndEdit
        /// treats null as an empty string.
        /// </summary>
        private void InitSampleEditor()
        {
            dataGridSamples.Rows.Clear();
            for (int i = 0; i < 12; i++)
            {
                dataGridSamples.Rows.Add();
                dataGridSamples.Rows[i].Cells[0].Value = "";
                dataGridSamples.Rows[i].Cells[1].Value = "";
            }
        }

        /// <summary>
        /// Allocates the three trend arrays of TrendLength slots and rewinds the write index; the
        /// arrays are never resized afterwards.
        /// </summary>
        private void InitTrendParams()
        {
            _VoltageYValues = new double[TrendLength];
            _CurrentYValues = new double[TrendLength];
            _PressureYValues = new double[TrendLength];
            _TrendCurIdx = 0;
            _TrendMax = TrendLength;
        }

        /// <summary>
        /// Rebuilds the caption from scratch and, when language text is on, replaces every label,
        /// menu, tab, button, grid header and tank caption with its translation. Each replacement
        /// happens only when clsLanguage returns a non-empty string, so missing translations keep
        /// the designer text. It must end with LoadUser, which appends the user and database to the
        /// caption just set; calling LoadUser alone would append them twice.
        /// </summary>
        private void SetFormText()
        {
            string name = C_Config._DeviceName;
            string desc = "Fragment Analyzer";
            if (abt != null) desc = abt.AppTitle + " - " + name;
            
            string tmps;
            if (AppInfo.UseLanguageText)
            {
                // Status labels get placeholder readings here; timerUpdate_Tick overwrites them on
                // its first tick.
                tmps = clsLanguage.GetText("Hood"); if (tmps != String.Empty) _statusLabelInterlock.Text = tmps + ": Open";
                tmps = clsLanguage.GetText("Voltage"); if (tmps != String.Empty) _statusLabelVoltage.Text = tmps + ": 0 kV";
                tmps = clsLanguage.GetText("Current"); if (tmps != String.Empty) _statusLabelCurrent.Text = tmps + ": 0 mA";
                tmps = clsLanguage.GetText("Pressure"); if (tmps != String.Empty) _statusLabelPressure.Text = tmps + ": 10 PSI";
                tmps = clsLanguage.GetText("Led Off"); if (tmps != String.Empty) labLED.Text = tmps;
                tmps = clsLanguage.GetText("Stage"); if (tmps != String.Empty) _statusLabelStage.Text = tmps + ": ";

                // Menus
                tmps = clsLanguage.GetText("File"); if (tmps != String.Empty) fileToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Select Database"); if (tmps != string.Empty) selectDatabaseToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("File Manager"); if (tmps != string.Empty) fileManagerToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("PROSize"); if (tmps != String.Empty) pROSizeToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Logout"); if (tmps != string.Empty) logOutToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Exit"); if (tmps != string.Empty) exitToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Admin"); if (tmps != string.Empty) adminToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Change Password"); if (tmps != string.Empty) changePasswordToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Archive Purge Database"); if (tmps != string.Empty) archivePurgeDatabaseToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("User Maintenance"); if (tmps != string.Empty) userMaintenanceToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Configuration"); if (tmps != string.Empty) configurationToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Event Report"); if (tmps != string.Empty) eventReportToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Error Report"); if (tmps != string.Empty) errorReportToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Utilities"); if (tmps != string.Empty) utilitiesToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Capillary Alignment"); if (tmps != string.Empty) capillaryAlignmentToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Method Editor"); if (tmps != string.Empty) methodEditorToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Hardware I/O"); if (tmps != string.Empty) hardwareIOToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Prime"); if (tmps != string.Empty) purgeToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Solution Levels"); if (tmps != string.Empty) solutionLevelsToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Help"); if (tmps != string.Empty) helpToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("User Manual"); if (tmps != string.Empty) usersManualToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Tutorial videos"); if (tmps != string.Empty) tutorialvideosToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("About"); if (tmps != string.Empty) aboutToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("About Firmware"); if (tmps != string.Empty) aboutFirmwareToolStripMenuItem.Text = tmps;

                // Tabs
                tmps = clsLanguage.GetText("Operation"); if (tmps != string.Empty) tabPage1.Text = tmps;
                tmps = clsLanguage.GetText("Run Status"); if (tmps != string.Empty) tabPage2.Text = tmps;

                // Toolstrip 3
                tmps = clsLanguage.GetText("Method Queue"); if (tmps != string.Empty) toolStripLabel3.Text = tmps;
                tmps = clsLanguage.GetText("Start"); if (tmps != string.Empty) btnRun.ToolTipText = tmps;
                tmps = clsLanguage.GetText("Pause"); if (tmps != string.Empty) btnPause.Text = tmps;
                tmps = clsLanguage.GetText("Clear"); if (tmps != string.Empty) btnClearQueue.ToolTipText = tmps;

                // Run Buttons Area
                tmps = clsLanguage.GetText("Edit method"); if (tmps != string.Empty) { linkEditSep1.Text = tmps; linkCondMethod.Text = tmps; linkEditSep2.Text = tmps; }
                tmps = clsLanguage.GetText("Add to queue"); if (tmps != string.Empty) { linkRunRow.Text = tmps; linkRunCond.Text = tmps; linkRunTray.Text = tmps; }
                tmps = clsLanguage.GetText("Run Selected Row"); if (tmps != string.Empty) labSelectRow.Text = tmps;
                tmps = clsLanguage.GetText("Conditioning Array"); if (tmps != string.Empty) label3.Text = tmps;
                tmps = clsLanguage.GetText("Run Tray"); if (tmps != string.Empty) labSelectTray.Text = tmps;

                // Info Editor
                tmps = clsLanguage.GetText("Save row"); if (tmps != string.Empty) linkSaveData.Text = tmps;
                tmps = clsLanguage.GetText("Save tray"); if (tmps != string.Empty) linkSaveTray.Text = tmps;
                tmps = clsLanguage.GetText("Load from File"); if (tmps != string.Empty) linkLoadData.Text = tmps;
                tmps = clsLanguage.GetText("Reset row"); if (tmps != string.Empty) linkResetSampData.Text = tmps;
                tmps = clsLanguage.GetText("Reset tray"); if (tmps != string.Empty) linkResetTray.Text = tmps;

                // Operation Toolstrip
                tmps = clsLanguage.GetText("Buffer"); if (tmps != String.Empty) btnBuffer.Text = tmps;
                tmps = clsLanguage.GetText("Stage to buffer"); if (tmps != String.Empty) btnBuffer.ToolTipText = tmps;
                tmps = clsLanguage.GetText("Park"); if (tmps != String.Empty) btnHome.Text = tmps;
                tmps = clsLanguage.GetText("Park tip"); if (tmps != String.Empty) btnHome.ToolTipText = tmps;
                tmps = clsLanguage.GetText("Run Status"); if (tmps != String.Empty) tabPage2.Text = tmps;
                tmps = clsLanguage.GetText("Store"); if (tmps != String.Empty) btnStow.Text = tmps;
                tmps = clsLanguage.GetText("Store tip"); if (tmps != String.Empty) btnStow.ToolTipText = tmps;
                tmps = clsLanguage.GetText("Drawer Out"); if (tmps != String.Empty) btnDrawerOut.Text = tmps;
                tmps = clsLanguage.GetText("Drawer Out tip"); if (tmps != String.Empty) btnDrawerOut.ToolTipText = tmps;
                tmps = clsLanguage.GetText("Run Status"); if (tmps != String.Empty) tabPage2.Text = tmps;

                // Grid headers
                tmps = clsLanguage.GetText("Capillary"); if (tmps != String.Empty) _colCapillary.HeaderText = tmps;
                tmps = clsLanguage.GetText("Sample ID"); if (tmps != String.Empty) _colSampleID.HeaderText = tmps;
                tmps = clsLanguage.GetText("Well"); if (tmps != String.Empty) colWell.HeaderText = tmps;

                // Tanks
                tmps = clsLanguage.GetText("Waste"); if (tmps != String.Empty) tankWaste.Caption = tmps;
                tmps = clsLanguage.GetText("Gel1"); if (tmps != String.Empty) tankGel1.Caption = tmps;
                tmps = clsLanguage.GetText("Gel2"); if (tmps != String.Empty) tankGel2.Caption = tmps;
                tmps = clsLanguage.GetText("Cond"); if (tmps != String.Empty) tankCond.Caption = tmps;

                // Queue Context menu
                tmps = clsLanguage.GetText("Insert Pause"); if (tmps != string.Empty) insertPauseToolStripMenuItem.Text = tmps;
                tmps = clsLanguage.GetText("Insert Prime"); if (tmps != string.Empty) insertPrimeToolStripMenuItem.Text = tmps;

                // The sample selector and the run view translate their own child controls.
                ctrlSelectSample1.TranslateText();
                ctrlRunMethod1.TranslateText();
            }
            Text = desc;
            LoadUser();
        }

        /// <summary>
        /// Appends " - User: &lt;id&gt; ; Database: &lt;name&gt;" (or the translated labels) to the
        /// current caption. The database name comes from the live connection, so after
        /// selectDatabaseToolStripMenuItem_Click switches connections, SetFormText shows the new
        /// one.
        /// </summary>
        private void LoadUser()
        {
            string tmps;
            if ((tmps = clsLanguage.GetText("UserID")) != string.Empty)
            {
                Text += " - " + tmps + ": " + CurrentUser.UserID;
            }
            else
            {
                Text += " - User: " + CurrentUser.UserID;
            }
            if ((tmps = clsLanguage.GetText("Database")) != string.Empty)
            {
                Text += " ; " + tmps + ": " +
                    Login.GetDatabaseName(CurrentUser.dbDatabase.Connection);
            }
            else
            {
                Text += " ; Database: " +
                    Login.GetDatabaseName(CurrentUser.dbDatabase.Connection);
            }
        }

        /// <summary>
        /// Reloads the grid with the 12 wells of the given row in curTray: capillary number, well
        /// and sample ID from sampInfo. If curTray is out of range the grid is left empty. The cell
        /// for selCol is then selected and the scroll bar moved to match.
        /// </summary>
        private void GetSampleRow(char row)
        {
            dataGridSamples.Rows.Clear();
            int i;
            if (curTray > 0 && curTray <= AppInfo.NumSampTrays)
            {
                for (int r = 0; r < 12; r++)
                {
                    i = r + 1;
                    dataGridSamples.Rows.Add();
                    // sampInfo is addressed by zero-based tray and 1-based column, so grid row r
                    // reads column r + 1.
                    SampRec samp = sampInfo.GetSample(curTray - 1, i, row);
                    dataGridSamples.Rows[r].Cells[0].Value = samp.CapNum;
                    dataGridSamples.Rows[r].Cells[1].Value = samp.Well;
                    dataGridSamples.Rows[r].Cells[2].Value = samp.sampID;
                }
            }
            i = selCol - 1;
            if (i >= 0 && i < dataGridSamples.Rows.Count)
            {
                dataGridSamples.Rows[i].Cells[0].Selected = true;
            }
            SetScrollBar();
        }

        /// <summary>
        /// Maps the selected well to one scroll position, row index × 12 + column. For example row
        /// 'C', column 5 gives 2 × 12 + 5 = 29; vScrollBar1_Scroll decodes the same scheme.
        /// </summary>
        private void SetScrollBar()
        {
            ignoreScrollAction = true;
            int p = ((int)selRow - 65) * 12 + selCol;
            vScrollBar1.Value = p;
            ignoreScrollAction = false;
        }

        /// <summary>
        /// Opens the Login window without blocking and disables this form. With Cancel disabled on
        /// it, the user must log in again or close Login; timerIdle_Tick watches the Login flags
        /// and either re-enables this form or closes the program.
        /// </summary>
        private void LogMeOut()
        {
            Login frm = new Login();
            frm.buttonCancel.Enabled = false;
            string tmps;
            if ((tmps = clsLanguage.GetText("Logged Out")) != String.Empty)
            {
                frm.Text = "Fragment Analyzer " + tmps;
            }
            else
            {
                frm.Text = "Fragment Analyzer Logged Out";
            }
            frm.Show();
            Enabled = false;
            loggedOut = true;
        }

        /// <summary>
        /// Sets menu access from CurrentUser.AccessLevel using three thresholds: above 1, above 2
        /// and above 3. Configuration is always enabled, but its handler picks the full or the user
        /// form by level. Users at level 1 or below get view-only method links, which the link
        /// handlers read through AppInfo.ViewMethodOnly. It also clears the logged-out state and
        /// re-enables the form, so it runs after every successful login.
        /// </summary>
        private void SetAccessLevel()
        {
            bool tcLevel = CurrentUser.AccessLevel > 1;
            bool sLevel = CurrentUser.AccessLevel > 2;
            bool aLevel = CurrentUser.AccessLevel > 3;

            selectDatabaseToolStripMenuItem.Enabled = tcLevel;
            userMaintenanceToolStripMenuItem.Enabled = tcLevel;
            configurationToolStripMenuItem.Enabled = true;
            archivePurgeDatabaseToolStripMenuItem.Enabled = tcLevel;
            methodEditorToolStripMenuItem.Enabled = aLevel;
            methodEditorToolStripMenuItem.Visible = aLevel;
            talveVioConfigToolStripMenuItem.Visible = sLevel;

            string tmps;
            string menuText = "Edit method...";
            if (tcLevel)
            {
                AppInfo.ViewMethodOnly = false;
                if ((tmps = clsLanguage.GetText("Edit method")) != string.Empty) menuText = tmps;
            }
            else
            {
                AppInfo.ViewMethodOnly = true;
                menuText = "View method...";
                if ((tmps = clsLanguage.GetText("View method")) != string.Empty) menuText = tmps;
            }

            linkEditSep1.Text = menuText;
            linkCondMethod.Text = menuText;
            linkEditSep2.Text = menuText;

            loggedOut = false;
            Enabled = true;
        }

        /// <summary>
        /// Converts a 1-based row (1..8) and sample tray into a stage position. Positions are laid
        /// out as 8 consecutive enum values per tray; the sample trays follow Buffer, Waste, Marker
        /// and Storage, so tray 1, row 3 gives Tray5A + 2 ("Samp. tray 1, C"). Any other row
        /// returns Last, which callers treat as no valid position.
        /// </summary>
        private FS10K_StagePositions GetSampleStagePos(short row, short tray)
        {
            FS10K_StagePositions stagePos = FS10K_StagePositions.Last;
            switch (row)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    stagePos = (FS10K_StagePositions)((int)FS10K_StagePositions.Tray5A + (tray - 1) * 8 + (row - 1));
                    break;
                default:
                    break;
            }
            return stagePos;
        }

        /// <summary>
        /// Redraws any open trend window from the full arrays, passing the current index as the
        /// newest point, then talvevios the ring index. timerUpdate_Tick writes the new sample into
        /// the current slot before calling this, so each tick writes, plots and then moves on.
        /// </summary>
        private void updateTrendParams()
        {
            if (AppInfo.HvConnected)
            {
                if (_frmVoltageTrend != null && !_frmVoltageTrend.IsDisposed)
                {
                    _frmVoltageTrend.Plot(_VoltageYValues, _TrendCurIdx);
                }
                if (_frmCurrentTrend != null && !_frmCurrentTrend.IsDisposed)
                {
                    _frmCurrentTrend.Plot(_CurrentYValues, _TrendCurIdx);
                }
            }
            if (AppInfo.PressureConnected)
            {
                if (_frmPressureTrend != null && !_frmPressureTrend.IsDisposed)
                {
                    _frmPressureTrend.Plot(_PressureYValues, _TrendCurIdx);
                }
            }

            _TrendCurIdx += 1;
            if (_TrendCurIdx >= _TrendMax) _TrendCurIdx = 0;
        }

        /// <summary>
        /// Shows the run-selected-group controls only for arrays under 96 capillaries; a
        /// 96-capillary array covers the whole tray in one run, so only Run Tray applies.
        /// </summary>
        private void SetDispCapArray()
        {
            bool b = C_Config.numberOfCaps < 96;
            labSelectRow.Visible = b;
            linkRunRow.Visible = b;
            linkEditSep1.Visible = b;
        }

        /// <summary>
        /// Recomputes the queued-volume totals by summing GetMethodVolumes over every control in
        /// the queue panel. It assumes every child is a ctrlMethod and starts from zero, so it can
        /// be called any number of times.
        /// </summary>
        private void calcQSolutions()
        {
            int g1, g2, cd, ws;
            qGel1Vol = 0;
            qGel2Vol = 0;
            qCondVol = 0;
            qWasteVol = 0;
            for (int i = 0; i < flowLayoutPanel1.Controls.Count; i++)
            {
                ctrlMethod cm = (ctrlMethod)flowLayoutPanel1.Controls[i];
                GetMethodVolumes(cm.Method, out g1, out g2, out cd, out ws);
                qGel1Vol += g1;
                qGel2Vol += g2;
                qCondVol += cd;
                qWasteVol += ws;
            }
        }

        /// <summary>
        /// Returns true when mthdCount copies of mthd, plus everything already queued, leave each
        /// needed bottle above its minimum and keep waste at or below its maximum. Example: gel1Vol
        /// 20000, minimum 5000, 6000 per run, count 2 and 5000 queued gives 20000 − 17000 = 3000,
        /// which is short. When short, it explains and opens FormSolutionVol, then re-checks
        /// against the updated C_Config values until the check passes or the user cancels, which
        /// returns false. With NoUserPrompt set it returns false at once. A null method needs
        /// nothing and returns true.
        /// </summary>
        private bool CheckSolutions(clsMethod mthd, int mthdCount)
        {
            bool rv = false;
            bool done = false;
            int g1, g2, cd, ws;
            String message = "";
            String mDrop, sDrop;

            FormSolutionVol frmSolutions = new FormSolutionVol();

            // Queue totals are computed once; the queue does not change while the dialogs are
            // open, only the bottle volumes.
            calcQSolutions();

            while (!done)
            {
                // The message shows only the last failing check, in the order gel1, gel2,
                // conditioning, waste, so a full waste bottle hides low solution in the message
                // box.
                mDrop = clsLanguage.GetText("Insufficient Solution");
                bool needsAttn = false;
                GetMethodVolumes(mthd, out g1, out g2, out cd, out ws);
                if (g1 != 0)
                {
                    if ((C_Config.gel1Vol - (g1 * mthdCount + qGel1Vol)) < C_Config.minGel1Vol)
                    {
                        needsAttn = true;
                        message = "Insufficient solution, Gel1";
                        sDrop = clsLanguage.GetText("Gel1");
                        if (mDrop != String.Empty && sDrop != String.Empty)
                        {
                            message = mDrop + ", " + sDrop;
                        }
                    }
                }
                if (g2 != 0)
                {
                    if ((C_Config.gel2Vol - (g2 * mthdCount + qGel2Vol)) < C_Config.minGel2Vol)
                    {
                        needsAttn = true;
                        message = "Insufficient solution, Gel2";
                        sDrop = clsLanguage.GetText("Gel2");
                        if (mDrop != String.Empty && sDrop != String.Empty)
                        {
                            message = mDrop + ", " + sDrop;
                        }
                    }
                }
                if (cd != 0)
                {
                    if ((C_Config.condVol - (cd * mthdCount + qCondVol)) < C_Config.minCondVol)
                    {
                        needsAttn = true;
                        message = "Insufficient solution, Conditioning";
                        sDrop = clsLanguage.GetText("Conditioning");
                        if (mDrop != String.Empty && sDrop != String.Empty)
                        {
                            message = mDrop + ", " + sDrop;
                        }
                    }
                }
                if (ws != 0)
                {
                    if ((C_Config.wasteVol + (ws * mthdCount + qWasteVol)) > C_Config.maxWasteVol)
                    {
                        needsAttn = true;
                        message = "Waste container needs to be emptied.";
                        sDrop = clsLanguage.GetText("Waste Full");
                        if (sDrop != String.Empty)
                        {
                            message = sDrop;
                        }
                    }
                }

                if (needsAttn)
                {
                    if (NoUserPrompt)
                    {
                        done = true;
                    }
                    else
                    {
                        MessageBox.Show(message, "Fragment Analyzer",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (frmSolutions.ShowDialog() == DialogResult.Cancel)
                            done = true;
                    }
                }
                else
                {
                    rv = true;
                    done = true;
                }
            }
            frmSolutions.Dispose();
            return rv;
        }

        /// <summary>
        /// Estimates what one run of mthd draws from each bottle and sends to waste by walking its
        /// tasks. Fill sizes depend on the array: up to 12 capillaries use _RsvVol12, 2100 and
        /// 1000; 13–24 switch only the reservoir to _RsvVol24; over 24 use _RsvVol48 (or _RsvVolume
        /// at exactly 96) with 6000 and 2000. Solution code 3 counts as gel1, 4 as gel2 and 2 as
        /// conditioning; other codes add only waste. A null method or task list returns all zeros.
        /// </summary>
        private void GetMethodVolumes(clsMethod mthd, out int gel1, out int gel2, out int cond, out int waste)
        {
            gel1 = 0;
            gel2 = 0;
            cond = 0;
            waste = 0;

            int deflood = C_Config._RsvVol12;
            int capfill = 2100;
            int cycle = 1000;

            if (C_Config.numberOfCaps == 96)
            {
                deflood = C_Config._RsvVolume;
                capfill = 6000;
                cycle = 2000;
            }
            else if (C_Config.numberOfCaps > 24)
            {
                deflood = C_Config._RsvVol48;
                capfill = 6000;
                cycle = 2000;
            }
            else if (C_Config.numberOfCaps > 12)
            {
                deflood = C_Config._RsvVol24;
            }

            int srngRise = C_Config.srngVolume;

            if (mthd != null && mthd.Tasks != null)
            {

                for (int i = 0; i < mthd.Tasks.Count; i++)
                {
                    int v = 0;
                    int s = 0;
                    ctrlTaskBase task = mthd.Tasks[i];
                    // Exact type checks, so only ctrlTaskPrime and ctrlTaskSyringePump tasks
                    // count; all other task types add nothing.
                    if (task.GetType() == typeof(ctrlTaskPrime))
                    {
                        s = ((ctrlTaskPrime)task).Solution;
                        // A prime pushes one syringe stroke per cycle, all of it to waste, and the
                        // same amount is charged to the chosen solution.
                        v = ((ctrlTaskPrime)task).Cycles * srngRise;
                        waste += v;
                    }
                    else if (task.GetType() == typeof(ctrlTaskSyringePump))
                    {
                        s = ((ctrlTaskSyringePump)task).Solution;
                        // With SkipEmpty the reservoir is not emptied first, so only the capillary
                        // fill is charged. Otherwise the reservoir volume is charged as well and
                        // sent to waste. Example, 96 capillaries, no skip, dumpToWaste on:
                        // solution = _RsvVolume + 6000 + 2000, waste = _RsvVolume + 2000.
                        if (((ctrlTaskSyringePump)task).SkipEmpty)
                        {
                            v = capfill;
                        }
                        else
                        {
                            v = deflood + capfill;
                            waste += deflood;
                        }
                        if (C_Config.dumpToWaste)
                        {
                            v += cycle;
                            waste += cycle;
                        }
                        if (((ctrlTaskSyringePump)task).FillCapTime > 4)
                        {
                            v += capfill * (((ctrlTaskSyringePump)task).FillCapTime / 4 - 1);
                        }
                    }
                    if (v > 0)
                    {
                        if (s == 3)
                        {
                            gel1 += v;
                        }
                        else if (s == 4)
                        {
                            gel2 += v;
                        }
                        else if (s == 2)
                        {
                            cond += v;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the four bottle gauges from C_Config. Sizes and volumes are divided by 1000 with
        /// integer division, so a volume of 1999 shows as 1 mL.
        /// </summary>
        private void ShowLevels()
        {
            TankLevel(tankCond, labCond, 0, C_Config.condSz / 1000, C_Config.condVol / 1000);
            TankLevel(tankGel1, labGel1, 0, C_Config.gel1Sz / 1000, C_Config.gel1Vol / 1000);
            TankLevel(tankGel2, labGel2, 0, C_Config.gel2Sz / 1000, C_Config.gel2Vol / 1000);
            TankLevel(tankWaste, labWaste1, 0, C_Config.wasteSz / 1000, C_Config.wasteVol / 1000);
        }

        /// <summary>
        /// Sets the gauge range to emptyCnt..fullCnt and shows the value clamped to that range. The
        /// label keeps the unclamped figure, so an overfilled or negative reading still shows its
        /// true number.
        /// </summary>
        private void TankLevel(NationalInstruments.UI.WindowsForms.Tank tank, Label lab, int emptyCnt, int fullCnt, int volume)
        {
            int v = volume;
            lab.Text = v.ToString() + " mL";
            tank.Range = new NationalInstruments.UI.Range(emptyCnt, fullCnt);
            if (v < tank.Range.Minimum) v = (int)tank.Range.Minimum;
            if (v > tank.Range.Maximum) v = (int)tank.Range.Maximum;
            tank.Value = v;
        }

        /// <summary>
        /// For 24- and 48-capillary arrays, marks every row of the group containing the clicked
        /// row, then selects that row in the selector. Example, 48 capillaries (4 rows per group),
        /// row 6: start index (6 − 1) / 4 × 4 = 4, so zero-based rows 4..7, E through H, are
        /// marked.
        /// </summary>
        private void HighliteRows(int row)
        {
            int s = GetStartRowIdx(row);
            int n = GetRowsPerGroup();
            for (int i = 0; i < 8; i++)
            {
                ctrlSelectSample1.SelectedRows[i] = false;
            }
            for (int i = 0; i < n; i++)
            {
                int r = s + i;
                if ((r) >= 0)
                {
                    ctrlSelectSample1.SelectedRows[r] = true;
                }
            }
            ctrlSelectSample1.SelectRow((short)row);
        }

        /// <summary>
        /// Zero-based index of the first row in the group holding the 1-based row; e.g. 24
        /// capillaries (2 rows per group), row 4 gives (3 / 2) × 2 = 2, which is row C.
        /// </summary>
        private int GetStartRowIdx(int row)
        {
            int n = GetRowsPerGroup();
            int g = (row - 1) / n;
            return n * g;
        }

        /// <summary>
        /// Plate rows covered by one run: 1 for 12 capillaries, 2 for 24, 4 for 48, and 8 for
        /// anything else, including 96.
        /// </summary>
        private int GetRowsPerGroup()
        {
            int n = 8;
            if (AppInfo.CapCount == 12) n = 1;
            else if (AppInfo.CapCount == 24) n = 2;
            else if (AppInfo.CapCount == 48) n = 4;
            return n;
        }

        private void PasteClipboard()
        {
            try
            {
                string s = Clipboard.GetText();
                string[] lines = s.Split('\n');
                int errNotPasted = 0;
                int iFail = dataGridSamples.CurrentCell.RowIndex;
                int iCol = dataGridSamples.CurrentCell.ColumnIndex;

                foreach (string l in lines)
                {
                    if (iFail >= dataGridSamples.RowCount || l.Length <= 0)
                        break;

                    string[] sCells = l.Split('\t');
                    for (int i = 0; i < sCells.GetLength(0); ++i)
                    {
                        if (iCol + i >= dataGridSamples.ColumnCount)
                            break;

                        DataGridViewCell dgvCell = dataGridSamples[iCol + i, iFail];
                        if (dgvCell.ReadOnly)
                            continue;

                        if (dgvCell.Value.ToString() != sCells[i])
                        {
                            dgvCell.Value = Convert.ChangeType(sCells[i], dgvCell.ValueType);
                            dgvCell.Style.BackColor = Color.Tomato;
                            continue;
                        }

                        errNotPasted++;

                    }
                    iFail++;

                    if (errNotPasted > 0)
                        MessageBox.Show(string.Format("{0} updates failed due to read only column setting", errNotPasted));
                }

            }
            catch (FormatException)
            {
                MessageBox.Show("The data you pasted is in the wrong format for the cell");
            }
        }

        /// <summary>
        /// This method initializes the user manual menu at program startup
        /// </summary>
        public void initializeManualItems()
        {
            // Cleared first so a rebuild after the manual path changes does not duplicate entries.
            usersManualToolStripMenuItem.DropDownItems.Clear();

            // Let's read the UserManual directory and make pop-out menus to reflect the 
            //   directory contents
            if (Directory.Exists(C_Config.UserManualPath))
            {
                string[] files = Directory.GetFiles(C_Config.UserManualPath, "*");
                int menuCount = 0;
                foreach (string file in files)
                {
                    // insertIndex is always the current end of the list, while menuCount is the
                    // slot after the last non-appendix item. For example the files "Appendix A",
                    // "Ch1", "Ch2" give the menu Ch1, Ch2, Appendix A, each group kept in
                    // directory order.
                    int insertIndex = usersManualToolStripMenuItem.DropDownItems.Count;
                    string name = Path.GetFileName(file);

                    ToolStripItem item = new ToolStripMenuItem();
                    item.Text = name;
                    item.Name = name;
                    // Every entry shares one handler, which rebuilds the file path from the item's
                    // Text.
                    item.Click += new EventHandler(userManualMenuItem_Click);

                    // This is to sort the appendices to the end of the list.
                    if (item.Text.StartsWith("Appendix"))
                    {
                        usersManualToolStripMenuItem.DropDownItems.Insert(insertIndex, item);
                    }
                    else
                    {
                        usersManualToolStripMenuItem.DropDownItems.Insert(menuCount, item);
                        menuCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Called every timerUpdate tick. A tray name from the automation host is always accepted
        /// and triggers the sample-file lookup for that name. Run-type commands are considered only
        /// when the queue is stopped and no method is running, in priority order: drawer out, start
        /// method, store. Each sets AutoRun on the run control before acting.
        /// </summary>
        private void AutomationCheck()
        {
            if (AppInfo.AutomationInterface != null)
            {
                clsMethod mthd = null;
                string name;
                if (AppInfo.AutomationInterface.GotTray(out name))
                {
                    if (name.Length > 0)
                    {
                        ctrlSelectSample1.TrayName = name;
                        ctrlSelectSample1_TrayNameExited(this, null);
                    }
                }
                else if (!runQueue && ctrlRunMethod1.Status != TRunStatus.Running)
                {
                    // Values 1 to 5 select a specific drawer-out position in OutDrawer; anything
                    // else is treated as no drawer-out request.
                    int wastetray = AppInfo.AutomationInterface.CheckOutReceived();

                    if (wastetray > 0 && wastetray < 6)
                    {
                        ctrlRunMethod1.AutoRun = true;
                        OutDrawer(wastetray);
                    }
                    else if (AppInfo.AutomationInterface.StartCommand(out mthd))
                    {
                        ctrlRunMethod1.AutoRun = true;
                        AddRunToQueue(mthd);
                    }
                    else if (AppInfo.AutomationInterface.CheckStoreReceived())
                    {
                        ctrlRunMethod1.AutoRun = true;
                        btnStow_Click(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Queues and starts one remote-requested separation. NoUserPrompt keeps CheckSolutions
        /// from blocking on dialogs; on low solution the run is refused, logged and reported with
        /// the "!5, Low solution" response, and the run status is returned to Ready if nothing is
        /// running. Otherwise the ladder settings are applied, tray 1 row A is used, the method
        /// goes on the queue and btnRun_Click starts the queue. That still prompts for an array
        /// serial number if C_Config.CapSN is empty.
        /// </summary>
        private void AddRunToQueue(clsMethod mthd)
        {
            NoUserPrompt = true;
            if (!CheckSolutions(mthd, 1))
            {
                clsLog.ErrorLog("Auto Run", "Run aborted, low solution.");
                AppInfo.AutomationInterface.SendResponse("!5, Low solution");
                if (ctrlRunMethod1.Status != TRunStatus.Running)
                {
                    ctrlRunMethod1.Status = TRunStatus.Ready;
                }
            }
            else
            {
                mthd.RunNotes = "Automated run";

                string ladder;
                // A calibration run creates the ladder file, optionally at a supplied path, while
                // a supplied ladder makes the run use an existing one; the two are exclusive, and
                // the choice is recorded in the run notes.
                if (AppInfo.AutomationInterface.GotCalRun)
                {
                    ladder = AppInfo.AutomationInterface.LadderFile;
                    mthd.CreateCalFile = true;
                    if (ladder.Length > 0)
                    {
                        mthd.PathCalFile = ladder;
                    }
                    mthd.RunNotes += "-Creating Ladder '" + ladder + "'";
                }
                else if (AppInfo.AutomationInterface.GotLadder(out ladder))
                {
                    if (ladder.Length > 0)
                    {
                        mthd.UseCalFile = true;
                        mthd.PathCalFile = ladder;
                        mthd.RunNotes += "-Using Ladder '" + ladder + "'";
                    }
                }
                // Automated runs always use the first tray's name and sample data, starting at row
                // A.
                mthd.TrayName = TrayNames[0];
                mthd.RunPath = AppInfo.DataPath;
                mthd.RunFolder = "";
                mthd.CapLen = C_Config.capLength.ToString();

                FS10K_StagePositions stagePos = GetSampleStagePos(1, 1);
                mthd.SetSelectedRow(stagePos);

                GetSampleInfo(ref mthd, 1, 'A');

                ctrlMethod cm = new ctrlMethod(mthd);
                cm.SetMethodColor(ctrlSelectSample1.currentSelColor);
                cm.Width = toolStrip3.Size.Width - 24;
                cm.MinimizeMe();
                flowLayoutPanel1.Controls.Add(cm);
                btnRun_Click(this, null);
            }
        }

        /// <summary>
        /// Collects CapCount sample records for a run, 12 per plate row, starting at startRow.
        /// Example, 24 capillaries from 'C': records 0–11 are row C columns 1–12 and records 12–23
        /// are row D. The row letter is set when each new group of 12 starts, so its initial 'A' is
        /// always replaced at i = 0.
        /// </summary>
        private void GetSampleInfo(ref clsMethod mthd, int tray, char startRow)
        {
            SampRec[] sr = new SampRec[AppInfo.CapCount];
            char r = 'A';
            for (int i = 0; i < AppInfo.CapCount; i++)
            {
                int n = (i % 12) + 1;
                if (n == 1)
                {
                    r = (char)(i / 12 + startRow);
                }
                sr[i] = sampInfo.GetSample(tray - 1, n, r);
            }
            mthd.SetSampInfo(sr);
        }

        private void DisplayMaintenanceReminder()
        {
            string displayString = "";
            StringBuilder sb = new StringBuilder();
            FormShowRTF frr = new FormShowRTF();
            if (File.Exists(AppInfo.MaintReminderPath))
            {
                frr.ShowFile(AppInfo.MaintReminderPath, "Monthly Maintenance Reminder!");
            }
            else
            {
                sb.Append("1. Replace the Buffer and Waste Plates with new ones.\n");
                sb.Append("2. Replace the Capillary Storage Solution and plate.*\n");
                sb.Append("\t*More frequent replacement (i.e. every 1-2 weeks) may be required\n");
                sb.Append("\t in low humidity or warmer laboratory environments.\n");
                sb.Append("3. Replace the Gel and Conditioning Solution Bottles with new ones.\n");
                sb.Append("4. Inspect the Capillary Array Vent Valve for dried Gel, clean if necessary.\n");
                sb.Append("5. Perform a NaOH flush as outlined in Method C of Appendix G to ensure best separation.\n");
                displayString = sb.ToString();
                frr.ShowMessage(displayString, "Monthly Maintenance Reminder!");
            }
            frr.Dispose();
        }

        #region Form Event Handlers
        /// <summary>
        /// Runs once at startup. SetAccessLevel also enables the form, and the idle and update
        /// timers start only here, while timerChecks already runs from InitializeComponent. The
        /// selector is set to tray 1, well 1, and the two selection handlers are called directly,
        /// TraySelected first, so curTray is valid before SampleSelected fills the grid. Resize and
        /// ShowLevels then size the queue and gauges before the first timer tick.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            try { clsScreenSaver.Disable(); } catch (Exception) { }
            SetAccessLevel();
            timerIdle.Enabled = true;
            timerUpdate.Enabled = true;
            SetDispCapArray();

            ctrlSelectSample1.SetTrayCount(AppInfo.NumSampTrays);
            ctrlSelectSample1.Select(1, 1);
            ctrlSelectSample1.btnTrayVial.Visible = false;
            ctrlSelectSample1_TraySelected(sender, e);
            ctrlSelectSample1_SampleSelected(sender, e);
            if (C_Config.EnableShowDemo)
                btnShowDemo.Visible = true;
            else
                btnShowDemo.Visible = false;

            FormMain_Resize(sender, e);
            ShowLevels();
        }

        /// <summary>
        /// Asks before closing only when a method is running and the user is not logged out. On
        /// Yes, the queue is cleared first so checkRunQueue cannot start another method. The
        /// running one is then aborted, and this waits up to 500 × 100 ms, about 50 s, while
        /// pumping messages. Closing the progress window cancels the exit. If the method is still
        /// running after the wait, its thread is stopped directly.
        /// </summary>
        private void FormMainFormClosing(object sender, FormClosingEventArgs e)
        {
            String message, title;
            title = "Confirm exit";
            message = "Methods are running, are you sure you want to exit?";
            String tmps;
            if (AppInfo.UseLanguageText)
            {
                if ((tmps = clsLanguage.GetText("Confirm exit")) != string.Empty) title = tmps;
                if ((tmps = clsLanguage.GetText("Confirm exit msg")) != string.Empty) message = tmps;
            }
            if (ctrlRunMethod1.Status == TRunStatus.Running && !loggedOut)
            {
                if (MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                BtnClearQueueClick(this, null);
                ctrlRunMethod1.AbortMethod("by user");
                int n = 500;
                // Stop the Abort so the hardware will turn off and wait here to close
                FormWaitProgress frm = new FormWaitProgress();
                if ((tmps = clsLanguage.GetText("Closing")) != string.Empty) frm.SetTitle(tmps);
                else frm.SetTitle("Closing");
                if ((tmps = clsLanguage.GetText("ClosingMsg")) != string.Empty) frm.SetMessage(tmps);
                else frm.SetMessage("Please wait while shutting down the running method.");
                frm.progressBar1.Maximum = n;
                frm.progressBar1.Value = 0;
                frm.Show(this);
                while (ctrlRunMethod1.Status == TRunStatus.Running && n-- > 0)
                {
                    frm.progressBar1.Value += 1;
                    Thread.Sleep(100);
                    // DoEvents keeps the UI and the run control responsive so the abort can finish
                    // while this loop waits on the UI thread.
                    Application.DoEvents();
                    if (frm.IsDisposed || !frm.Visible)
                    {
                        e.Cancel = true;
                        n = 0;
                    }
                }
                if (!frm.IsDisposed) frm.Dispose();
                if (!e.Cancel && ctrlRunMethod1.Status == TRunStatus.Running)
                {
                    // This stops the thread the hard way
                    ctrlRunMethod1.AbortThread();
                    try { clsScreenSaver.Enable(); } catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Releases the pressure transducer and automation link, pauses 100 ms, then saves bottle
        /// volumes and parameters before AppInfo.Cleanup. The saves use C_Config and ConfigTable
        /// and come before AppInfo.Cleanup.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppInfo.PressTrans.Cleanup();
            if (AppInfo.AutomationInterface != null)
            {
                AppInfo.AutomationInterface.Cleanup();
            }
            Thread.Sleep(100);
            C_Config.WriteVolumes();
            ConfigTable.WriteParams();
            AppInfo.Cleanup();
        }

        /// <summary>
        /// Fits every queued control to the queue toolbar width minus 24 px and sizes the bottle
        /// gauge box to the panel. Below 265 px of panel height the gauges are hidden; otherwise
        /// their height is panel height − 148, capped at 240. For example 300 gives 152 and 450
        /// gives 240. Handlers that add queue items call this so new controls get the same width.
        /// </summary>
        private void FormMain_Resize(object sender, EventArgs e)
        {
            int i;
            for (i = 0; i < flowLayoutPanel1.Controls.Count; i++)
            {
                Control c = flowLayoutPanel1.Controls[i];
                c.Width = toolStrip3.Size.Width - 24;
            }
            if (panel5.Height < 265)
            {
                GBoxLevels.Visible = false;
            }
            else
            {
                GBoxLevels.Visible = true;
                i = panel5.Height - 148;
                if (i > 240) i = 240;
                GBoxLevels.Height = i;
            }
        }

        /// <summary>
        /// Opens the last used separation method, or the default file if none is recorded, either
        /// in the modal editor or, for view-only users, in a non-modal viewer.
        /// </summary>
        private void linkEditSep1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string fmeth;
            if (C_Config.lastSepMethod != null)
            {
                fmeth = C_Config.lastSepMethod;
            }
            else
            {
                fmeth = defSepMethodFile;
            }
            if (!AppInfo.ViewMethodOnly)
            {
                frmSepEdit = new FormEditSep(fmeth);
                frmSepEdit.ShowDialog();
                frmSepEdit.Dispose();
            }
            else
            {
                FormViewMethod frm = new FormViewMethod(fmeth);
                frm.Show();
            }
        }

        /// <summary>
        /// The second edit link opens the same method as the first.
        /// </summary>
        private void linkEditSep2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkEditSep1_LinkClicked(sender, e);
        }

        /// <summary>
        /// In edit mode, a method confirmed with OK replaces the in-memory default conditioning
        /// method. View-only users see defCondMethod as it stands, which can be null if it never
        /// loaded.
        /// </summary>
        private void linkCondMethod_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!AppInfo.ViewMethodOnly)
            {
                FormEditCond frm = new FormEditCond(defCondMethodFile);
                if (frm.ShowDialog() == DialogResult.OK)
                    if (frm.CondMethod != null)
                        defCondMethod = new clsMethodCond(frm.CondMethod);
                frm.Dispose();
            }
            else
            {
                FormViewMethod frm = new FormViewMethod(defCondMethod);
                frm.Show();
            }
        }

        /// <summary>
        /// Queues a conditioning method chosen in FormCondSelect after checking solutions for one
        /// run; cancelling the chooser or failing the check queues nothing.
        /// </summary>
        private void linkRunCond_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            NoUserPrompt = false;
            clsMethodCond mthdTmp = FormCondSelect.GetMethod();
            if (mthdTmp != null)
            {
                if (!CheckSolutions(mthdTmp, 1)) return;
                ctrlMethod c = new ctrlMethod(mthdTmp);
                this.flowLayoutPanel1.Controls.Add(c);
                FormMain_Resize(sender, null);          // Will resize the control to fit
                c.MinimizeMe();
            }
        }

        /// <summary>
        /// Queues a task-less utility method named PauseName. When it reaches the front,
        /// checkRunQueue pauses the queue instead of running it.
        /// </summary>
        private void insertPauseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clsMethod mthd = new clsMethod(methodTypes.UTILITY);
            mthd.Name = PauseName;
            ctrlMethod c = new ctrlMethod(mthd);
            this.flowLayoutPanel1.Controls.Add(c);
            FormMain_Resize(sender, null);          // Will resize the control to fit
            c.MinimizeMe();
        }

        /// <summary>
        /// Queues a one-task utility method that primes the solution picked in FormGetSolution; a
        /// negative result means the picker was cancelled. This path does not call CheckSolutions.
        /// </summary>
        private void insertPrimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ctrlTaskPrime task = null;
            int solution = FormGetSolution.GetSolution();
            if (solution >= 0)
            {
                task = new ctrlTaskPrime();
                task.SetParams(C_Config.fillResRate, C_Config.fillResRate, 1, solution);
            }
            if (task != null)
            {
                clsMethod mthd = new clsMethod(methodTypes.UTILITY);
                mthd.Name = "Prime with " + task.SelectedSolutionName;
                mthd.Tasks.Add(task);
                ctrlMethod c = new ctrlMethod(mthd);
                this.flowLayoutPanel1.Controls.Add(c);
                FormMain_Resize(sender, null);          // Will resize the control to fit
                c.MinimizeMe();
            }
        }

        /// <summary>
        /// Queues one separation run for the group of rows containing the selected row. Example, 24
        /// capillaries with row D selected: r = 4, the group starts at zero-based index 2, so align
        /// = 3 and the run starts at row C. The stage position comes from the selector's tray, the
        /// sample data from curTray, and TraySelected keeps the two equal. The tray name from the
        /// setup dialog is stored even if no method was returned.
        /// </summary>
        private void linkRunRow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            NoUserPrompt = false;
            SampRec[] sr = new SampRec[AppInfo.CapCount];
            clsMethodSep mthdTmp = null;
            int r = (int)selRow - 65 + 1;
            short align = (short)(GetStartRowIdx(r) + 1);
            FS10K_StagePositions stagePos = GetSampleStagePos(align, ctrlSelectSample1.SelTray);
            Thread.Sleep(1);
            if (stagePos != FS10K_StagePositions.Last)
            {
                if (curTray > 0 && curTray <= AppInfo.NumSampTrays)
                {
                    Thread.Sleep(1);
                    string s = ctrlSelectSample1.TrayName;
                    // Returns null if the user cancels. CheckSolutions then sees no volumes and
                    // passes, and the null check further down skips queuing.
                    mthdTmp = FormSepSetup.GetMethod(ref s, false);
                    if (!CheckSolutions(mthdTmp, 1)) return;
                    Thread.Sleep(1);
                    TrayNames[curTray - 1] = s;
                    ctrlSelectSample1.TrayName = s;
                    Thread.Sleep(1);
                    
                    if (mthdTmp != null)
                    {
                        // Each queued run gets its own copy of the setup result, so later edits to
                        // the template do not change runs already on the queue.
                        defSepMethod = new clsMethodSep(mthdTmp);
                        defSepMethod.SetSelectedRow(stagePos);
                        char startRow = (char)((int)(align - 1) + 65);
                        char curRow = startRow;
                        // Reads CapCount records, 12 per row, from the group's first row onward;
                        // e.g. 48 capillaries starting at 'E' reads rows E through H.
                        for (int i = 0; i < AppInfo.CapCount; i++)
                        {
                            int n = (i % 12) + 1;
                            if (n == 1)
                            {
                                curRow = (char)(i / 12 + startRow);
                            }
                            sr[i] = sampInfo.GetSample(curTray - 1, n, curRow);
                            Thread.Sleep(1);
                        }
                        defSepMethod.SetSampInfo(sr);
                        Thread.Sleep(1);
                        ctrlMethod cm = new ctrlMethod(defSepMethod);
                        cm.SetMethodColor(ctrlSelectSample1.currentSelColor);
                        Thread.Sleep(1);
                        cm.MinimizeMe();
                        flowLayoutPanel1.Controls.Add(cm);
                        Thread.Sleep(1);
                        FormMain_Resize(sender, null);          // Will resize the control to fit

                        // With ResetTray on, the sample names of every row in the just-queued
                        // group are cleared. selRow is stepped through the group so
                        // linkResetSampData_LinkClicked resets each row, then restored to the
                        // user's selection.
                        if (C_Config.ResetTray)
                        {
                            char tstRow = selRow;
                            selRow = startRow;
                            int ngroups = (AppInfo.CapCount / 12);
                            for (int i = 0; i < ngroups; i++)
                            {
                                linkResetSampData_LinkClicked(this, null);
                                selRow += (char)1;
                            }
                            selRow = tstRow;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues a whole tray as one run per row group: 8 runs for 12 capillaries, 4 for 24, 2 for
        /// 48 and 1 otherwise. Solutions are checked for all runs together before any is queued.
        /// The cursor is reset in finally, so returning early after a failed check restores it too.
        /// </summary>
        private void LinkRunTrayLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            NoUserPrompt = false;
            Cursor.Current = Cursors.WaitCursor;
            FS10K_StagePositions stagePos = FS10K_StagePositions.Last;
            int numRuns;
            clsMethodSep mthdTmp = null;
            int n = GetRowsPerGroup();
            try
            {
                if (C_Config.numberOfCaps == 12)
                {
                    numRuns = 8;
                }
                else if (C_Config.numberOfCaps == 24)
                {
                    numRuns = 4;
                }
                else if (C_Config.numberOfCaps == 48)
                {
                    numRuns = 2;
                }
                else
                {
                    numRuns = 1;
                }
                string s = ctrlSelectSample1.TrayName;
                mthdTmp = FormSepSetup.GetMethod(ref s, C_Config.numberOfCaps < 96);
                if (!CheckSolutions(mthdTmp, numRuns)) return;
                TrayNames[curTray - 1] = s;
                ctrlSelectSample1.TrayName = s;
                if (mthdTmp != null && curTray > 0 && curTray <= AppInfo.NumSampTrays)
                {
                    short align = 1;
                    // align steps by the group size, so 24 capillaries give start rows 1, 3, 5, 7
                    // (A, C, E, G). MergeIndex is set on the shared template before each copy is
                    // made, so every copy keeps its own group index.
                    for (short i = 0; i < numRuns; i++)
                    {
                        char startRow = (char)(65 + (align - 1));
                        mthdTmp.MergeIndex = align;
                        stagePos = GetSampleStagePos(align, ctrlSelectSample1.SelTray);
                        if (stagePos != FS10K_StagePositions.Last)
                        {
                            defSepMethod = null;
                            defSepMethod = new clsMethodSep(mthdTmp);
                            defSepMethod.SetSelectedRow(stagePos);
                            GetSampleInfo(ref defSepMethod, curTray, startRow);
                            ctrlMethod cm = new ctrlMethod(defSepMethod);
                            cm.SetMethodColor(ctrlSelectSample1.currentSelColor);
                            cm.Width = toolStrip3.Size.Width - 24;
                            cm.MinimizeMe();
                            flowLayoutPanel1.Controls.Add(cm);
                        }
                        align += (short)n;
                    }

                    FormMain_Resize(sender, null);          // Will resize the control to fit

                    // if in non automation, reset tray
                    if (C_Config.ResetTray)
                    {
                        linkResetTray_LinkClicked(this, null);
                        TrayNames[curTray - 1] = "Tray-" + curTray.ToString();
                        ctrlSelectSample1.TrayName = TrayNames[curTray - 1];
                    }
                }
                mthdTmp = null;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads sample names for the current tray. A .csv file fills the whole tray; any other
        /// extension fills only the selected row. Because &amp;&amp; binds tighter than ||, arrays
        /// over 12 capillaries skip the tray and row checks entirely. Read errors are shown with
        /// the localized message and leave the grid as it was.
        /// </summary>
        private void linkLoadData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string filter = "Sample names list(*.txt)|*.txt|Coma separated info(*.csv)|*.csv|" +
                "All files(*.*)|*.*";
            if (!Directory.Exists(AppInfo.SampleDataPath))
            {
                Directory.CreateDirectory(AppInfo.SampleDataPath);
            }
            openFileDialog1.Filter = filter;
            openFileDialog1.InitialDirectory = AppInfo.SampleDataPath;
            if (curTray > 0 && curTray <= AppInfo.NumSampTrays && AppInfo.CapCount == 12 && selRow >= 'A' || AppInfo.CapCount > 12)
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (Path.GetExtension(openFileDialog1.FileName).ToLower().Contains(".csv"))
                        {
                            sampInfo.ReadSampleFile(openFileDialog1.FileName, curTray - 1);
                        }
                        else
                        {
                            sampInfo.ReadSampNames(openFileDialog1.FileName, curTray - 1, selRow);
                        }
                        GetSampleRow(selRow);
                    }
                    catch (Exception ex)
                    {
                        string sample_names_file = "Error reading samples file.";
                        string tmps = clsLanguage.GetText("ErrorMsg2");
                        if (AppInfo.UseLanguageText && tmps != String.Empty)
                        {
                            sample_names_file = tmps;
                        }
                        MessageBox.Show(sample_names_file + "\n" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the selected row of the current tray. Unlike the load link, the format is chosen
        /// by ".csv" appearing anywhere in the file name rather than by the extension. The sample
        /// data directory is created if missing so the dialog has somewhere to start.
        /// </summary>
        private void linkSaveData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string filter = "Sample names list(*.txt)|*.txt|Coma separated info(*.csv)|*.csv|" +
                "All files(*.*)|*.*";
            if (!Directory.Exists(AppInfo.SampleDataPath))
            {
                Directory.CreateDirectory(AppInfo.SampleDataPath);
            }
            saveFileDialog1.Filter = filter;
            saveFileDialog1.InitialDirectory = AppInfo.SampleDataPath;
            if (curTray > 0 && curTray <= AppInfo.NumSampTrays && AppInfo.CapCount == 12 && selRow >= 'A' || AppInfo.CapCount > 12)
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (saveFileDialog1.FileName.ToLower().Contains(".csv"))
                        {
                            sampInfo.WriteSampleFile(saveFileDialog1.FileName, curTray - 1, selRow);
                        }
                        else
                        {
                            sampInfo.WriteSampleNames(saveFileDialog1.FileName, curTray - 1, selRow);
                        }
                    }
                    catch (Exception ex)
                    {
                        string sample_names_file = "Error writing samples file.";
                        string tmps = clsLanguage.GetText("ErrorMsg3");
                        if (AppInfo.UseLanguageText && tmps != String.Empty)
                        {
                            sample_names_file = tmps;
                        }
                        MessageBox.Show(sample_names_file + "\n" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same dialog and format rule as the row save, but writes every row of the current tray
        /// because no row is passed.
        /// </summary>
        private void linkLSaveTray_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string filter = "Sample names list(*.txt)|*.txt|Coma separated info(*.csv)|*.csv|" +
                "All files(*.*)|*.*";
            if (!Directory.Exists(AppInfo.SampleDataPath))
            {
                Directory.CreateDirectory(AppInfo.SampleDataPath);
            }
            saveFileDialog1.Filter = filter;
            saveFileDialog1.InitialDirectory = AppInfo.SampleDataPath;
            if (curTray > 0 && curTray <= AppInfo.NumSampTrays && AppInfo.CapCount == 12 && selRow >= 'A' || AppInfo.CapCount > 12)
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (saveFileDialog1.FileName.ToLower().Contains(".csv"))
                        {
                            sampInfo.WriteSampleFile(saveFileDialog1.FileName, curTray - 1);
                        }
                        else
                        {
                            sampInfo.WriteSampleNames(saveFileDialog1.FileName, curTray - 1);
                        }
                    }
                    catch (Exception ex)
                    {
                        string sample_names_file = "Error writing samples file.";
                        string tmps = clsLanguage.GetText("ErrorMsg3");
                        if (AppInfo.UseLanguageText && tmps != String.Empty)
                        {
                            sample_names_file = tmps;
                        }
                        MessageBox.Show(sample_names_file + "\n" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the sample names of the selected row and redisplays it; the row index is
        /// zero-based, so 'C' maps to 2.
        /// </summary>
        private void linkResetSampData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (curTray > 0 && curTray <= AppInfo.NumSampTrays)
                if (selRow >= 'A')
                {
                    sampInfo.ResetRow(curTray - 1, selRow - 65);
                    GetSampleRow(selRow);
                }
        }

        /// <summary>
        /// Clears all 8 rows of the current tray, then refreshes the grid if a row is selected.
        /// </summary>
        private void linkResetTray_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (curTray > 0 && curTray <= AppInfo.NumSampTrays)
            {
                for (int i = 0; i < 8; i++)
                {
                    sampInfo.ResetRow(curTray - 1, i);
                }
                if (selRow >= 'A') GetSampleRow(selRow);
            }
        }

        /// <summary>
        /// Writes an edited Sample ID back to sampInfo. It uses the tray and row captured when
        /// editing began, and grid row r is plate column r + 1. Only column 2 changes the record;
        /// the capillary and well columns are read-only, but their records are still written back
        /// unchanged. A cleared cell is stored as an empty string.
        /// </summary>
        private void _dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int c = e.ColumnIndex;
            int r = e.RowIndex;
            int p = r + 1;
            string s = string.Empty;
            if (editRow >= 'A' && editTray > 0 && editTray <= AppInfo.NumSampTrays)
            {
                SampRec samp = sampInfo.GetSample(editTray - 1, p, editRow);
                if (dataGridSamples.Rows[r].Cells[c].Value != null)
                {
                    s = dataGridSamples.Rows[r].Cells[c].Value.ToString();
                }
                switch (c)
                {
                    case 2:
                        samp.sampID = s;
                        break;
                    case 0:
                        break;
                    case 1:
                        break;
                }
                sampInfo.SetSample(editTray - 1, p, editRow, samp);
            }
        }

        /// <summary>
        /// A click in the grid selects that well: grid row r becomes column r + 1 in both this form
        /// and the selector, but only while a row is selected. The scroll bar is re-synced in
        /// either case.
        /// </summary>
        private void _dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (selRow >= 'A')
            {
                selCol = e.RowIndex + 1;
                ctrlSelectSample1.SelectCol((short)selCol);
            }
            SetScrollBar();
        }

        /// <summary>
        /// Lets the scroll bar walk through all 96 wells: the value is clamped to 1..96 and decoded
        /// as the inverse of SetScrollBar. Example: value 29 gives i = 28, row 28 / 12 = 2 ('C')
        /// and column 28 % 12 + 1 = 5. The grid is then reloaded for the new row.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            if (!ignoreScrollAction)
            {
                int i = e.NewValue;
                if (i < 1) i = 1;
                if (i > 96) i = 96;
                i -= 1;
                short tray = (short)(i / 12 + 1);
                selRow = (char)(i / 12 + 65);
                selCol = i % 12 + 1;
                ctrlSelectSample1.SelRow = tray;
                ctrlSelectSample1.SelectCol((short)selCol);
                GetSampleRow(selRow);
            }
        }
        /// <summary>
        /// Records the target row and tray at the start of an edit, so CellEndEdit still writes to
        /// the right place if the selection moves first.
        /// </summary>
        private void _dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            editRow = selRow;
            editTray = curTray;
            selCol = e.RowIndex + 1;
        }

        /// <summary>
        /// Ctrl+V outside a cell edit, or in a Sample ID edit with more than one line on the
        /// clipboard, pastes the clipboard from the current cell on; the edit ends unchanged first.
        /// Each row whose Sample ID it changed (marked Tomato) is then stored as an edit of that
        /// cell would be. A single line pastes into the edited cell.
        /// </summary>
        private void _dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V && dataGridSamples.CurrentCell != null &&
                (!dataGridSamples.IsCurrentCellInEditMode || Clipboard.GetText().Trim().Contains("\n")))
            {
                dataGridSamples.EndEdit();
                PasteClipboard();
                editRow = selRow;
                editTray = curTray;
                for (int r = 0; r < dataGridSamples.RowCount; r++)
                    if (dataGridSamples[2, r].Style.BackColor == Color.Tomato)
                        _dataGridView_CellEndEdit(sender, new DataGridViewCellEventArgs(2, r));
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The edit box of a Sample ID cell hands its keys to _dataGridView_KeyDown as well.
        /// </summary>
        private void _dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyDown -= _dataGridView_KeyDown;
            e.Control.KeyDown += _dataGridView_KeyDown;
        }

        /// <summary>
        /// After a tray name is typed, or one is set by automation, looks in the sample data folder
        /// for &lt;name&gt;.csv and then &lt;name&gt;.txt. The .csv is loaded into the whole
        /// current tray and the .txt into the selected row. With no selected row, well A1 is
        /// selected first so the .txt has a target.
        /// </summary>
        private void ctrlSelectSample1_TrayNameExited(object sender, EventArgs e)
        {
            if (selRow < 'A' || selRow > 'H')
            {
                ctrlSelectSample1.Select(1, 1);
                selRow = ctrlSelectSample1.SelRowAH;
            }
            if (ctrlSelectSample1.TrayName != null && ctrlSelectSample1.TrayName.Trim().Length > 0)
            {
                string fullname = AppInfo.SampleDataPath + ctrlSelectSample1.TrayName + ".csv";
                if (File.Exists(fullname))
                {
                    sampInfo.ReadSampleFile(fullname, curTray - 1);
                    GetSampleRow(selRow);
                }
                else
                {
                    fullname = AppInfo.SampleDataPath + ctrlSelectSample1.TrayName + ".txt";
                    if (File.Exists(fullname))
                    {
                        sampInfo.ReadSampNames(fullname, curTray - 1, selRow);
                        GetSampleRow(selRow);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the selector's row and column into selRow and selCol, marks the full row group
        /// for 24/48-capillary arrays, reloads the grid and enables the row-level links.
        /// </summary>
        private void ctrlSelectSample1_SampleSelected(object sender, EventArgs e)
        {
            selRow = ctrlSelectSample1.SelRowAH;
            int r = (int)selRow - 65 + 1;
            selCol = ctrlSelectSample1.SelCol;
            if (AppInfo.CapCount > 12 && AppInfo.CapCount < 96)
            {
                HighliteRows(r);
            }
            GetSampleRow(selRow);
            linkLoadData.Enabled = true;
            linkSaveData.Enabled = true;
            linkResetSampData.Enabled = true;
            linkRunRow.Enabled = true;
        }

        /// <summary>
        /// Choosing the tray vial clears the well selection; only the tray-wide file load stays
        /// available, and only for arrays over 12 capillaries.
        /// </summary>
        private void ctrlSelectSample1_TrayVialSelected(object sender, EventArgs e)
        {
            selCol = 0;
            selRow = ' ';
            editRow = ' ';
            linkLoadData.Enabled = AppInfo.CapCount > 12;
            linkSaveData.Enabled = false;
            linkResetSampData.Enabled = false;
        }

        private void ctrlSelectSample1_ClearedSelection(object sender, EventArgs e)
        {
            linkRunRow.Enabled = false;
        }

        /// <summary>
        /// Saves the name typed for the outgoing tray before switching curTray, then shows the
        /// incoming tray's stored name; doing these in the other order would copy one tray's name
        /// onto the other.
        /// </summary>
        private void ctrlSelectSample1_TraySelected(object sender, EventArgs e)
        {
            if (curTray > 0 && curTray <= AppInfo.NumSampTrays)
                TrayNames[curTray - 1] = ctrlSelectSample1.TrayName;
            curTray = ctrlSelectSample1.SelTray;
            ctrlSelectSample1.TrayName = TrayNames[curTray - 1];
            if (selRow >= 'A') GetSampleRow(selRow);
        }

        /// <summary>
        /// Ticks every second. "Logoff time" is in minutes and 0 turns auto-logout off. Idle time
        /// is the current tick count minus the last input time, both in ms since system start; for
        /// example 15 minutes logs out once more than 900 s pass without input. While logged out it
        /// polls the Login flags: a cancelled login closes the program, and a successful one
        /// refreshes the caption and access rights.
        /// </summary>
        private void timerIdle_Tick(object sender, EventArgs e)
        {
            int n = (int)ConfigTable.GetParam("Logoff time", 0, 'L');
            if (n > 0 && !loggedOut)
            {
                int t = Environment.TickCount;
                int i = 0;
                LastInputInfo.cbSize = (uint)Marshal.SizeOf(LastInputInfo);
                LastInputInfo.dwTime = 0;
                try
                {
                if (GetLastInputInfo(ref LastInputInfo))
                {
                    i = (int)LastInputInfo.dwTime;
                    if ((t - i) / 1000 > n * 60)
                        LogMeOut();
                };
                }
                catch (Exception) { }
            }
            if (loggedOut)
            {
                if (Login.Canceled)
                {
                    Close();
                }
                if (ClassLib_Utilities.Login.LoggedIn)
                {
                    loggedOut = false;
                    SetFormText();
                    SetAccessLevel();
                    Activate();
                }
            }
        }

        /// <summary>
        /// Shows open or closed for the vent and waste valves from the state the valve objects
        /// hold; without the pump board both show [NC].
        /// </summary>
        private void ValveStatus()
        {
            if (AppInfo.PumpConnected)
            {
                string tmps;
                string s1 = "Open  ";
                string s2 = "Closed";
                if ((tmps = clsLanguage.GetText("Open")) != string.Empty) s1 = tmps;
                if ((tmps = clsLanguage.GetText("Closed")) != string.Empty) s2 = tmps;

                if (AppInfo.ValveResVent.ValveStat == TValveStat.OPEN)
                {
                    labVent.Text = "Vent:" + s1;
                    labVent.Image = Properties.Resources.Valve_Open;
                }
                else
                {
                    labVent.Text = "Vent: " + s2;
                    labVent.Image = Properties.Resources.Valve_Closed;
                }
                if (AppInfo.ValveWaste.ValveStat == TValveStat.OPEN)
                {
                    labWaste.Text = "Waste: " + s1;
                    labWaste.Image = Properties.Resources.Valve_Open;
                }
                else
                {
                    labWaste.Text = "Waste: " + s2;
                    labWaste.Image = Properties.Resources.Valve_Closed;
                }
            }
            else
            {
                labWaste.Text = "Waste: [NC]";
                labWaste.Image = Properties.Resources.Valve_Closed;
                labVent.Text = "Vent: [NC]";
                labVent.Image = Properties.Resources.Valve_Closed;
            }
        }

        /// <summary>
        /// Once a second, refreshes the status strip and trend data. When idle, it reads current,
        /// voltage, interlock and pressure from the boards, updates the gauges and runs
        /// checkRunQueue. While a method runs, it uses the last values the hardware objects already
        /// hold, issues no reads, and sets wasRunning so checkRunQueue does post-run cleanup later.
        /// Voltage is shown and trended divided by 1000 as kV, e.g. 15000 shows "15.0kV".
        /// AutomationCheck runs at the end of every tick.
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            double voltage = 0;
            double current = 0;
            double pressure = 0;
            bool interlocked = false;
            bool hwErr = false;

            string tmps;
            timerUpdateBusy = true;

            if (AppInfo.PumpConnected && AppInfo.LEDBlue != null)
            {
                if (AppInfo.LEDBlue.LedStat == TLEDStat.LEDON)
                {
                    if ((tmps = clsLanguage.GetText("Led On")) != string.Empty) labLED.Text = tmps;
                    else labLED.Text = "LED ON ";
                    labLED.Image = Properties.Resources.Led_On;
                }
                else if (AppInfo.LEDBlue.LedStat == TLEDStat.LEDOFF)
                {
                    if ((tmps = clsLanguage.GetText("Led Off")) != string.Empty) labLED.Text = tmps;
                    else labLED.Text = "LED OFF";
                    labLED.Image = Properties.Resources.Led_Off;
                }
            }
            else
            {
                if ((tmps = clsLanguage.GetText("Led NC")) != string.Empty) labLED.Text = tmps;
                else labLED.Text = "LED NC";
                labLED.Image = Properties.Resources.Led_None;
            }

            if (ctrlRunMethod1.Status != TRunStatus.Running)
            {
                if (AppInfo.HvConnected)
                {
                    // Each failed read overwrites hwErrorMsg, so if several fail only the last is
                    // reported; the interlock is read only when the voltage read succeeds.
                    if (!AppInfo.HvSupply.ReadCurrent(out current))
                    {
                        hwErr = true;
                        hwErrorMsg = "HV Board, Read current failed!";
                    }
                    if (!AppInfo.HvSupply.ReadVoltage(out voltage))
                    {
                        hwErr = true;
                        hwErrorMsg = "HV Board, Read voltage failed!";
                    }
                    else
                    {
                        interlocked = AppInfo.HvSupply.ReadInterloc();
                    }
                }
                if (AppInfo.PressureConnected)
                {
                    if (!AppInfo.PressTrans.ReadPressure(out pressure))
                    {
                        hwErr = true;
                        hwErrorMsg = "Read pressure failed!";
                    }
                }
                // Only the first hardware error in the session gets a dialog; the red status text
                // keeps showing it afterwards.
                if (hwErr && !hwError_Shown)
                {
                    hwError_Shown = true;
                    MessageBox.Show(hwErrorMsg, hwErrorMsgTitle);
                    labGeneral.Text = hwErrorMsg;
                    labGeneral.ForeColor = Color.Red;
                }
                ShowLevels();
                checkRunQueue();
            }
            else
            {
                wasRunning = true;
                if (AppInfo.HvConnected)
                {
                    current = AppInfo.HvSupply.LastCurrent;
                    voltage = AppInfo.HvSupply.LastVRead;
                    interlocked = AppInfo.HvSupply.Interlock;
                }
                if (AppInfo.PressureConnected)
                {
                    pressure = AppInfo.PressTrans.Pressure_PSI;
                }
            }

            if (AppInfo.HvConnected)
            {
                if (interlocked) _statusLabelInterlock.Text = "Hood: Closed ";
                else _statusLabelInterlock.Text = "Hood: Open ";
                _VoltageYValues[_TrendCurIdx] = voltage / 1000;
                _CurrentYValues[_TrendCurIdx] = current;
                _PressureYValues[_TrendCurIdx] = pressure;

                _statusLabelVoltage.Text = (voltage / 1000).ToString("#0.0") + "kV ";
                _statusLabelCurrent.Text = current.ToString("##00") + "uA ";
            }
            else
            {
                _statusLabelInterlock.Text = "[NC]";
                _statusLabelVoltage.Text = "[NC]";
                _statusLabelCurrent.Text = "[NC]";
            }

            if (AppInfo.PressureConnected)
            {
                _statusLabelPressure.Text = pressure.ToString("#0.000") + " PSI ";
            }
            else
            {
                _statusLabelPressure.Text = "[NC]";
            }

            string stage = "[NC]";
            if (AppInfo.StageConnected)
            {
                // Shows the configured name for the stage's last position plus the enum name of
                // the same value.
                stage = AppInfo.StageNames[AppInfo.Stage.LastPos] + "(" + ((FS10K_StagePositions)AppInfo.Stage.LastPos).ToString() + ")";
            }
            if ((tmps = clsLanguage.GetText("Stage")) != string.Empty)
            {
                _statusLabelStage.Text = tmps + ": " + stage;
            }
            else
            {
                _statusLabelStage.Text = "Stage: " + stage;
            }

            // Update the trend display params
            updateTrendParams();

            // display the valve status
            ValveStatus();

            // update the capillary array run count
            TimeSpan tsTimeAlive = DateTime.Now - ProgramStartTime;

            // Refreshes the run count for the installed array's serial number from clsCapTracker
            // on ticks that pass the polling test.
            if (tsTimeAlive.Seconds % capArrayCount_PollingInterval == 0)
            {
                labCapArrayRunCount.Text = "Capillary Runs: " + clsCapTracker.GetRunCount(C_Config.CapSN);
            }

            // Check if automation interface is running a method
            AutomationCheck();
            
            timerUpdateBusy = false;
        }

        /// <summary>
        /// Runs only on idle ticks. While the queue is active and the last run did not error, it
        /// takes the first queued control and either pauses (PauseName) or starts its method. The
        /// control is then removed and disposed, and the Run Status tab is shown. When the queue is
        /// empty or errored, merge groups are released, an error is shown and the queue paused, and
        /// the stage is stowed once if it is not already in storage. When the queue is stopped, the
        /// first idle tick after a queue run re-enables the buttons, turns the LED off and stows.
        /// </summary>
        private void checkRunQueue()
        {
            if (runQueue)
            {
                if (flowLayoutPanel1.Controls.Count > 0
                    && ctrlRunMethod1.Status != TRunStatus.Error)
                {
                    userPositioned = false;
                    gbc = (ctrlMethod)flowLayoutPanel1.Controls[0];
                    // QueueChecked only counts down here and never goes below zero.
                    if (QueueChecked > 0) QueueChecked -= 1;
                    if (string.Compare(gbc.Method.Name, PauseName, true) == 0)
                    {
                        btnPause_Click(this, null);
                    }
                    else
                    {
                        ctrlRunMethod1.StartMethod(gbc.Method);
                    }
                    flowLayoutPanel1.Controls.Remove(gbc);
                    tabControl1.SelectedIndex = 1;
                    gbc.Dispose();
                }
                else
                {
                    // Check if the queue is empty but we need to release merged methods
                    if (flowLayoutPanel1.Controls.Count == 0 && ctrlRunMethod1.MergeGroupList.Count > 0)
                    {
                        ctrlRunMethod1.CheckMergeGroups(true);
                    }
                    if (wasRunning)
                    {
                        if (ctrlRunMethod1.Status == TRunStatus.Error)
                        {
                            labMethodError.Text = ctrlRunMethod1.ErrorMsg;
                            labMethodError.Visible = true;
                            ctrlRunMethod1.Status = TRunStatus.Ready;
                            wasRunning = false;
                            btnPause_Click(this, null);
                        }

                        // Stowing sets wasRunning and userPositioned, so on a later idle tick this
                        // branch skips the stow, sets Ready, returns to the Operation tab and
                        // pauses the queue.
                        if (!InStoragePos() && !userPositioned)
                        {
                            userPositioned = true;
                            btnStow_Click(this, null);
                        }
                        else
                        {
                            ctrlRunMethod1.Status = TRunStatus.Ready;
                            tabControl1.SelectedIndex = 0;
                            wasRunning = false;
                            btnPause_Click(this, null);
                        }
                    }
                    else
                    {
                        ctrlRunMethod1.Status = TRunStatus.Ready;
                        tabControl1.SelectedIndex = 0;
                        btnPause_Click(this, null);
                    }
                }
            }
            else
            {
                // NOT RunQueue
                if (btnBuffer.Enabled)
                {
                    if (wasRunning)
                    {
                        tabControl1.SelectedIndex = 0;
                        wasRunning = false;
                        if (ctrlRunMethod1.Status != TRunStatus.Running)
                        {
                            ctrlRunMethod1.Status = TRunStatus.Ready;
                        }
                    }
                }
                else
                {
                    RunBtnEnable(true);
                    capillaryAlignmentToolStripMenuItem.Enabled = true;
                    hardwareIOToolStripMenuItem.Enabled = true;
                    cleanResVentValveMenuItem.Enabled = true;
                    purgeToolStripMenuItem.Enabled = true;
                    if (AppInfo.LEDBlue != null)
                    {
                        AppInfo.LEDBlue.TurnOff();
                    }
                    wasRunning = false;
                    if (!InStoragePos() && !userPositioned)
                    {
                        userPositioned = true;
                        btnStow_Click(this, null);
                    }
                    else
                    {
                        tabControl1.SelectedIndex = 0;
                        ctrlRunMethod1.Status = TRunStatus.Ready;
                    }
                }
            }
        }
        #endregion

        #region Operation Event Handlers
        /// <summary>
        /// Empties the queue, always removing the first control and disposing it. A running method
        /// is not affected.
        /// </summary>
        private void BtnClearQueueClick(object sender, EventArgs e)
        {
            while (flowLayoutPanel1.Controls.Count > 0)
            {
                Control c = flowLayoutPanel1.Controls[0];
                flowLayoutPanel1.Controls.Remove(c);
                c.Dispose();
            }
        }

        /// <summary>
        /// Starts the queue, but only once an array serial number exists. The dialog repeats until
        /// C_Config.CapSN is set or the user cancels; any other result opens the device settings
        /// tab of FormConfig to enter it. Starting only sets runQueue, locks manual hardware
        /// actions and turns the LED on; the first method starts on the next idle timerUpdate tick
        /// through checkRunQueue.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            // Check if we have a capillary array serial number
            FormAskForCapSN frmCapSN = new FormAskForCapSN();
            frmCapSN.SetFilePaths(C_Config.UserManualPath, CAP_ARRAY_MANUAL_FILENAME);
            while (C_Config.CapSN == "")
            {
                frmCapSN.ShowDialog();
                if (DialogResult.Cancel == frmCapSN.DialogResult)
                {
                    break;
                }
                else
                {
                    // Go to Device settings and enter a new CAP-SN
                    FormConfig frmConfig = new FormConfig();
                    frmConfig.tabPump.SelectedTab = frmConfig.tabPump.TabPages["tabDeviceSettings"];
                    frmConfig.ShowDialog();
                    frmConfig.Dispose();
                }
            }
            frmCapSN.Dispose();

            if (C_Config.CapSN != "")
            {
                labMethodError.Text = "";
                labMethodError.Visible = false;

                RunBtnEnable(false);
                capillaryAlignmentToolStripMenuItem.Enabled = false;
                cleanResVentValveMenuItem.Enabled = false;
                hardwareIOToolStripMenuItem.Enabled = false;
                purgeToolStripMenuItem.Enabled = false;

                btnPause.Enabled = true;

                flowLayoutPanel1.BackColor = System.Drawing.Color.Beige;
                toolStrip3.BackColor = System.Drawing.SystemColors.InactiveCaption;
                if (AppInfo.LEDBlue != null) AppInfo.LEDBlue.TurnOn();
                runQueue = true;
            }
        }

        /// <summary>
        /// Enables or disables the run button together with the stage buttons, so stage moves
        /// cannot be started while the queue owns the hardware.
        /// </summary>
        private void RunBtnEnable(bool enable)
        {
            btnRun.Enabled = enable;
            btnBuffer.Enabled = enable;
            btnHome.Enabled = enable;
            btnStow.Enabled = enable;
            btnDrawerOut.Enabled = enable;
        }
        /// <summary>
        /// Stops taking new methods from the queue; a method already running continues. The stage
        /// and utility buttons stay locked until checkRunQueue re-enables them on an idle tick.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            btnRun.Enabled = true;
            btnPause.Enabled = false;
            flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            toolStrip3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            runQueue = false;
        }

        /// <summary>
        /// Runs a one-task method moving the stage to the buffer position for the array size; the
        /// thresholds are ≥96, ≥48, ≥24, else the 12-capillary position. userPositioned stops the
        /// auto-stow from moving it away. This does nothing while a method is running.
        /// </summary>
        private void btnBuffer_Click(object sender, EventArgs e)
        {
            if (ctrlRunMethod1.Status != TRunStatus.Running)
            {
                clsMethod mthdTmp = new clsMethod(methodTypes.CONDITIONING);
                mthdTmp.Name = "Buffer";
                ctrlTaskStage task = new ctrlTaskStage();
                if (C_Config.numberOfCaps >= 96)
                {
                    task.SetParams(C_Config.PosBuf96);
                }
                else if (C_Config.numberOfCaps >= 48)
                {
                    task.SetParams(C_Config.PosBuf48);
                }
                else if (C_Config.numberOfCaps >= 24)
                {
                    task.SetParams(C_Config.PosBuf24);
                }
                else
                {
                    task.SetParams(C_Config.PosBuf12);
                }
                mthdTmp.Tasks.Add(task);
                ctrlRunMethod1.StartMethod(mthdTmp);
                tabControl1.SelectedIndex = 1;
                userPositioned = true;
            }
        }

        /// <summary>
        /// Runs a one-task method that parks the stage, marking it as user-positioned so
        /// checkRunQueue will not stow it.
        /// </summary>
        private void btnHome_Click(object sender, EventArgs e)
        {
            if (ctrlRunMethod1.Status != TRunStatus.Running)
            {
                clsMethod mthdTmp = new clsMethod(methodTypes.CONDITIONING);
                mthdTmp.Name = "Park";
                ctrlTaskStage task = new ctrlTaskStage();
                task.SetParams(FS10K_StagePositions.Park);
                mthdTmp.Tasks.Add(task);
                ctrlRunMethod1.StartMethod(mthdTmp);
                tabControl1.SelectedIndex = 1;
                userPositioned = true;
            }
        }

        /// <summary>
        /// Runs a one-task method that moves the stage to the storage position for the array size.
        /// Setting wasRunning makes checkRunQueue's post-run path run again after the move, and
        /// that path then sees InStoragePos and finishes.
        /// </summary>
        private void btnStow_Click(object sender, EventArgs e)
        {
            if (ctrlRunMethod1.Status != TRunStatus.Running)
            {
                clsMethod mthdTmp = new clsMethod(methodTypes.CONDITIONING);
                mthdTmp.Name = "Storage";
                ctrlTaskStage task = new ctrlTaskStage();
                if (C_Config.numberOfCaps >= 96)
                {
                    task.SetParams(C_Config.PosStorage96);
                }
                else if (C_Config.numberOfCaps >= 48)
                {
                    task.SetParams(C_Config.PosStorage48);
                }
                else if (C_Config.numberOfCaps >= 24)
                {
                    task.SetParams(C_Config.PosStorage24);
                }
                else
                {
                    task.SetParams(C_Config.PosStorage12);
                }
                mthdTmp.Tasks.Add(task);
                ctrlRunMethod1.StartMethod(mthdTmp);
                wasRunning = true;
                tabControl1.SelectedIndex = 1;
                userPositioned = true;
            }
        }

        /// <summary>
        /// True when the stage's last reported position equals the storage position for the array
        /// size, using the same thresholds as btnStow_Click.
        /// </summary>
        private bool InStoragePos()
        {
            FS10K_StagePositions stagepos;
            if (C_Config.numberOfCaps >= 96)
            {
                stagepos = C_Config.PosStorage96;
            }
            else if (C_Config.numberOfCaps >= 48)
            {
                stagepos = C_Config.PosStorage48;
            }
            else if (C_Config.numberOfCaps >= 24)
            {
                stagepos = C_Config.PosStorage24;
            }
            else
            {
                stagepos = C_Config.PosStorage12;
            }
            return (AppInfo.Stage.LastPos == (int)stagepos);
        }

        /// <summary>
        /// The toolbar button always ejects drawer 2.
        /// </summary>
        private void btnDrawerOut_Click(object sender, EventArgs e)
        {
            OutDrawer(2);
        }

        /// <summary>
        /// Runs a one-task method that moves the stage to the drawer-out position for the given
        /// drawer, 1–5 mapping to Out1–Out5 and anything else to Out. It does nothing while a
        /// method is running.
        /// </summary>
        private void OutDrawer(int itray)
        {
            if (ctrlRunMethod1.Status != TRunStatus.Running)
            {
                clsMethod mthdTmp = new clsMethod(methodTypes.CONDITIONING);
                mthdTmp.Name = "Drawer Out";
                ctrlTaskStage task = new ctrlTaskStage();
                FS10K_StagePositions pos = FS10K_StagePositions.Out;
                switch (itray)
                {
                    case 1:
                        pos = FS10K_StagePositions.Out1;
                        break;
                    case 2:
                        pos = FS10K_StagePositions.Out2;
                        break;
                    case 3:
                        pos = FS10K_StagePositions.Out3;
                        break;
                    case 4:
                        pos = FS10K_StagePositions.Out4;
                        break;
                    case 5:
                        pos = FS10K_StagePositions.Out5;
                        break;
                    default:
                        pos = FS10K_StagePositions.Out;
                        break;
                }
                task.SetParams(pos);
                mthdTmp.Tasks.Add(task);
                ctrlRunMethod1.StartMethod(mthdTmp);
                wasRunning = true;
                tabControl1.SelectedIndex = 1;
                userPositioned = true;
            }
        }

        /// <summary>
        /// Wired to btnShowDemo. It repeats a fixed 13-move stage cycle until clicked again. The
        /// first click clears btnEndDrillClicked and loops on DoEvents, restarting the cycle
        /// whenever the run control is neither running nor in error. A second click re-enters this
        /// handler through DoEvents, flips the flag back to true, skips its own loop and restores
        /// the buttons; the outer loop then sees the flag and exits. timerChecks is stopped
        /// meanwhile so the drawer timeout cannot stow the stage mid-drill.
        /// </summary>
        private void btnDrillSystem_Click(object sender, EventArgs e)
        {
            clsMethod mthdTmp = new clsMethod(methodTypes.CONDITIONING);
            ctrlTaskStage task = new ctrlTaskStage();
            timerChecks.Stop();
            btnShowDemo.Text = "End Drill";
            btnShowDemo.Image = Properties.Resources.StopIcon;
            btnEndDrillClicked = !btnEndDrillClicked;
            RunBtnEnable(false);
            int count = 0;
            mthdTmp.Name = "Drill";
            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Park);
            mthdTmp.Tasks.Add(task);

            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Out1);
            mthdTmp.Tasks.Add(task);

            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Tray1A);
            mthdTmp.Tasks.Add(task);

            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Tray2A);
            mthdTmp.Tasks.Add(task);
            
            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Out3);
            mthdTmp.Tasks.Add(task);

            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Tray3A);
            mthdTmp.Tasks.Add(task);

            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Tray4A);
            mthdTmp.Tasks.Add(task);

            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Tray5A);
            mthdTmp.Tasks.Add(task);
            
            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Out4);
            mthdTmp.Tasks.Add(task);

            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Tray1A);
            mthdTmp.Tasks.Add(task);

            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Out2);
            mthdTmp.Tasks.Add(task);

            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Tray2A);
            mthdTmp.Tasks.Add(task);

            task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Out5);
            mthdTmp.Tasks.Add(task);

            while (!btnEndDrillClicked)
            {
                try
                {
                    if (ctrlRunMethod1.Status != TRunStatus.Running &&
                        ctrlRunMethod1.Status != TRunStatus.Error)
                    {
                        ctrlRunMethod1.StartMethod(mthdTmp);
                        wasRunning = true;
                        tabControl1.SelectedIndex = 1;
                        userPositioned = true;
                        count++;
                    }
                    Application.DoEvents();
                }
                catch (Exception err)
                {
                    ctrlRunMethod1.Status = TRunStatus.Ready;
                    MessageBox.Show("System Errored after " + count + " runs.\n" + err.Message);
                    btnEndDrillClicked = true;
                    RunBtnEnable(true);
                    btnShowDemo.Text = "Drill System";
                    btnShowDemo.Image = Resources._ButtonRun1;
                    timerChecks.Start();
                    mthdTmp = null;
                    return;
                }
            }
            mthdTmp = null;
            RunBtnEnable(true);
            btnShowDemo.Text = "Drill System";
            btnShowDemo.Image = Resources._ButtonRun1;
            timerChecks.Start();
        }

        private void btnShowDemo_Click(object sender, EventArgs e)
        {
            if (ctrlRunMethod1.Status != TRunStatus.Running)
            {
                clsMethod mthdTmp = new clsMethod(methodTypes.CONDITIONING);
                mthdTmp.Name = "Show Demo";
                for (int i = 0; i < 40; i++ )
                {
                    ctrlTaskStage task = new ctrlTaskStage();
                    task.SetParams(FS10K_StagePositions.Tray3A);
                    mthdTmp.Tasks.Add(task);
                    task = new ctrlTaskStage();
                    task.SetParams(FS10K_StagePositions.Park);
                    mthdTmp.Tasks.Add(task);
                    task = new ctrlTaskStage();
                    task.SetParams(FS10K_StagePositions.Tray1A);
                    mthdTmp.Tasks.Add(task);
                    ctrlTaskBase task1 = new ctrlTaskSyringePump();
                    ((ctrlTaskSyringePump)task1).SetParams(
                        C_Config.emptyResRate,
                        C_Config.fillResRate,
                        C_Config.fillCapRate,
                        C_Config.fillCapPress,
                        C_Config.condTime,
                        2,
                        false,
                        false);
                    mthdTmp.Tasks.Add(task1);
                }
                ctrlRunMethod1.StartMethod(mthdTmp);
                tabControl1.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// On a left click, opens the voltage trend window above the status strip, centred on the
        /// label. x adds the widths of all items before the label, then moves left by half the
        /// width difference. Example: label starting at 300 px, label 91 px wide and window 400 px
        /// wide gives 300 − 154 = 146. Off-screen coordinates are clamped to 0, and a second click
        /// while open does nothing.
        /// </summary>
        private void _statusLabelVoltage_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && _frmVoltageTrend == null)
            {
                _frmVoltageTrend = new FormStatusTrend(TrendLength);
                int x = this.Location.X + statusStrip1.Location.X;
                int i;
                for (i = 0; i < statusStrip1.Items.IndexOf(_statusLabelVoltage); i++)
                {
                    x += statusStrip1.Items[i].Width;
                }
                x -= (_frmVoltageTrend.Width - _statusLabelVoltage.Width) / 2;
                int y = this.Location.Y + statusStrip1.Location.Y - _frmVoltageTrend.Size.Height;
                if (x < 0) x = 0;
                if (y < 0) y = 0;
                _frmVoltageTrend.Location = new Point(x, y);
                _frmVoltageTrend.ParamName = "Voltage";
                _frmVoltageTrend.Show();
            }
        }

        /// <summary>
        /// Leaving the label closes and releases the window, so a trend is visible only while the
        /// pointer stays on its label.
        /// </summary>
        private void _statusLabelVoltage_MouseLeave(object sender, EventArgs e)
        {
            if (_frmVoltageTrend != null)
            {
                _frmVoltageTrend.Close();
                _frmVoltageTrend.Dispose();
                _frmVoltageTrend = null;
            }
        }

        /// <summary>
        /// Same placement as the voltage trend, for the current label.
        /// </summary>
        private void _statusLabelCurrent_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && _frmCurrentTrend == null)
            {
                _frmCurrentTrend = new FormStatusTrend(TrendLength);
                int x = this.Location.X + statusStrip1.Location.X;
                int i;
                for (i = 0; i < statusStrip1.Items.IndexOf(_statusLabelCurrent); i++)
                {
                    x += statusStrip1.Items[i].Width;
                }
                x -= (_frmCurrentTrend.Width - _statusLabelCurrent.Width) / 2;
                int y = this.Location.Y + statusStrip1.Location.Y - _frmCurrentTrend.Size.Height;
                if (x < 0) x = 0;
                if (y < 0) y = 0;
                _frmCurrentTrend.Location = new Point(x, y);
                _frmCurrentTrend.ParamName = "Current";
                _frmCurrentTrend.Show();
            }
        }

        private void _statusLabelCurrent_MouseLeave(object sender, EventArgs e)
        {
            if (_frmCurrentTrend != null)
            {
                _frmCurrentTrend.Close();
                _frmCurrentTrend.Dispose();
                _frmCurrentTrend = null;
            }
        }

        /// <summary>
        /// Same placement as the voltage trend, for the pressure label.
        /// </summary>
        private void _statusLabelPressure_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && _frmPressureTrend == null)
            {
                _frmPressureTrend = new FormStatusTrend(TrendLength);
                int x = this.Location.X + statusStrip1.Location.X;
                int i;
                for (i = 0; i < statusStrip1.Items.IndexOf(_statusLabelPressure); i++)
                {
                    x += statusStrip1.Items[i].Width;
                }
                x -= (_frmPressureTrend.Width - _statusLabelPressure.Width) / 2;
                int y = this.Location.Y + statusStrip1.Location.Y - _frmPressureTrend.Size.Height;
                if (x < 0) x = 0;
                if (y < 0) y = 0;
                _frmPressureTrend.Location = new Point(x, y);
                _frmPressureTrend.ParamName = "Pressure";
                _frmPressureTrend.Show();
            }
        }

        private void _statusLabelPressure_MouseLeave(object sender, EventArgs e)
        {
            if (_frmPressureTrend != null)
            {
                _frmPressureTrend.Close();
                _frmPressureTrend.Dispose();
                _frmPressureTrend = null;
            }
        }

        #endregion

        /// <summary>
        /// Every 30 s while the queue is stopped: if the stage's last position is in the Out..Out5
        /// range for longer than TrayOutMaxMin minutes, the stage is stowed. Any check that finds
        /// the drawer in resets trayOutTime, so the timeout counts from the last check that saw it
        /// in. This relies on the drawer-out positions being consecutive enum values. At most one
        /// queued alert is shown and removed per tick.
        /// </summary>
        private void timerChecks_Tick(object sender, EventArgs e)
        {
            if (!runQueue)
            {
                timerChecks.Stop();
                if ((int)C_Config.lastPos >= (int)FS10K_StagePositions.Out
                    && (int)C_Config.lastPos <= (int)FS10K_StagePositions.Out5)
                {
                    if ((DateTime.Now - trayOutTime).TotalMinutes > C_Config.TrayOutMaxMin)
                    {
                        btnStow_Click(this, e);
                    }
                }
                else
                {
                    trayOutTime = DateTime.Now;
                }
                timerChecks.Start();
            }

            if (clsAlertQueue.Instance.AlertMessages.Count > 0)
            {
                int i = 0;

                FormAlert frmAlert = new FormAlert();
                frmAlert.ShowAlert(clsAlertQueue.Instance.AlertMessages[i], "Notification!");
                
                clsAlertQueue.Instance.AlertMessages.RemoveAt(i);   // Remove the first one every time we process one.
            }
        }

        /// <summary>
        /// Accepts only a dragged ctrlMethod; for other data GetData returns null and nothing is
        /// added.
        /// </summary>
        private void flowLayoutPanel1_DragDrop(object sender, DragEventArgs e)
        {
            ctrlMethod m;
            m = (ctrlMethod)e.Data.GetData(typeof(ctrlMethod));
            if (m != null)
            {
                flowLayoutPanel1.Controls.Add(m);
            }
        }

        private void flowLayoutPanel1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Every method added to the queue, by any path, is passed with the whole queue panel to
        /// clsConditioningReminder, along with the run counts since the last full conditioning.
        /// </summary>
        private void flowLayoutPanel1_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control.GetType() == typeof(ctrlMethod))
            {
                // Need to handle all updates when the control is added to the guts of the panel
                ctrlMethod ct = (ctrlMethod)e.Control;

                // Based on the added control, check whether a conditioning reminder is needed
                List<clsMethod> runmethods = new List<clsMethod>();
                clsConditioningReminder.ShouldDisplayReminder(ct.Method, (FlowLayoutPanel)sender, C_Config.NumRunsBeforeFullConditioning, C_Config.NumRunsSinceLastFullConditioning);
            }
            else
            {
                MessageBox.Show("Non-method control added to the queue!");
            }
        }

        /// <summary>
        /// Re-reads settings that the talveviod config dialog may change: the manual menu is rebuilt
        /// only when its path changed, and the demo button visibility is re-applied.
        /// </summary>
        private void talveVioConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAdvConfig frmAdvConfig = new FormAdvConfig();
            frmAdvConfig.ShowDialog();

            if (frmAdvConfig.userManPathChanged)
            {
                initializeManualItems();
            }
            frmAdvConfig.Dispose();

            if (C_Config.EnableShowDemo)
                btnShowDemo.Visible = true;
            else
                btnShowDemo.Visible = false;
        }

        /// <summary>
        /// Persists the selector's tab and colour preferences as soon as they change and recolours
        /// every queued method with the three tray colours.
        /// </summary>
        private void ctrlSelectSample1_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            C_Config.TrayVisualPrefs.TabPreference = ctrlSelectSample1.CurrentTabPreferences;
            C_Config.TrayVisualPrefs = ctrlSelectSample1.CurrentVisualPreferences;

            C_Config.WriteConfiguration();

            foreach (ctrlMethod cm in flowLayoutPanel1.Controls)
            {
                cm.TraySchemeUpdate(ctrlSelectSample1.CurrentVisualPreferences.CurrentTray1Color, ctrlSelectSample1.CurrentVisualPreferences.CurrentTray2Color, ctrlSelectSample1.CurrentVisualPreferences.CurrentTray3Color);
            }

        }

        #region Menu Event Handlers

        /// <summary>
        /// Goes through FormMainFormClosing, so a running method still triggers the confirm and
        /// abort steps.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Switches the session to the chosen database only when its connection string differs. The
        /// choice is saved for the next login, the caption refreshed to show the new name and an
        /// event logged.
        /// </summary>
        private void selectDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string newDb;
            if (SelectDatabase.GetDbConnection(CurrentUser.dbDatabase.Connection.ConnectionString,
                out newDb))
                if (newDb != CurrentUser.dbDatabase.Connection.ConnectionString)
                {
                    CurrentUser.dbDatabase = new dbSQLServer(newDb);
                    Login.SetConnectionIni(newDb);
                    SetFormText();
                    clsLog.EventLog("DB Connection", "Selected database. ");
                }
        }

        private void LogOutToolStripMenuItemClick(object sender, EventArgs e)
        {
            LogMeOut();
        }

        private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormChangePassword frm = new FormChangePassword();
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Users above level 1 get the full configuration form, others the restricted one.
        /// </summary>
        private void configurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form frm;
            if (CurrentUser.AccessLevel > 1)
            {
                frm = new FormConfig();
            }
            else
            {
                frm = new FormUserConfig();
            }
            frm.ShowDialog();
            frm.Dispose();
        }
        private void resultsReportSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormReportSettings frm = new FormReportSettings();

            frm.DefaultDataPath = C_Config.dataPath;

            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Logs every visit to user maintenance before the form opens.
        /// </summary>
        private void userMaintenanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clsLog.EventLog("Admin", "User maintenance accessed");
            FormUsers frm = new FormUsers();
            frm.EnableEmail = true;
            frm.ShowDialog();
            frm.Dispose();
        }

        private void archivePurgeDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormArchive frm = new FormArchive();
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// The report forms get the device name and the running assembly's version for their
        /// headers.
        /// </summary>
        private void eventReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string appVersion = System.Reflection.Assembly.GetExecutingAssembly().
                GetName().Version.ToString();
            EventReportForm frm = new EventReportForm(C_Config._DeviceName, appVersion);
            frm.ShowDialog(this);
        }

        private void errorReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string appVersion = System.Reflection.Assembly.GetExecutingAssembly().
                GetName().Version.ToString();
            ErrorReportForm frm = new ErrorReportForm(C_Config._DeviceName, appVersion);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Optionally fills the capillaries with dye before alignment. Yes plus OK starts a
        /// three-task method: move to waste, run a syringe fill with solution code 2, the
        /// conditioning line, then move to storage. Yes or No then opens the alignment form, even
        /// while the fill method is still running; Cancel stops here. Errors from the alignment
        /// form are swallowed.
        /// </summary>
        private void capillaryAlignmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string mainMessage = "Do you wish to fill the capillaries with dye?";
            string replaceMessage = "Replace the conditioning solution with the dye solution and press Ok.";
            string oaCaption = "Capillary Alignment Prep";
            String tmps;
            if (AppInfo.UseLanguageText)
            {
                if ((tmps = clsLanguage.GetText("OA Dye Query")) != string.Empty) mainMessage = tmps;
                if ((tmps = clsLanguage.GetText("OA Replace Solution")) != string.Empty) replaceMessage = tmps;
                if ((tmps = clsLanguage.GetText("Capillary Align Prep")) != string.Empty) oaCaption = tmps;
            }
            DialogResult dlgResult = MessageBox.Show(mainMessage, oaCaption,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);
            if (dlgResult == DialogResult.Yes)
            {
                if (MessageBox.Show(replaceMessage, oaCaption,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == DialogResult.OK)
                {
                    clsMethod method = new clsMethod(methodTypes.CONDITIONING);
                    method.Name = "Die-fill";
                    ctrlTaskBase task = new ctrlTaskStage();
                    ((ctrlTaskStage)task).SetParams(C_Config.PosWaste);
                    method.Tasks.Add(task);
                    task = new ctrlTaskSyringePump();
                    ((ctrlTaskSyringePump)task).SetParams(
                        C_Config.emptyResRate,
                        C_Config.fillResRate,
                        C_Config.fillCapRate,
                        C_Config.fillCapPress,
                        C_Config.condTime,
                        2,
                        false,
                        false);
                    method.Tasks.Add(task);
                    task = new ctrlTaskStage();
                    FS10K_StagePositions stagepos;
                    if (C_Config.numberOfCaps >= 96)
                    {
                        stagepos = C_Config.PosStorage96;
                    }
                    else if (C_Config.numberOfCaps >= 48)
                    {
                        stagepos = C_Config.PosStorage48;
                    }
                    else if (C_Config.numberOfCaps >= 24)
                    {
                        stagepos = C_Config.PosStorage24;
                    }
                    else
                    {
                        stagepos = C_Config.PosStorage12;
                    }
                    ((ctrlTaskStage)task).SetParams(stagepos);
                    method.Tasks.Add(task);

                    ctrlRunMethod1.StartMethod(method);
                    tabControl1.SelectedIndex = 1;
                }
            }
            if (dlgResult != DialogResult.Cancel)
            {
                try
                {
                    FormCapillaryAlignment frmCapAlign = new FormCapillaryAlignment();
                    frmCapAlign.ShowDialog();
                    frmCapAlign.Dispose();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Opens the hardware test dialog only when no method runs. The update timer is stopped and
        /// any tick in progress is waited out so the two never talk to the boards at once. The
        /// high-voltage supply is switched off after the dialog closes, before polling resumes.
        /// </summary>
        private void hardwareIOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctrlRunMethod1.Status != TRunStatus.Running)
            {
                timerUpdate.Stop();
                while (timerUpdateBusy)
                {
                    Application.DoEvents();
                }
                FormHardwareTest frmTest = new FormHardwareTest();
                frmTest.ShowDialog();
                frmTest.Dispose();
                AppInfo.HvSupply.TurnOff();
                timerUpdate.Start();
            }
        }

        /// <summary>
        /// Queues a method built in the editor without a tray name and without a solution check.
        /// </summary>
        private void methodEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form frm = new FormMethodEditor(string.Empty);
            clsMethod mthdTmp = null;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                mthdTmp = ((FormMethodEditor)frm).Method;
                mthdTmp.TrayName = string.Empty;
                ctrlMethod c = new ctrlMethod(mthdTmp);
                this.flowLayoutPanel1.Controls.Add(c);
                FormMain_Resize(sender, null);          // Will resize the control to fit
                c.MinimizeMe();
            }
            frm.Dispose();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (abt != null) abt.ShowDialog();
        }

        /// <summary>
        /// Lists each board's "About" reply with '*' characters and the word "About" removed, or a
        /// localized no-connection line for a missing board. Boards are not queried while a method
        /// runs; a translated notice is shown instead. A result shorter than two characters after
        /// trimming is replaced by the no-connection text.
        /// </summary>
        private void aboutFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string tmps;
            string noConn = "No connection";
            string firm = "About Firmware";
            if (AppInfo.UseLanguageText)
            {
                tmps = clsLanguage.GetText("ErrorMsg4"); if (tmps != string.Empty) noConn = tmps;
                tmps = clsLanguage.GetText("About Firmware"); if (tmps != string.Empty) firm = tmps.Replace("&", "");
            }

            string s = "";
            if (ctrlRunMethod1.Status != TRunStatus.Running)
            {
                if (AppInfo.BoardHV != null && AppInfo.BoardHV.Connected)
                {
                    s += AppInfo.BoardHV.GetString("About");
                    s = s.Replace("*", "");
                    s = s.Replace("About", "");
                    s += "\r\n\n";
                }
                else if ((tmps = clsLanguage.GetText("HV board")) != string.Empty)
                {
                    s += tmps + ": " + noConn + "\r\n";
                }
                else
                {
                    s += "HV board: " + noConn + "\r\n";
                }
                if (AppInfo.BoardPump != null && AppInfo.BoardPump.Connected)
                {
                    s += AppInfo.BoardPump.GetString("About");
                    s = s.Replace("*", "");
                    s = s.Replace("About", "");
                    s += "\r\n";
                }
                else if ((tmps = clsLanguage.GetText("Pump control")) != string.Empty)
                {
                    s += tmps + ": " + noConn + "\r\n";
                }
                else
                {
                    s += "Pump control: " + noConn + "\r\n";
                }
                if (AppInfo.BoardPrs != null && AppInfo.BoardPrs.Connected)
                {
                    s += AppInfo.BoardPrs.GetString("About");
                    s = s.Replace("*", "");
                    s = s.Replace("About", "");
                    s += "\r\n";
                }
                else if ((tmps = clsLanguage.GetText("Pressure control")) != string.Empty)
                {
                    s += tmps + ": " + noConn + "\r\n";
                }
                else
                {
                    s += "Pressure control: " + noConn + "\r\n";
                }
                if (AppInfo.BoardStage != null && AppInfo.BoardStage.Connected)
                {
                    s += AppInfo.BoardStage.GetString("About");
                    s = s.Replace("*", "");
                    s = s.Replace("About", "");
                    s += "\r\n";
                }
                else if ((tmps = clsLanguage.GetText("Stage board")) != string.Empty)
                {
                    s += tmps + ": " + noConn + "\r\n";
                }
                else
                {
                    s += "Stage board: " + noConn + "\r\n";
                }
            }
            else
            {
                if ((tmps = clsLanguage.GetText("Board info not available")) != string.Empty)
                {
                    s = tmps;
                }
                else
                {
                    s = "Board info is not available while running.";
                }
            }
            if (s.Trim().Length < 2) s = noConn;
            MessageBox.Show(s, firm);
        }

        private void SolutionLevelsToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormSolutionVol frm = new FormSolutionVol();
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Lets the user pick a raw data file from the data folder and shows it in the raw viewer;
        /// cancelling shows nothing.
        /// </summary>
        private void fileManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormTalveVioViewRaw frm = new FormTalveVioViewRaw();
            string tmpTitle = "Open a raw data file";
            if (AppInfo.UseLanguageText)
            {
                string tmps = clsLanguage.GetText("Open raw");
                if (tmps != string.Empty) tmpTitle = tmps;
            }
            openFileDialog1.Title = tmpTitle;
            openFileDialog1.InitialDirectory = AppInfo.DataPath;
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.DefaultExt = "raw";
            openFileDialog1.Filter = "Raw data file(*.raw) |*.raw|All files(*.*) |*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                frm.ShowFile(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Launches the external sizing program from the configured path, reporting launch errors
        /// and a missing file separately.
        /// </summary>
        private void pROSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (File.Exists(C_Config.proSizePath))
            {
                try
                {
                    Process proSize = Process.Start(C_Config.proSizePath);
                }
                catch (Exception err)
                {
                    MessageBox.Show(Path.GetFileName(C_Config.proSizePath) + ", " + err.Message);
                }
            }
            else
            {
                MessageBox.Show("The PROSize application is not in the expected \nlocation: " + C_Config.proSizePath);
            }
        }

        /// <summary>
        /// Runs a prime straight away rather than queuing it: every task returned by FormPrime goes
        /// into one conditioning method. A null list means the dialog was cancelled. Only allowed
        /// when no method is running.
        /// </summary>
        private void primeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctrlRunMethod1.Status != TRunStatus.Running)
            {
                ctrlTaskPrime task;
                List<ctrlTaskPrime> tasks = FormPrime.GetPurgeTask();
                if (tasks != null)
                {
                    clsMethod mthdTmp = new clsMethod(methodTypes.CONDITIONING);
                    mthdTmp.Name = "Prime";
                    for (int i = 0; i < tasks.Count; i++)
                    {
                        task = tasks[i];
                        mthdTmp.Tasks.Add(task);
                    }
                    ctrlRunMethod1.StartMethod(mthdTmp);
                    tabControl1.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Opens both valves for the manual cleaning steps and keeps them open exactly as long as
        /// the modal instructions are up, then closes both. Refused while the queue is active or a
        /// method runs.
        /// </summary>
        private void cleanResVentValveMenuItem_Click(object sender, EventArgs e)
        {
            if (!runQueue && TRunStatus.Running != ctrlRunMethod1.Status)
            {
                AppInfo.ValveResVent.ValveOpen();
                AppInfo.ValveWaste.ValveOpen();
                StringBuilder sb = new StringBuilder();

                sb.Append("To clean the reservoir vent valve: " +
                          "\n\n1.   Fill 10 mL syringe with 7 mL of DI Water and attach the syringe to the" +
                          "\n       Reservoir Vent Valve Luer Lock fitting." +
                          "\n\n2.   Depress the syringe to flush DI Water through the Valve and Reservoir." +
                          "\n\n3.   Remove the syringe from the Luer Lock fitting and fill syringe with" +
                          "\n       10 mL of air." +
                          "\n\n4.   Attach the syringe to the Reservoir Vent Valve Luer Lock fitting and" +
                          "\n       depress to flush air through the Valve and Reservoir.");
                sb.Append("\n\n5.   Click \"OK\" and Run a Separation Method.");

               MessageBox.Show(sb.ToString(), "Clean Reservoir Vent Valve");

                AppInfo.ValveResVent.ValveClose();
                AppInfo.ValveWaste.ValveClose();
            }
        }

        /// <summary>
        /// Reuses one dashboard instance, refreshing its results and bringing it to the front each
        /// time.
        /// </summary>
        private void resultsDashboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormResultsDashboardSingleton.Instance.ProsizePath = C_Config.proSizePath;
            FormResultsDashboardSingleton.Instance.RefreshResults();
            FormResultsDashboardSingleton.Instance.Show();
            FormResultsDashboardSingleton.Instance.Activate();
        }

        /// <summary>
        /// Opens the manual named by the clicked item's text from the manual folder with the
        /// system's registered viewer. It reports a missing folder or empty folder, a missing file,
        /// or no viewer separately.
        /// </summary>
        private void userManualMenuItem_Click(object sender, EventArgs e)
        {
            string file = C_Config.UserManualPath + Path.DirectorySeparatorChar + ((ToolStripItem)sender).Text;

            if (Directory.Exists(C_Config.UserManualPath) &&
                Directory.GetFiles(C_Config.UserManualPath).Length != 0)
            {
                if (File.Exists(file))
                {
                    // We are using Process.Start here, which will attempt to use the system's registered viewer to fire up the document
                    //   This requires an appropriate viewer (such as Adobe PDF or M$ Word being installed ON THE SYSTEM).
                    //
                    try
                    {
                        System.Diagnostics.Process.Start(file);
                    }
                    catch
                    {
                        MessageBox.Show("This computer does not have an appropriate viewer for this document '" + ((ToolStripItem)sender).Text + "'.", "User Manual");
                    }
                }
                else
                {
                    MessageBox.Show("File does not exist: " + file);
                    return;
                }
            }
            else
            {
                MessageBox.Show("The path '" + C_Config.UserManualPath + "' contains no user manual files. Please check the path.", "User Manual");
            }
        }

        /// <summary>
        /// Lets the user pick a video from the configured folder and opens it with the system's
        /// registered player.
        /// </summary>
        private void tutorialvideosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "Select Tutorial Video";
            openFileDialog1.Filter = "Video files(*.mp4;*.avi)|*.mp4;*.avi|All files(*.*)|*.*";
            openFileDialog1.InitialDirectory = C_Config.videosPath;
            openFileDialog1.FileName = "";

            if (openFileDialog1.ShowDialog() == DialogResult.OK && File.Exists(openFileDialog1.FileName))
            {
                // We are using Process.Start here, which will attempt to use the system's registered viewer to fire up the document
                //   This requires an appropriate viewer (such as Adobe PDF or M$ Word being installed ON THE SYSTEM).
                //
                try
                {
                    System.Diagnostics.Process.Start(openFileDialog1.FileName);
                }
                catch
                {
                    MessageBox.Show("This computer does not have an appropriate viewer for this document '" + Path.GetFileName(openFileDialog1.FileName) + "'.");
                }

            }
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Disposes the designer components, which include the three timers and the queue context
        /// menu, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and wiring. Of the timers, timerIdle and timerUpdate tick every
        /// 1000 ms but start only in FormMain_Load, while timerChecks is enabled here with a 30000
        /// ms interval. The grid edits on cell entry, with the capillary and well columns
        /// read-only. The well scroll bar uses LargeChange 12, matching one plate row.
        /// btnShowDemo's click runs the drill handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.statusStrip1 = new StatusStrip();
            this._statusLabelInterlock = new ToolStripStatusLabel();
            this._statusLabelVoltage = new ToolStripStatusLabel();
            this._statusLabelCurrent = new ToolStripStatusLabel();
            this._statusLabelPressure = new ToolStripStatusLabel();
            this.labLED = new ToolStripStatusLabel();
            this.labVent = new ToolStripStatusLabel();
            this.labWaste = new ToolStripStatusLabel();
            this._statusLabelStage = new ToolStripStatusLabel();
            this.labGeneral = new ToolStripStatusLabel();
            this.labCapArrayRunCount = new ToolStripStatusLabel();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.selectDatabaseToolStripMenuItem = new ToolStripMenuItem();
            this.fileManagerToolStripMenuItem = new ToolStripMenuItem();
            this.pROSizeToolStripMenuItem = new ToolStripMenuItem();
            this.logOutToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.adminToolStripMenuItem = new ToolStripMenuItem();
            this.changePasswordToolStripMenuItem = new ToolStripMenuItem();
            this.userMaintenanceToolStripMenuItem = new ToolStripMenuItem();
            this.archivePurgeDatabaseToolStripMenuItem = new ToolStripMenuItem();
            this.configurationToolStripMenuItem = new ToolStripMenuItem();
            this.resultsReportSetupToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.eventReportToolStripMenuItem = new ToolStripMenuItem();
            this.errorReportToolStripMenuItem = new ToolStripMenuItem();
            this.talveVioConfigToolStripMenuItem = new ToolStripMenuItem();
            this.utilitiesToolStripMenuItem = new ToolStripMenuItem();
            this.capillaryAlignmentToolStripMenuItem = new ToolStripMenuItem();
            this.methodEditorToolStripMenuItem = new ToolStripMenuItem();
            this.hardwareIOToolStripMenuItem = new ToolStripMenuItem();
            this.purgeToolStripMenuItem = new ToolStripMenuItem();
            this.solutionLevelsToolStripMenuItem = new ToolStripMenuItem();
            this.cleanResVentValveMenuItem = new ToolStripMenuItem();
            this.resultsDashboardToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.usersManualToolStripMenuItem = new ToolStripMenuItem();
            this.tutorialvideosToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.aboutFirmwareToolStripMenuItem = new ToolStripMenuItem();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.panel2 = new Panel();
            this.panel4 = new Panel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.contextMenuQueue = new ContextMenuStrip(this.components);
            this.insertPauseToolStripMenuItem = new ToolStripMenuItem();
            this.insertPrimeToolStripMenuItem = new ToolStripMenuItem();
            this.toolStrip3 = new ToolStrip();
            this.toolStripLabel3 = new ToolStripLabel();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.btnRun = new ToolStripButton();
            this.btnPause = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btnClearQueue = new ToolStripButton();
            this.panel5 = new Panel();
            this.GBoxLevels = new GroupBox();
            this.labGel2 = new Label();
            this.labGel1 = new Label();
            this.labWaste1 = new Label();
            this.labCond = new Label();
            this.tankGel2 = new NationalInstruments.UI.WindowsForms.Tank();
            this.tankWaste = new NationalInstruments.UI.WindowsForms.Tank();
            this.tankGel1 = new NationalInstruments.UI.WindowsForms.Tank();
            this.tankCond = new NationalInstruments.UI.WindowsForms.Tank();
            this.linkEditSep1 = new LinkLabel();
            this.linkRunRow = new LinkLabel();
            this.labSelectRow = new Label();
            this.linkCondMethod = new LinkLabel();
            this.linkRunCond = new LinkLabel();
            this.label3 = new Label();
            this.linkEditSep2 = new LinkLabel();
            this.linkRunTray = new LinkLabel();
            this.labSelectTray = new Label();
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.panel7 = new Panel();
            this.panel8 = new Panel();
            this.dataGridSamples = new DataGridView();
            this._colCapillary = new DataGridViewTextBoxColumn();
            this.colWell = new DataGridViewTextBoxColumn();
            this._colSampleID = new DataGridViewTextBoxColumn();
            this.vScrollBar1 = new VScrollBar();
            this.linkResetTray = new LinkLabel();
            this.linkSaveTray = new LinkLabel();
            this.linkResetSampData = new LinkLabel();
            this.linkSaveData = new LinkLabel();
            this.linkLoadData = new LinkLabel();
            this.panel6 = new Panel();
            this.labMethodError = new Label();
            this.ctrlSelectSample1 = new CtrlSelectSample3();
            this.toolStrip1 = new ToolStrip();
            this.btnHome = new ToolStripButton();
            this.btnBuffer = new ToolStripButton();
            this.btnStow = new ToolStripButton();
            this.btnDrawerOut = new ToolStripButton();
            this.btnShowDemo = new ToolStripButton();
            this.tabPage2 = new TabPage();
            this.ctrlRunMethod1 = new ctrlRunMethod();
            this.timerIdle = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.timerChecks = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.contextMenuQueue.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.GBoxLevels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tankGel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankWaste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankGel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankCond)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSamples)).BeginInit();
            this.panel6.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this._statusLabelInterlock,
            this._statusLabelVoltage,
            this._statusLabelCurrent,
            this._statusLabelPressure,
            this.labLED,
            this.labVent,
            this.labWaste,
            this._statusLabelStage,
            this.labGeneral,
            this.labCapArrayRunCount});
            this.statusStrip1.Location = new Point(0, 725);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(832, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // _statusLabelInterlock
            // 
            this._statusLabelInterlock.Image = ((Image)(resources.GetObject("_statusLabelInterlock.Image")));
            this._statusLabelInterlock.ImageTransparentColor = Color.White;
            this._statusLabelInterlock.Name = "_statusLabelInterlock";
            this._statusLabelInterlock.Size = new Size(88, 17);
            this._statusLabelInterlock.Text = "Hood: Open";
            this._statusLabelInterlock.Visible = false;
            // 
            // _statusLabelVoltage
            // 
            this._statusLabelVoltage.Image = ((Image)(resources.GetObject("_statusLabelVoltage.Image")));
            this._statusLabelVoltage.ImageTransparentColor = Color.White;
            this._statusLabelVoltage.Name = "_statusLabelVoltage";
            this._statusLabelVoltage.Size = new Size(91, 17);
            this._statusLabelVoltage.Text = "Voltage: 0 kV";
            this._statusLabelVoltage.MouseDown += new MouseEventHandler(this._statusLabelVoltage_MouseDown);
            this._statusLabelVoltage.MouseLeave += new EventHandler(this._statusLabelVoltage_MouseLeave);
            // 
            // _statusLabelCurrent
            // 
            this._statusLabelCurrent.Image = ((Image)(resources.GetObject("_statusLabelCurrent.Image")));
            this._statusLabelCurrent.ImageTransparentColor = Color.White;
            this._statusLabelCurrent.Name = "_statusLabelCurrent";
            this._statusLabelCurrent.Size = new Size(97, 17);
            this._statusLabelCurrent.Text = "Current: 0 mA";
            this._statusLabelCurrent.MouseDown += new MouseEventHandler(this._statusLabelCurrent_MouseDown);
            this._statusLabelCurrent.MouseLeave += new EventHandler(this._statusLabelCurrent_MouseLeave);
            // 
            // _statusLabelPressure
            // 
            this._statusLabelPressure.Image = ((Image)(resources.GetObject("_statusLabelPressure.Image")));
            this._statusLabelPressure.ImageTransparentColor = Color.White;
            this._statusLabelPressure.Name = "_statusLabelPressure";
            this._statusLabelPressure.Size = new Size(104, 17);
            this._statusLabelPressure.Text = "Pressure: 10 PSI";
            this._statusLabelPressure.MouseDown += new MouseEventHandler(this._statusLabelPressure_MouseDown);
            this._statusLabelPressure.MouseLeave += new EventHandler(this._statusLabelPressure_MouseLeave);
            // 
            // labLED
            // 
            this.labLED.ActiveLinkColor = Color.Blue;
            this.labLED.Image = Properties.Resources.Led_None;
            this.labLED.ImageTransparentColor = Color.White;
            this.labLED.Name = "labLED";
            this.labLED.Size = new Size(65, 17);
            this.labLED.Text = "LED-NC";
            this.labLED.ToolTipText = "LED On/Off status";
            this.labLED.Visible = false;
            // 
            // labVent
            // 
            this.labVent.Image = Properties.Resources.Valve_Open;
            this.labVent.ImageTransparentColor = Color.White;
            this.labVent.Name = "labVent";
            this.labVent.Size = new Size(88, 17);
            this.labVent.Text = "Vent: Open  ";
            this.labVent.ToolTipText = "Vent valve open/closed status";
            // 
            // labWaste
            // 
            this.labWaste.Image = Properties.Resources.Valve_Closed;
            this.labWaste.ImageTransparentColor = Color.White;
            this.labWaste.Name = "labWaste";
            this.labWaste.Size = new Size(97, 17);
            this.labWaste.Text = "Waste: Closed";
            this.labWaste.ToolTipText = "Waste valve open/closed status";
            // 
            // _statusLabelStage
            // 
            this._statusLabelStage.Image = ((Image)(resources.GetObject("_statusLabelStage.Image")));
            this._statusLabelStage.ImageTransparentColor = Color.White;
            this._statusLabelStage.Name = "_statusLabelStage";
            this._statusLabelStage.Size = new Size(58, 17);
            this._statusLabelStage.Text = "Stage: ";
            // 
            // labGeneral
            // 
            this.labGeneral.ActiveLinkColor = Color.ForestGreen;
            this.labGeneral.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.labGeneral.ForeColor = Color.Red;
            this.labGeneral.Name = "labGeneral";
            this.labGeneral.Size = new Size(197, 17);
            this.labGeneral.Spring = true;
            // 
            // labCapArrayRunCount
            // 
            this.labCapArrayRunCount.Name = "labCapArrayRunCount";
            this.labCapArrayRunCount.Size = new Size(85, 17);
            this.labCapArrayRunCount.Text = "Capillary Runs:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.adminToolStripMenuItem,
            this.utilitiesToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(832, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.selectDatabaseToolStripMenuItem,
            this.fileManagerToolStripMenuItem,
            this.pROSizeToolStripMenuItem,
            this.logOutToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // selectDatabaseToolStripMenuItem
            // 
            this.selectDatabaseToolStripMenuItem.Name = "selectDatabaseToolStripMenuItem";
            this.selectDatabaseToolStripMenuItem.Size = new Size(156, 22);
            this.selectDatabaseToolStripMenuItem.Text = "&Select Database";
            this.selectDatabaseToolStripMenuItem.Click += new EventHandler(this.selectDatabaseToolStripMenuItem_Click);
            // 
            // fileManagerToolStripMenuItem
            // 
            this.fileManagerToolStripMenuItem.Name = "fileManagerToolStripMenuItem";
            this.fileManagerToolStripMenuItem.Size = new Size(156, 22);
            this.fileManagerToolStripMenuItem.Text = "&File Manager";
            this.fileManagerToolStripMenuItem.Click += new EventHandler(this.fileManagerToolStripMenuItem_Click);
            // 
            // pROSizeToolStripMenuItem
            // 
            this.pROSizeToolStripMenuItem.Name = "pROSizeToolStripMenuItem";
            this.pROSizeToolStripMenuItem.Size = new Size(156, 22);
            this.pROSizeToolStripMenuItem.Text = "&PROSize";
            this.pROSizeToolStripMenuItem.Click += new EventHandler(this.pROSizeToolStripMenuItem_Click);
            // 
            // logOutToolStripMenuItem
            // 
            this.logOutToolStripMenuItem.Name = "logOutToolStripMenuItem";
            this.logOutToolStripMenuItem.Size = new Size(156, 22);
            this.logOutToolStripMenuItem.Text = "&Logout";
            this.logOutToolStripMenuItem.Click += new EventHandler(this.LogOutToolStripMenuItemClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(153, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(156, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // adminToolStripMenuItem
            // 
            this.adminToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.changePasswordToolStripMenuItem,
            this.userMaintenanceToolStripMenuItem,
            this.archivePurgeDatabaseToolStripMenuItem,
            this.configurationToolStripMenuItem,
            this.resultsReportSetupToolStripMenuItem,
            this.toolStripMenuItem1,
            this.eventReportToolStripMenuItem,
            this.errorReportToolStripMenuItem,
            this.talveVioConfigToolStripMenuItem});
            this.adminToolStripMenuItem.Name = "adminToolStripMenuItem";
            this.adminToolStripMenuItem.Size = new Size(55, 20);
            this.adminToolStripMenuItem.Text = "&Admin";
            // 
            // changePasswordToolStripMenuItem
            // 
            this.changePasswordToolStripMenuItem.Name = "changePasswordToolStripMenuItem";
            this.changePasswordToolStripMenuItem.Size = new Size(212, 22);
            this.changePasswordToolStripMenuItem.Text = "Change &Password";
            this.changePasswordToolStripMenuItem.Click += new EventHandler(this.changePasswordToolStripMenuItem_Click);
            // 
            // userMaintenanceToolStripMenuItem
            // 
            this.userMaintenanceToolStripMenuItem.Name = "userMaintenanceToolStripMenuItem";
            this.userMaintenanceToolStripMenuItem.Size = new Size(212, 22);
            this.userMaintenanceToolStripMenuItem.Text = "&User Maintenance";
            this.userMaintenanceToolStripMenuItem.Click += new EventHandler(this.userMaintenanceToolStripMenuItem_Click);
            // 
            // archivePurgeDatabaseToolStripMenuItem
            // 
            this.archivePurgeDatabaseToolStripMenuItem.Name = "archivePurgeDatabaseToolStripMenuItem";
            this.archivePurgeDatabaseToolStripMenuItem.Size = new Size(212, 22);
            this.archivePurgeDatabaseToolStripMenuItem.Text = "&Archive && Purge Database";
            this.archivePurgeDatabaseToolStripMenuItem.Click += new EventHandler(this.archivePurgeDatabaseToolStripMenuItem_Click);
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Size = new Size(212, 22);
            this.configurationToolStripMenuItem.Text = "&Configuration";
            this.configurationToolStripMenuItem.Click += new EventHandler(this.configurationToolStripMenuItem_Click);
            // 
            // resultsReportSetupToolStripMenuItem
            // 
            this.resultsReportSetupToolStripMenuItem.Name = "resultsReportSetupToolStripMenuItem";
            this.resultsReportSetupToolStripMenuItem.Size = new Size(212, 22);
            this.resultsReportSetupToolStripMenuItem.Text = "&Results Report Setup";
            this.resultsReportSetupToolStripMenuItem.Click += new EventHandler(this.resultsReportSetupToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(209, 6);
            // 
            // eventReportToolStripMenuItem
            // 
            this.eventReportToolStripMenuItem.Name = "eventReportToolStripMenuItem";
            this.eventReportToolStripMenuItem.Size = new Size(212, 22);
            this.eventReportToolStripMenuItem.Text = "Event &Report";
            this.eventReportToolStripMenuItem.Click += new EventHandler(this.eventReportToolStripMenuItem_Click);
            // 
            // errorReportToolStripMenuItem
            // 
            this.errorReportToolStripMenuItem.Name = "errorReportToolStripMenuItem";
            this.errorReportToolStripMenuItem.Size = new Size(212, 22);
            this.errorReportToolStripMenuItem.Text = "&Error Report";
            this.errorReportToolStripMenuItem.Click += new EventHandler(this.errorReportToolStripMenuItem_Click);
            // 
            // talveVioConfigToolStripMenuItem
            // 
            this.talveVioConfigToolStripMenuItem.Name = "talveVioConfigToolStripMenuItem";
            this.talveVioConfigToolStripMenuItem.Size = new Size(212, 22);
            this.talveVioConfigToolStripMenuItem.Text = "A&dvanCE Config";
            this.talveVioConfigToolStripMenuItem.Click += new EventHandler(this.talveVioConfigToolStripMenuItem_Click);
            // 
            // utilitiesToolStripMenuItem
            // 
            this.utilitiesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.capillaryAlignmentToolStripMenuItem,
            this.methodEditorToolStripMenuItem,
            this.hardwareIOToolStripMenuItem,
            this.purgeToolStripMenuItem,
            this.solutionLevelsToolStripMenuItem,
            this.cleanResVentValveMenuItem,
            this.resultsDashboardToolStripMenuItem});
            this.utilitiesToolStripMenuItem.Name = "utilitiesToolStripMenuItem";
            this.utilitiesToolStripMenuItem.Size = new Size(58, 20);
            this.utilitiesToolStripMenuItem.Text = "&Utilities";
            // 
            // capillaryAlignmentToolStripMenuItem
            // 
            this.capillaryAlignmentToolStripMenuItem.Name = "capillaryAlignmentToolStripMenuItem";
            this.capillaryAlignmentToolStripMenuItem.Size = new Size(213, 22);
            this.capillaryAlignmentToolStripMenuItem.Text = "&Capillary Alignment...";
            this.capillaryAlignmentToolStripMenuItem.Click += new EventHandler(this.capillaryAlignmentToolStripMenuItem_Click);
            // 
            // methodEditorToolStripMenuItem
            // 
            this.methodEditorToolStripMenuItem.Name = "methodEditorToolStripMenuItem";
            this.methodEditorToolStripMenuItem.Size = new Size(213, 22);
            this.methodEditorToolStripMenuItem.Text = "&Method Editor...";
            this.methodEditorToolStripMenuItem.Click += new EventHandler(this.methodEditorToolStripMenuItem_Click);
            // 
            // hardwareIOToolStripMenuItem
            // 
            this.hardwareIOToolStripMenuItem.Name = "hardwareIOToolStripMenuItem";
            this.hardwareIOToolStripMenuItem.Size = new Size(213, 22);
            this.hardwareIOToolStripMenuItem.Text = "&Hardware I/O...";
            this.hardwareIOToolStripMenuItem.Click += new EventHandler(this.hardwareIOToolStripMenuItem_Click);
            // 
            // purgeToolStripMenuItem
            // 
            this.purgeToolStripMenuItem.Name = "purgeToolStripMenuItem";
            this.purgeToolStripMenuItem.Size = new Size(213, 22);
            this.purgeToolStripMenuItem.Text = "&Prime...";
            this.purgeToolStripMenuItem.ToolTipText = "Pump the selected solution through the tubes to the waste container.";
            this.purgeToolStripMenuItem.Click += new EventHandler(this.primeToolStripMenuItem_Click);
            // 
            // solutionLevelsToolStripMenuItem
            // 
            this.solutionLevelsToolStripMenuItem.Name = "solutionLevelsToolStripMenuItem";
            this.solutionLevelsToolStripMenuItem.Size = new Size(213, 22);
            this.solutionLevelsToolStripMenuItem.Text = "Solution &Levels";
            this.solutionLevelsToolStripMenuItem.Click += new EventHandler(this.SolutionLevelsToolStripMenuItemClick);
            // 
            // cleanResVentValveMenuItem
            // 
            this.cleanResVentValveMenuItem.Name = "cleanResVentValveMenuItem";
            this.cleanResVentValveMenuItem.Size = new Size(213, 22);
            this.cleanResVentValveMenuItem.Text = "Clean Reservoir &Vent Valve";
            this.cleanResVentValveMenuItem.Click += new EventHandler(this.cleanResVentValveMenuItem_Click);
            // 
            // resultsDashboardToolStripMenuItem
            // 
            this.resultsDashboardToolStripMenuItem.Name = "resultsDashboardToolStripMenuItem";
            this.resultsDashboardToolStripMenuItem.Size = new Size(213, 22);
            this.resultsDashboardToolStripMenuItem.Text = "&Results Dashboard...";
            this.resultsDashboardToolStripMenuItem.Click += new EventHandler(this.resultsDashboardToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.usersManualToolStripMenuItem,
            this.tutorialvideosToolStripMenuItem,
            this.toolStripMenuItem2,
            this.aboutToolStripMenuItem,
            this.aboutFirmwareToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // usersManualToolStripMenuItem
            // 
            this.usersManualToolStripMenuItem.Name = "usersManualToolStripMenuItem";
            this.usersManualToolStripMenuItem.Size = new Size(159, 22);
            this.usersManualToolStripMenuItem.Text = "&User's Manual";
            // 
            // tutorialvideosToolStripMenuItem
            // 
            this.tutorialvideosToolStripMenuItem.Name = "tutorialvideosToolStripMenuItem";
            this.tutorialvideosToolStripMenuItem.Size = new Size(159, 22);
            this.tutorialvideosToolStripMenuItem.Text = "Tutorial &videos";
            this.tutorialvideosToolStripMenuItem.Click += new EventHandler(this.tutorialvideosToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(156, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new Size(159, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // aboutFirmwareToolStripMenuItem
            // 
            this.aboutFirmwareToolStripMenuItem.Name = "aboutFirmwareToolStripMenuItem";
            this.aboutFirmwareToolStripMenuItem.Size = new Size(159, 22);
            this.aboutFirmwareToolStripMenuItem.Text = "About &Firmware";
            this.aboutFirmwareToolStripMenuItem.Click += new EventHandler(this.aboutFirmwareToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(832, 701);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.toolStrip1);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(824, 675);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Operation";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 391);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(818, 281);
            this.panel2.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.flowLayoutPanel1);
            this.panel4.Controls.Add(this.toolStrip3);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(316, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(498, 277);
            this.panel4.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AllowDrop = true;
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = Color.White;
            this.flowLayoutPanel1.ContextMenuStrip = this.contextMenuQueue;
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(0, 38);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(498, 239);
            this.flowLayoutPanel1.TabIndex = 2;
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.ControlAdded += new ControlEventHandler(this.flowLayoutPanel1_ControlAdded);
            this.flowLayoutPanel1.DragDrop += new DragEventHandler(this.flowLayoutPanel1_DragDrop);
            this.flowLayoutPanel1.DragEnter += new DragEventHandler(this.flowLayoutPanel1_DragEnter);
            // 
            // contextMenuQueue
            // 
            this.contextMenuQueue.Items.AddRange(new ToolStripItem[] {
            this.insertPauseToolStripMenuItem,
            this.insertPrimeToolStripMenuItem});
            this.contextMenuQueue.Name = "contextMenuQueue";
            this.contextMenuQueue.Size = new Size(138, 48);
            // 
            // insertPauseToolStripMenuItem
            // 
            this.insertPauseToolStripMenuItem.Name = "insertPauseToolStripMenuItem";
            this.insertPauseToolStripMenuItem.Size = new Size(137, 22);
            this.insertPauseToolStripMenuItem.Text = "&Insert Pause";
            this.insertPauseToolStripMenuItem.Click += new EventHandler(this.insertPauseToolStripMenuItem_Click);
            // 
            // insertPrimeToolStripMenuItem
            // 
            this.insertPrimeToolStripMenuItem.Name = "insertPrimeToolStripMenuItem";
            this.insertPrimeToolStripMenuItem.Size = new Size(137, 22);
            this.insertPrimeToolStripMenuItem.Text = "Insert &Prime";
            this.insertPrimeToolStripMenuItem.Click += new EventHandler(this.insertPrimeToolStripMenuItem_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.BackColor = SystemColors.ActiveCaption;
            this.toolStrip3.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip3.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel3,
            this.toolStripSeparator3,
            this.btnRun,
            this.btnPause,
            this.toolStripSeparator2,
            this.btnClearQueue});
            this.toolStrip3.Location = new Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new Size(498, 38);
            this.toolStrip3.TabIndex = 1;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.ForeColor = Color.Black;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(87, 35);
            this.toolStripLabel3.Text = "Method Queue";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 38);
            // 
            // btnRun
            // 
            this.btnRun.Alignment = ToolStripItemAlignment.Right;
            this.btnRun.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRun.Image = Properties.Resources.BtnRun_B;
            this.btnRun.ImageScaling = ToolStripItemImageScaling.None;
            this.btnRun.ImageTransparentColor = Color.White;
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new Size(34, 35);
            this.btnRun.Text = "Start";
            this.btnRun.ToolTipText = "Start running the methods on the queue.";
            this.btnRun.Click += new EventHandler(this.btnRun_Click);
            // 
            // btnPause
            // 
            this.btnPause.Alignment = ToolStripItemAlignment.Right;
            this.btnPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnPause.Enabled = false;
            this.btnPause.Image = Properties.Resources.BtnPause_B;
            this.btnPause.ImageScaling = ToolStripItemImageScaling.None;
            this.btnPause.ImageTransparentColor = Color.White;
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new Size(34, 35);
            this.btnPause.Text = "Pause";
            this.btnPause.ToolTipText = "Pause running after the current job.";
            this.btnPause.Click += new EventHandler(this.btnPause_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 38);
            // 
            // btnClearQueue
            // 
            this.btnClearQueue.Alignment = ToolStripItemAlignment.Right;
            this.btnClearQueue.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnClearQueue.Image = Properties.Resources.BtnClearList_B;
            this.btnClearQueue.ImageScaling = ToolStripItemImageScaling.None;
            this.btnClearQueue.ImageTransparentColor = Color.Blue;
            this.btnClearQueue.Name = "btnClearQueue";
            this.btnClearQueue.Size = new Size(34, 35);
            this.btnClearQueue.Text = "Clear";
            this.btnClearQueue.ToolTipText = "Clear the method queue";
            this.btnClearQueue.Click += new EventHandler(this.BtnClearQueueClick);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.GBoxLevels);
            this.panel5.Controls.Add(this.linkEditSep1);
            this.panel5.Controls.Add(this.linkRunRow);
            this.panel5.Controls.Add(this.labSelectRow);
            this.panel5.Controls.Add(this.linkCondMethod);
            this.panel5.Controls.Add(this.linkRunCond);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.linkEditSep2);
            this.panel5.Controls.Add(this.linkRunTray);
            this.panel5.Controls.Add(this.labSelectTray);
            this.panel5.Dock = DockStyle.Left;
            this.panel5.Location = new Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(316, 277);
            this.panel5.TabIndex = 1;
            // 
            // GBoxLevels
            // 
            this.GBoxLevels.Controls.Add(this.labGel2);
            this.GBoxLevels.Controls.Add(this.labGel1);
            this.GBoxLevels.Controls.Add(this.labWaste1);
            this.GBoxLevels.Controls.Add(this.labCond);
            this.GBoxLevels.Controls.Add(this.tankGel2);
            this.GBoxLevels.Controls.Add(this.tankWaste);
            this.GBoxLevels.Controls.Add(this.tankGel1);
            this.GBoxLevels.Controls.Add(this.tankCond);
            this.GBoxLevels.Location = new Point(3, 147);
            this.GBoxLevels.Name = "GBoxLevels";
            this.GBoxLevels.Size = new Size(307, 141);
            this.GBoxLevels.TabIndex = 32;
            this.GBoxLevels.TabStop = false;
            this.GBoxLevels.Text = "Bottle Levels";
            // 
            // labGel2
            // 
            this.labGel2.Location = new Point(158, 16);
            this.labGel2.Name = "labGel2";
            this.labGel2.Size = new Size(62, 17);
            this.labGel2.TabIndex = 12;
            this.labGel2.Text = "0000";
            this.labGel2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labGel1
            // 
            this.labGel1.Location = new Point(86, 16);
            this.labGel1.Name = "labGel1";
            this.labGel1.Size = new Size(62, 17);
            this.labGel1.TabIndex = 11;
            this.labGel1.Text = "0000";
            this.labGel1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labWaste1
            // 
            this.labWaste1.Location = new Point(14, 16);
            this.labWaste1.Name = "labWaste1";
            this.labWaste1.Size = new Size(62, 17);
            this.labWaste1.TabIndex = 10;
            this.labWaste1.Text = "0000";
            this.labWaste1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labCond
            // 
            this.labCond.Location = new Point(230, 16);
            this.labCond.Name = "labCond";
            this.labCond.Size = new Size(62, 17);
            this.labCond.TabIndex = 9;
            this.labCond.Text = "0000";
            this.labCond.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tankGel2
            // 
            this.tankGel2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.tankGel2.Caption = "Gel 2";
            this.tankGel2.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            this.tankGel2.FillColor = Color.Blue;
            this.tankGel2.Location = new Point(158, 33);
            this.tankGel2.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.tankGel2.Name = "tankGel2";
            this.tankGel2.Range = new NationalInstruments.UI.Range(0D, 100D);
            this.tankGel2.Size = new Size(62, 93);
            this.tankGel2.TabIndex = 8;
            this.tankGel2.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "G5");
            // 
            // tankWaste
            // 
            this.tankWaste.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.tankWaste.Caption = "Waste";
            this.tankWaste.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            this.tankWaste.FillColor = Color.Yellow;
            this.tankWaste.Location = new Point(14, 33);
            this.tankWaste.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.tankWaste.Name = "tankWaste";
            this.tankWaste.Range = new NationalInstruments.UI.Range(0D, 100D);
            this.tankWaste.Size = new Size(62, 93);
            this.tankWaste.TabIndex = 7;
            this.tankWaste.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "G5");
            // 
            // tankGel1
            // 
            this.tankGel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.tankGel1.Caption = "Gel 1";
            this.tankGel1.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            this.tankGel1.FillColor = Color.Indigo;
            this.tankGel1.Location = new Point(86, 33);
            this.tankGel1.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.tankGel1.Name = "tankGel1";
            this.tankGel1.Range = new NationalInstruments.UI.Range(0D, 100D);
            this.tankGel1.Size = new Size(62, 93);
            this.tankGel1.TabIndex = 5;
            this.tankGel1.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "G5");
            // 
            // tankCond
            // 
            this.tankCond.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.tankCond.Caption = "Cond.";
            this.tankCond.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            this.tankCond.FillColor = Color.Red;
            this.tankCond.Location = new Point(230, 33);
            this.tankCond.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.tankCond.Name = "tankCond";
            this.tankCond.Range = new NationalInstruments.UI.Range(0D, 100D);
            this.tankCond.Size = new Size(62, 93);
            this.tankCond.TabIndex = 6;
            this.tankCond.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "G5");
            // 
            // linkEditSep1
            // 
            this.linkEditSep1.AutoSize = true;
            this.linkEditSep1.Location = new Point(123, 30);
            this.linkEditSep1.Name = "linkEditSep1";
            this.linkEditSep1.Size = new Size(72, 13);
            this.linkEditSep1.TabIndex = 28;
            this.linkEditSep1.TabStop = true;
            this.linkEditSep1.Text = "Edit method...";
            this.linkEditSep1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkEditSep1_LinkClicked);
            // 
            // linkRunRow
            // 
            this.linkRunRow.AutoSize = true;
            this.linkRunRow.Location = new Point(3, 29);
            this.linkRunRow.Name = "linkRunRow";
            this.linkRunRow.Size = new Size(71, 13);
            this.linkRunRow.TabIndex = 27;
            this.linkRunRow.TabStop = true;
            this.linkRunRow.Text = "Add to queue";
            this.linkRunRow.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkRunRow_LinkClicked);
            // 
            // labSelectRow
            // 
            this.labSelectRow.AutoSize = true;
            this.labSelectRow.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labSelectRow.Location = new Point(3, 9);
            this.labSelectRow.Name = "labSelectRow";
            this.labSelectRow.Size = new Size(147, 16);
            this.labSelectRow.TabIndex = 26;
            this.labSelectRow.Text = "Run Selected Group";
            // 
            // linkCondMethod
            // 
            this.linkCondMethod.AutoSize = true;
            this.linkCondMethod.Location = new Point(123, 131);
            this.linkCondMethod.Name = "linkCondMethod";
            this.linkCondMethod.Size = new Size(72, 13);
            this.linkCondMethod.TabIndex = 25;
            this.linkCondMethod.TabStop = true;
            this.linkCondMethod.Text = "Edit method...";
            this.linkCondMethod.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkCondMethod_LinkClicked);
            // 
            // linkRunCond
            // 
            this.linkRunCond.AutoSize = true;
            this.linkRunCond.Location = new Point(3, 130);
            this.linkRunCond.Name = "linkRunCond";
            this.linkRunCond.Size = new Size(71, 13);
            this.linkRunCond.TabIndex = 24;
            this.linkRunCond.TabStop = true;
            this.linkRunCond.Text = "Add to queue";
            this.linkRunCond.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkRunCond_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(3, 110);
            this.label3.Name = "label3";
            this.label3.Size = new Size(210, 16);
            this.label3.TabIndex = 23;
            this.label3.Text = "Capillary Array - Conditioning";
            // 
            // linkEditSep2
            // 
            this.linkEditSep2.AutoSize = true;
            this.linkEditSep2.Location = new Point(123, 81);
            this.linkEditSep2.Name = "linkEditSep2";
            this.linkEditSep2.Size = new Size(72, 13);
            this.linkEditSep2.TabIndex = 22;
            this.linkEditSep2.TabStop = true;
            this.linkEditSep2.Text = "Edit method...";
            this.linkEditSep2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkEditSep2_LinkClicked);
            // 
            // linkRunTray
            // 
            this.linkRunTray.AutoSize = true;
            this.linkRunTray.Location = new Point(3, 80);
            this.linkRunTray.Name = "linkRunTray";
            this.linkRunTray.Size = new Size(71, 13);
            this.linkRunTray.TabIndex = 21;
            this.linkRunTray.TabStop = true;
            this.linkRunTray.Text = "Add to queue";
            this.linkRunTray.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkRunTrayLinkClicked);
            // 
            // labSelectTray
            // 
            this.labSelectTray.AutoSize = true;
            this.labSelectTray.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labSelectTray.Location = new Point(3, 60);
            this.labSelectTray.Name = "labSelectTray";
            this.labSelectTray.Size = new Size(115, 16);
            this.labSelectTray.TabIndex = 20;
            this.labSelectTray.Text = "Run Entire Tray";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(3, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(818, 348);
            this.panel1.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(814, 344);
            this.panel3.TabIndex = 0;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.linkResetTray);
            this.panel7.Controls.Add(this.linkSaveTray);
            this.panel7.Controls.Add(this.linkResetSampData);
            this.panel7.Controls.Add(this.linkSaveData);
            this.panel7.Controls.Add(this.linkLoadData);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(316, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(498, 344);
            this.panel7.TabIndex = 11;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.dataGridSamples);
            this.panel8.Controls.Add(this.vScrollBar1);
            this.panel8.Dock = DockStyle.Top;
            this.panel8.Location = new Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(498, 318);
            this.panel8.TabIndex = 17;
            // 
            // dataGridSamples
            // 
            this.dataGridSamples.AllowUserToAddRows = false;
            this.dataGridSamples.AllowUserToDeleteRows = false;
            this.dataGridSamples.AllowUserToResizeRows = false;
            this.dataGridSamples.BackgroundColor = Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridSamples.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridSamples.ColumnHeadersHeight = 28;
            this.dataGridSamples.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridSamples.Columns.AddRange(new DataGridViewColumn[] {
            this._colCapillary,
            this.colWell,
            this._colSampleID});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridSamples.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridSamples.Dock = DockStyle.Fill;
            this.dataGridSamples.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridSamples.Location = new Point(0, 0);
            this.dataGridSamples.MultiSelect = false;
            this.dataGridSamples.Name = "dataGridSamples";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridSamples.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridSamples.RowHeadersVisible = false;
            dataGridViewCellStyle4.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridSamples.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridSamples.RowTemplate.Height = 24;
            this.dataGridSamples.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridSamples.Size = new Size(481, 318);
            this.dataGridSamples.StandardTab = true;
            this.dataGridSamples.TabIndex = 11;
            this.dataGridSamples.CellBeginEdit += new DataGridViewCellCancelEventHandler(this._dataGridView_CellBeginEdit);
            this.dataGridSamples.CellEndEdit += new DataGridViewCellEventHandler(this._dataGridView_CellEndEdit);
            this.dataGridSamples.CellMouseDown += new DataGridViewCellMouseEventHandler(this._dataGridView_CellMouseDown);
            this.dataGridSamples.KeyDown += new KeyEventHandler(this._dataGridView_KeyDown);
            this.dataGridSamples.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this._dataGridView_EditingControlShowing);
            // 
            // _colCapillary
            // 
            this._colCapillary.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this._colCapillary.DefaultCellStyle = dataGridViewCellStyle5;
            this._colCapillary.FillWeight = 90F;
            this._colCapillary.HeaderText = "Capillary";
            this._colCapillary.Name = "_colCapillary";
            this._colCapillary.ReadOnly = true;
            this._colCapillary.Width = 71;
            // 
            // colWell
            // 
            this.colWell.FillWeight = 60F;
            this.colWell.HeaderText = "Well";
            this.colWell.Name = "colWell";
            this.colWell.ReadOnly = true;
            this.colWell.Width = 60;
            // 
            // _colSampleID
            // 
            this._colSampleID.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this._colSampleID.HeaderText = "Sample ID";
            this._colSampleID.Name = "_colSampleID";
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = DockStyle.Right;
            this.vScrollBar1.LargeChange = 12;
            this.vScrollBar1.Location = new Point(481, 0);
            this.vScrollBar1.Maximum = 105;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new Size(17, 318);
            this.vScrollBar1.TabIndex = 13;
            this.vScrollBar1.Value = 1;
            this.vScrollBar1.Scroll += new ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // linkResetTray
            // 
            this.linkResetTray.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.linkResetTray.AutoSize = true;
            this.linkResetTray.Location = new Point(342, 324);
            this.linkResetTray.Name = "linkResetTray";
            this.linkResetTray.Size = new Size(55, 13);
            this.linkResetTray.TabIndex = 16;
            this.linkResetTray.TabStop = true;
            this.linkResetTray.Text = "Reset tray";
            this.linkResetTray.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkResetTray_LinkClicked);
            // 
            // linkSaveTray
            // 
            this.linkSaveTray.AutoSize = true;
            this.linkSaveTray.Location = new Point(97, 324);
            this.linkSaveTray.Name = "linkSaveTray";
            this.linkSaveTray.Size = new Size(56, 13);
            this.linkSaveTray.TabIndex = 15;
            this.linkSaveTray.TabStop = true;
            this.linkSaveTray.Text = "Save Tray";
            this.linkSaveTray.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLSaveTray_LinkClicked);
            // 
            // linkResetSampData
            // 
            this.linkResetSampData.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.linkResetSampData.AutoSize = true;
            this.linkResetSampData.Location = new Point(267, 324);
            this.linkResetSampData.Name = "linkResetSampData";
            this.linkResetSampData.Size = new Size(60, 13);
            this.linkResetSampData.TabIndex = 14;
            this.linkResetSampData.TabStop = true;
            this.linkResetSampData.Text = "Reset Row";
            this.linkResetSampData.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkResetSampData_LinkClicked);
            // 
            // linkSaveData
            // 
            this.linkSaveData.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.linkSaveData.AutoSize = true;
            this.linkSaveData.Enabled = false;
            this.linkSaveData.Location = new Point(159, 324);
            this.linkSaveData.Name = "linkSaveData";
            this.linkSaveData.Size = new Size(102, 13);
            this.linkSaveData.TabIndex = 13;
            this.linkSaveData.TabStop = true;
            this.linkSaveData.Text = "Save Selected Row";
            this.linkSaveData.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkSaveData_LinkClicked);
            // 
            // linkLoadData
            // 
            this.linkLoadData.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.linkLoadData.AutoSize = true;
            this.linkLoadData.Enabled = false;
            this.linkLoadData.Location = new Point(6, 324);
            this.linkLoadData.Name = "linkLoadData";
            this.linkLoadData.Size = new Size(85, 13);
            this.linkLoadData.TabIndex = 12;
            this.linkLoadData.TabStop = true;
            this.linkLoadData.Text = "Load From File...";
            this.linkLoadData.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLoadData_LinkClicked);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.labMethodError);
            this.panel6.Controls.Add(this.ctrlSelectSample1);
            this.panel6.Dock = DockStyle.Left;
            this.panel6.Location = new Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(316, 344);
            this.panel6.TabIndex = 13;
            // 
            // labMethodError
            // 
            this.labMethodError.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.labMethodError.BackColor = Color.White;
            this.labMethodError.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labMethodError.ForeColor = Color.Red;
            this.labMethodError.Location = new Point(6, 319);
            this.labMethodError.Name = "labMethodError";
            this.labMethodError.Size = new Size(307, 23);
            this.labMethodError.TabIndex = 13;
            this.labMethodError.Text = "label1";
            this.labMethodError.TextAlign = ContentAlignment.MiddleCenter;
            this.labMethodError.Visible = false;
            // 
            // ctrlSelectSample1
            // 
            this.ctrlSelectSample1.BackColor = Color.White;
            this.ctrlSelectSample1.BackgroundImageLayout = ImageLayout.Center;
            this.ctrlSelectSample1.BorderStyle = BorderStyle.Fixed3D;
            this.ctrlSelectSample1.ColorSelRows = Color.Aqua;
            this.ctrlSelectSample1.CurrentTabPreferences = default(TabPreferences);
            this.ctrlSelectSample1.CurrentVisualPreferences = null;
            this.ctrlSelectSample1.Dock = DockStyle.Top;
            this.ctrlSelectSample1.Location = new Point(0, 0);
            this.ctrlSelectSample1.Margin = new Padding(4);
            this.ctrlSelectSample1.Name = "ctrlSelectSample1";
            this.ctrlSelectSample1.SelectByColumn = false;
            this.ctrlSelectSample1.SelectedCols = new bool[12];
            this.ctrlSelectSample1.SelectedRows = new bool[8];
            this.ctrlSelectSample1.SelRow = ((short)(-1));
            this.ctrlSelectSample1.Size = new Size(316, 321);
            this.ctrlSelectSample1.TabIndex = 12;
            this.ctrlSelectSample1.TrayName = "";
            this.ctrlSelectSample1.SampleSelected += new EventHandler(this.ctrlSelectSample1_SampleSelected);
            this.ctrlSelectSample1.TrayVialSelected += new EventHandler(this.ctrlSelectSample1_TrayVialSelected);
            this.ctrlSelectSample1.ClearedSelection += new EventHandler(this.ctrlSelectSample1_ClearedSelection);
            this.ctrlSelectSample1.TraySelected += new EventHandler(this.ctrlSelectSample1_TraySelected);
            this.ctrlSelectSample1.TrayNameExited += new EventHandler(this.ctrlSelectSample1_TrayNameExited);
            this.ctrlSelectSample1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ctrlSelectSample1_PropertyChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = SystemColors.ActiveCaption;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnHome,
            this.btnBuffer,
            this.btnStow,
            this.btnDrawerOut,
            this.btnShowDemo});
            this.toolStrip1.Location = new Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(818, 40);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnHome
            // 
            this.btnHome.Image = Properties.Resources.Home;
            this.btnHome.ImageScaling = ToolStripItemImageScaling.None;
            this.btnHome.ImageTransparentColor = Color.Magenta;
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new Size(74, 37);
            this.btnHome.Text = "Park";
            this.btnHome.ToolTipText = "Park the stage";
            this.btnHome.Click += new EventHandler(this.btnHome_Click);
            // 
            // btnBuffer
            // 
            this.btnBuffer.Image = Properties.Resources.Buffer;
            this.btnBuffer.ImageScaling = ToolStripItemImageScaling.None;
            this.btnBuffer.ImageTransparentColor = Color.Magenta;
            this.btnBuffer.Name = "btnBuffer";
            this.btnBuffer.Size = new Size(83, 37);
            this.btnBuffer.Text = "Buffer";
            this.btnBuffer.ToolTipText = "Move the buffer solution to the capillary tips";
            this.btnBuffer.Click += new EventHandler(this.btnBuffer_Click);
            // 
            // btnStow
            // 
            this.btnStow.Image = Properties.Resources.Stow;
            this.btnStow.ImageScaling = ToolStripItemImageScaling.None;
            this.btnStow.ImageTransparentColor = Color.Magenta;
            this.btnStow.Name = "btnStow";
            this.btnStow.Size = new Size(78, 37);
            this.btnStow.Text = "Store";
            this.btnStow.ToolTipText = "Move the storage solution to the capillary tips";
            this.btnStow.Click += new EventHandler(this.btnStow_Click);
            // 
            // btnDrawerOut
            // 
            this.btnDrawerOut.Image = Properties.Resources.Actions_media_eject_25;
            this.btnDrawerOut.ImageScaling = ToolStripItemImageScaling.None;
            this.btnDrawerOut.ImageTransparentColor = Color.Blue;
            this.btnDrawerOut.Name = "btnDrawerOut";
            this.btnDrawerOut.Size = new Size(103, 37);
            this.btnDrawerOut.Text = "Drawer Out";
            this.btnDrawerOut.Visible = false;
            this.btnDrawerOut.Click += new EventHandler(this.btnDrawerOut_Click);
            // 
            // btnShowDemo
            // 
            this.btnShowDemo.Image = Properties.Resources._ButtonRun1;
            this.btnShowDemo.ImageTransparentColor = Color.Blue;
            this.btnShowDemo.Name = "btnShowDemo";
            this.btnShowDemo.Size = new Size(88, 37);
            this.btnShowDemo.Text = "ShowDemo";
            this.btnShowDemo.Visible = false;
            this.btnShowDemo.Click += new EventHandler(this.btnDrillSystem_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ctrlRunMethod1);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(824, 675);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Run Status";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ctrlRunMethod1
            // 
            this.ctrlRunMethod1.AutoRun = false;
            this.ctrlRunMethod1.Dock = DockStyle.Fill;
            this.ctrlRunMethod1.Location = new Point(3, 3);
            this.ctrlRunMethod1.Margin = new Padding(4);
            this.ctrlRunMethod1.Name = "ctrlRunMethod1";
            this.ctrlRunMethod1.Size = new Size(818, 669);
            this.ctrlRunMethod1.Status = TRunStatus.Ready;
            this.ctrlRunMethod1.TabIndex = 0;
            // 
            // timerIdle
            // 
            this.timerIdle.Interval = 1000;
            this.timerIdle.Tick += new EventHandler(this.timerIdle_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "AdvMethod";
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 1000;
            this.timerUpdate.Tick += new EventHandler(this.timerUpdate_Tick);
            // 
            // timerChecks
            // 
            this.timerChecks.Enabled = true;
            this.timerChecks.Interval = 30000;
            this.timerChecks.Tick += new EventHandler(this.timerChecks_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(832, 747);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new Size(718, 663);
            this.Name = "FormMain";
            this.Text = " ";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.FormMainFormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new EventHandler(this.FormMain_Load);
            this.Resize += new EventHandler(this.FormMain_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.contextMenuQueue.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.GBoxLevels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tankGel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankWaste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankGel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankCond)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSamples)).EndInit();
            this.panel6.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
