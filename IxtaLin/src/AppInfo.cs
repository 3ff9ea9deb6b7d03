/*
 * Brings the instrument up in a fixed order and then holds the shared hardware objects for the
 * rest of the program. Initialize reads the configuration, derives the data folders and works out
 * which devices are simulated. It then opens the USB boards, starts their logs, wraps each board
 * in a device module, sends each board a test command and checks the camera alignment, with a
 * progress dialog shown throughout. Every device module takes its board object from the fields
 * filled here, so the boards must exist before InitializePlatform runs. Connection problems are
 * collected in one list and shown once at the end, and Cleanup closes everything again; the
 * remaining helpers map between tray/row indexes and stage position values.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

using RALMENEX.Utility.Files;
using ClassLib_HW;
using ClassLib_HW.Camera;
using ClassLib_Utilities;

namespace IxtaLin
{
    /// <summary>
    /// All state is static, so there is one set of hardware objects per process; the device
    /// properties stay null until Initialize has run.
    /// </summary>
    public static class AppInfo
    {
        public const string APP_NAME = "Fragment Analyzer";

        /// <summary>
        /// Port indexes of the syringe pump valve; InitPump sets ReservoirPos to 1, which matches
        /// Reservoir here.
        /// </summary>
        public enum KloehnValvePositions
        {
            Waste = 0,
            Reservoir = 1,
            Conditioning = 2,
            Gel1 = 3,
            Gel2 = 4,
            PortF = 5,
        }

        /// <summary>
        /// Holds the newline-joined connection error text last built by showErrorLog.
        /// </summary>
        private static string errorMessage = "";
        public static readonly int[] NumCapOptions = new int[] { 96 };
        public static readonly char[] Tray48Cap = new char[] { 'A', 'E' };
        public static readonly char[] Tray24Cap = new char[] { 'A', 'C', 'E', 'G' };
        public static readonly char[] Tray12Cap = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H' };
        /// <summary>
        /// Captures the configuration value when the type loads; Initialize assigns it again after
        /// the configuration file has been read, and CapCount lets other code change it.
        /// </summary>
        private static int capCount = C_Config.numberOfCaps;

        private const string CmdGel1Vol = "GETGEL1VOL";
        private const string CmdGel2Vol = "GETGEL2VOL";
        private const string CmdCondVol = "GETCSVOL";
        private const string CmdWasteVol = "GETWASTEVOL";

        // Default variable values
        private static int capLength = C_Config.capLength;
        private static short numSampTrays = 1;

        public static CIniFile Configfile = new CIniFile(); // Declare a new INI file object

        // Hardware Modules
        private static CameraDevice camera;
        private static clsLEDBase blueLED;
        private static clsHVBase hvSupply;
        private static clsValveBase valveResVent;
        private static clsValveBase valveWaste;
        private static clsKloehnBase syringPump;
        private static clsPressureBase pressTrans;
        private static clsMotorsBase stage;
        private static clsAutomationInterface automationInterface;

        // HW Simulation settings
        private static bool SimCam;
        /// <summary>
        /// SimIO acts as a master switch: InitSimInfo ORs it into every per-device flag except
        /// SimCam, so with SimIO set no board is opened and every module is a simulated base class.
        /// </summary>
        private static bool SimIO;
        private static bool SimHV;
        private static bool SimVlvResVent;
        private static bool SimVlvWst;
        private static bool SimPump;
        private static bool SimLED;
        private static bool SimPress;
        private static bool SimStage;

        public static string HW_Version = "[Not found]";

        #region Public Accessors

        /// <summary>
        /// Set by CheckAlignment, or by callers through AlignmentOK; stays false until an alignment
        /// check passes.
        /// </summary>
        private static bool alignmentOk = false;
        public static bool AlignmentOK
        {
            get { return alignmentOk; }
            set { alignmentOk = value; }
        }

        /// <summary>
        /// Becomes true only when InitializePlatform creates every module without an exception.
        /// </summary>
        private static bool initialized = false;
        public static bool Initialized
        {
            get { return initialized; }
        }

        // Common/Shared Board Access
        private static clsFTDI boardPump = null;
        /// <summary>
        /// A board handle stays null when its device is simulated or SimIO is set; the Connected
        /// properties below check for null before asking the board.
        /// </summary>
        private static clsFTDI boardStage = null;
        private static clsFTDI boardHV = null;
        private static clsFTDI boardPrs = null;

        public static clsFTDI BoardHV { get { return boardHV; } }
        public static clsFTDI BoardPump { get { return boardPump; } }
        public static clsFTDI BoardStage { get { return boardStage; } }
        public static clsFTDI BoardPrs { get { return boardPrs; } }

        // Board names
        private const string BdNameStage = "RALMENEX Stage";
        private const string BdNamePump = "RALMENEX Pump";
        private const string BdNameHV = "RALMENEX High Voltage";
        private const string BdPressure = "RALMENEX Pressure";

        public static CameraDevice Camera { get { return camera; } }

        /// <summary>
        /// This variable holds the number of capillaries currently being used
        /// </summary>
        public static int CapCount
        {
            get { return capCount; }
            set { capCount = value; }
        }
        public static short NumSampTrays
        {
            get { return numSampTrays; }
        }

        public static clsLEDBase LEDBlue { get { return blueLED; } }
        public static clsHVBase HvSupply { get { return hvSupply; } }
        public static clsValveBase ValveResVent { get { return valveResVent; } }
        public static clsValveBase ValveWaste { get { return valveWaste; } }
        public static clsKloehnBase SyringePump { get { return syringPump; } }
        public static clsPressureBase PressTrans { get { return pressTrans; } }
        public static clsMotorsBase Stage { get { return stage; } }
        public static clsAutomationInterface AutomationInterface { get { return automationInterface; } }

        /// <summary>
        /// Tray names in the same order as the tray blocks of stageNames, so the index of a name
        /// here is the tray index that GetAbsStagePos expects; getTrayNumberFromName relies on this
        /// order.
        /// </summary>
        private static string[] trayNames = new string[] { "Buffer", "Waste", "Marker", "Storage", "Sample Tray 1" };
        /// <summary>
        /// Display names handed to the stage together with stageCommands. The two arrays are
        /// index-aligned with 49 entries each, so entry i here is shown for command i there, e.g.
        /// "Waste A" at index 9 pairs with "Tray2A".
        /// </summary>
        private static string[] stageNames = new string[]
        {
            "Park",
            "Buffer A", "Buffer B", "Buffer C", "Buffer D", "Buffer E", "Buffer F", "Buffer G", "Buffer H",
            "Waste A", "Waste B", "Waste C", "Waste D", "Waste E", "Waste F", "Waste G", "Waste H",
            "Marker A", "Marker B", "Marker C", "Marker D", "Marker E", "Marker F", "Marker G", "Marker H",
            "Storage, A", "Storage, B", "Storage, C", "Storage, D", "Storage, E", "Storage, F", "Storage, G", "Storage, H",
            "Samp. tray 1, A", "Samp. tray 1, B", "Samp. tray 1, C", "Samp. tray 1, D", "Samp. tray 1, E", "Samp. tray 1, F", "Samp. tray 1, G", "Samp. tray 1, H",
            "Out", "Out1", "Out2", "Out3", "Out4", "Out5", "In", "Selected Tray/Row"
        };
        /// <summary>
        /// Commands the stage module uses for each entry of stageNames; the final empty string
        /// pairs with "Selected Tray/Row".
        /// </summary>
        private static string[] stageCommands = new string[]
        {
            "Park",
            "Tray1A", "Tray1B", "Tray1C", "Tray1D", "Tray1E", "Tray1F", "Tray1G", "Tray1H",
            "Tray2A", "Tray2B", "Tray2C", "Tray2D", "Tray2E", "Tray2F", "Tray2G", "Tray2H",
            "Tray3A", "Tray3B", "Tray3C", "Tray3D", "Tray3E", "Tray3F", "Tray3G", "Tray3H",
            "Tray4A", "Tray4B", "Tray4C", "Tray4D", "Tray4E", "Tray4F", "Tray4G", "Tray4H",
            "Tray5A", "Tray5B", "Tray5C", "Tray5D", "Tray5E", "Tray5F", "Tray5G", "Tray5H",
            "Out", "Out1", "Out2", "Out3", "Out4", "Out5", "In", ""
        };

        public static string[] StageNames { get { return stageNames; } }
        public static string[] TrayNames { get { return trayNames; } }

        /// <summary>
        /// True when the board is open or when the device is simulated, so a simulated setup always
        /// reports itself as connected.
        /// </summary>
        public static bool HvConnected
        {
            get { return (boardHV != null && boardHV.Connected) || SimIO || SimHV; }
        }
        public static bool PumpConnected
        {
            get { return (boardPump != null && boardPump.Connected) || SimIO || SimPump; }
        }
        public static bool StageConnected
        {
            get { return (boardStage != null && boardStage.Connected) || SimIO || SimStage; }
        }
        public static bool PressureConnected
        {
            get { return (boardPrs != null && boardPrs.Connected) || SimIO || SimPress; }
        }

        #endregion

        #region Global Vars

        // File path definitions
        public static string AppDir = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar;
        /// <summary>
        /// These defaults are computed from the executable folder when the type loads; InitPaths
        /// replaces them with folders under the configured root.
        /// </summary>
        public static string DataPath = AppDir + "Data" + Path.DirectorySeparatorChar;        // where the electrophoresis data is stored
        public static string LogPath = AppDir + "Log" + Path.DirectorySeparatorChar;
        public static string MethodPath = AppDir + "Methods" + Path.DirectorySeparatorChar;
        /// <summary>
        /// Separation methods are kept in one folder per capillary length, e.g. a length of 50
        /// gives Methods\50cm\.
        /// </summary>
        public static string SepMethodPath = MethodPath + capLength.ToString() + "cm" + Path.DirectorySeparatorChar;
        public static string MaintReminderPath = AppDir + "MaintReminder.rtf";
        public static string CalPath = AppDir + "Ladders" + Path.DirectorySeparatorChar;
        public static string SampleDataPath = AppDir + "Samples" + Path.DirectorySeparatorChar;
        public static string DebugPath = AppDir + "Test" + Path.DirectorySeparatorChar;        // where any debugging files may be stored
        
        /// <summary>
        /// The alignment file sits next to the executable with the .oal extension, e.g. X.exe
        /// becomes X.oal; ExtOAFile can be used before its declaration because constants do not
        /// depend on initializer order.
        /// </summary>
        public static readonly string FS_Alignment = Path.ChangeExtension(Application.ExecutablePath, ExtOAFile);
        public static string DefSeparationMethod = SepMethodPath + "Default Separation" + ExtSepMtd;
        public static string DefConditioningMethod = MethodPath + "Default Conditioning" + ExtCndMtd;
        public static string DefRemoveCapillaries = MethodPath + "RemoveCapillaries" + ExtAdvMtd;

        public const string ExtSepMtd = ".mthds";      // file extensions
        public const string ExtCndMtd = ".mthdc";
        public const string ExtAdvMtd = ".mthd";
        public const string ExtSmpDtFile = ".psdt";
        public const string ExtOAFile = ".oal";

        // Help & Movies
        public static string ManualPath = AppDir + "User Manual" + Path.DirectorySeparatorChar;
        public static string VideosPath = AppDir + "Training Videos" + Path.DirectorySeparatorChar;

        // Language File
        public static readonly string LanguagePath = C_Config.langFile;

        // Boolean to determine if the language text is valid (in case labels were not updated)
        public static bool UseLanguageText = false;

        // Boolean to determine if method will be viewable only (world) or editable.
        public static bool ViewMethodOnly = true;

        #endregion

        private static FormWaitProgress frm = null;
        /// <summary>
        /// Filled by TestConnect during Initialize and shown all together by showErrorLog.
        /// </summary>
        private static List<string> connectErrors = new List<string>();

        #region Device Initialization

        // Initialize
        public static void Initialize()
        {
            // Initialize the dialog
            frm = new FormWaitProgress();
            string txt = ClassLib_Utilities.clsLanguage.GetText("Initializing");
            // GetText returns an empty string when the language file has no entry, so the English
            // text is kept in that case; every message below follows the same pattern.
            if (txt == string.Empty)
                txt = "Initializing";
            frm.SetTitle(txt);
            // The bar counts the steps of Initialize; each increment below is guarded so Value
            // never passes Maximum, even when InitializePlatform later narrows the range.
            frm.progressBar1.Maximum = 20;
            frm.progressBar1.Minimum = 0;
            frm.progressBar1.Value = 0;
            frm.btnCancel.Visible = false;
            frm.Show();

            // DoEvents lets the dialog paint, because all startup work runs on the UI thread.
            Application.DoEvents();

            // READ CONFIGURATION FILE
            // Read the configuration information from the .ini file. This call
            // will create the directory and configuration file if they do not presently exist.
            txt = ClassLib_Utilities.clsLanguage.GetText("Read Configuration");
            if (txt == string.Empty)
                txt = "Read Configuration";
            frm.SetMessage(txt);
            // The configuration must be read first: the paths, simulation flags, capillary
            // settings and board choices below all come from C_Config.
            C_Config.ReadConfiguration();
            if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
            {
                frm.progressBar1.Value++;
            }
            frm.Refresh();
            Application.DoEvents();

            // Set up the directories. This needs to be done before logging stuff.
            InitPaths();
            if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
            {
                frm.progressBar1.Value++;
            }

            // Simulation flags must be known before any board is opened, because each connection
            // below is skipped for a simulated device.
            InitSimInfo();
            if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
            {
                frm.progressBar1.Value++;
            }

            frm.Refresh();
            Application.DoEvents();

            // Check the capillary number and length.
            capCount = C_Config.numberOfCaps;
            // The field initializers took C_Config values when the type loaded, before
            // ReadConfiguration ran above, so they are assigned again here.
            HW_Version = C_Config._DeviceName;
            capLength = C_Config.capLength;

            // Create the Modules to communication with hardware
            // Communication with HV power supply
            if (!SimIO)
            {
                // Connect to HV Board
                txt = ClassLib_Utilities.clsLanguage.GetText("Connecting to HV Board");
                if (txt == string.Empty)
                    txt = "Connecting to HV Board";
                frm.SetMessage(txt);
                // A simulated HV supply leaves boardHV null, which TestConnect and SetBoardLogs
                // skip.
                if (!SimHV) boardHV = new clsFTDI(BdNameHV);

                if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
                {
                    frm.progressBar1.Value++;
                }
                frm.Refresh();
                Application.DoEvents();

                // Connect to Pump Board
                txt = ClassLib_Utilities.clsLanguage.GetText("Connecting to Pump Board");
                if (txt == string.Empty)
                    txt = "Connecting to Pump Board";
                frm.SetMessage(txt);
                // The pump board carries the syringe pump, both valves, the LED and optionally the
                // pressure sensor, so it is opened if any of these devices is real.
                if (!SimPump || !SimVlvResVent || !SimVlvWst || !SimLED || (!SimPress && C_Config.simPressPumpbd))
                    boardPump = new clsFTDI(BdNamePump);
                if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
                {
                    frm.progressBar1.Value++;
                }
                frm.Refresh();
                Application.DoEvents();

                // Communication with Pressure board
                txt = ClassLib_Utilities.clsLanguage.GetText("Connecting to Pressure Board");
                if (txt == string.Empty)
                    txt = "Connecting to Pressure Board";
                frm.SetMessage(txt);
                // With simPressPumpbd the pressure sensor is read through the pump board, so no
                // separate pressure board is opened; InitPressureTransduce makes the same choice.
                if (!SimPress && C_Config.simPressPumpbd == false)
                {
                    boardPrs = new clsFTDI(BdPressure);
                    // The baud rate is set only after a successful open.
                    if (boardPrs.Connected)
                        boardPrs.SetBaud(115200);
                }
                if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
                {
                    frm.progressBar1.Value++;
                }
                frm.Refresh();
                Application.DoEvents();

                txt = ClassLib_Utilities.clsLanguage.GetText("Connecting to Stage Board");
                if (txt == string.Empty)
                    txt = "Connecting to Stage Board";
                frm.SetMessage(txt);
                if (!SimStage)
                {
                    boardStage = new clsFTDI(BdNameStage);
                    boardStage.AckPause = 40;
                }
            }
            if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
            {
                frm.progressBar1.Value++;
            }
            frm.Refresh();
            Application.DoEvents();

            // Start the logging files
            txt = ClassLib_Utilities.clsLanguage.GetText("Initialize Logs");
            if (txt == string.Empty)
                txt = "Initialize Logs";
            frm.SetMessage(txt);
            // The logs need DebugPath from InitPaths and the board objects opened above, which is
            // why they start at this point.
            SetBoardLogs();
            if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
            {
                frm.progressBar1.Value++;
            }
            frm.Refresh();
            Application.DoEvents();

            // Create the hardware modules
            txt = ClassLib_Utilities.clsLanguage.GetText("Initialize Platform");
            if (txt == string.Empty)
                txt = "Initialize Platform";
            frm.SetMessage(txt);
            // Wraps the opened or null boards in device modules; exceptions inside are caught
            // there, so the board tests and camera check below still run.
            InitializePlatform();

            // A failed test adds a message to connectErrors; boards left null because they are
            // simulated produce no message.
            TestConnect(BoardHV, "HV Board");
            TestConnect(boardPump, "Pump Board");
            TestConnect(boardPrs, "Pressure Board");
            TestConnect(boardStage, "Stage Board");

            // Check alignment
            if (clsCameraConnect.Instance.Connect() == true)
            {
                // CheckAlignment reads the camera from clsCameraConnect.Instance, so it needs the
                // connection made just above; the message box appears only when the check fails.
                if (!CheckAlignment())
                {
                    txt = "Capillary alignment not valid";
                    string title = "AppInfo initialization";
                    string translated;

                    // Message and title are translated separately, each falling back to English
                    // when no translation exists.
                    if ((translated = ClassLib_Utilities.clsLanguage.GetText(txt)) != string.Empty)
                        txt = translated;
                    if ((translated = ClassLib_Utilities.clsLanguage.GetText(title)) != string.Empty)
                        title = translated;
                    MessageBox.Show(txt, title);
                }
                clsCameraConnect.Instance.Disconnect();
            }
            else
            {
                // Without a camera the alignment check is skipped and AlignmentOK keeps its
                // earlier value, which is false on a first start.
                txt = "Camera connection failed\n\nPlease shut down the software, unplug and re-plug USB cables into the computer, and then restart the software.\n\nIf the error persists, contact your support representative.";
                string title = "No camera connection";
                System.Windows.Forms.MessageBox.Show(txt, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                clsLog.ErrorLog("Device Connect", title);
            }

            // Jumps to full so the bar finishes even when steps were skipped under simulation.
            frm.progressBar1.Value = frm.progressBar1.Maximum;
            frm.Refresh();
            Application.DoEvents();

            // Connection errors are shown after the bar completes and before the dialog closes.
            showErrorLog();
           
            // Close the dialog
            frm.Close();
            // Resetting frm makes the Init helpers, which test frm for null, stop writing to the
            // closed dialog.
            frm = null;
        }

        /// <summary>
        /// Checks that an open board actually answers: it sends an unknown command and counts a
        /// reply containing "!" with no USB error as a working link. A null board returns false and
        /// records nothing; an unopened board records "connection failed"; an open board that
        /// answers wrongly records "com test failed" and is closed, so its status property turns
        /// false unless it is simulated.
        /// </summary>
        private static bool TestConnect(clsFTDI FTDXX_Usb, string BoardName)
        {
            bool success = false;
            string s;
            string board = BoardName;
            if (FTDXX_Usb != null)
            {
                if (FTDXX_Usb.Connected)
                {
                    // Send out a bogus command, we expect back an error reply
                    string cmd = "BADCMD";
                    // Errors left from earlier traffic are cleared so the Error check below
                    // reflects only this exchange.
                    FTDXX_Usb.ClearErrors();
                    s = FTDXX_Usb.GetString(cmd);

                    // Both conditions must hold: a USB error, or a reply without "!", counts as a
                    // failed test.
                    if (FTDXX_Usb.Error == UsbErrors.noError && s.Contains("!"))
                    {
                        success = true;
                    }

                    if (success == false)
                    {
                        board += " com test failed";
                        if ((s = ClassLib_Utilities.clsLanguage.GetText(board)) != string.Empty)
                            connectErrors.Add(s);
                        else connectErrors.Add(board);
                        FTDXX_Usb.CloseConnection();
                    }
                }
                else
                {
                    board += " connection failed";
                    if ((s = ClassLib_Utilities.clsLanguage.GetText(board)) != string.Empty)
                        connectErrors.Add(s);
                    else connectErrors.Add(board);
                }
            }

            return success;
        }

        /// <summary>
        /// Configure tracing for the different module interface boards
        /// </summary>
        private static void SetBoardLogs()
        {
            // One timestamp (year, month, day, hour, minute) is shared by all four files so the
            // logs of one session sort together.
            string strTime = DateTime.Now.ToString("yyMMdd-HHmm");
            string fName;

            // HV
            fName = DebugPath + strTime + "-HV.txt";
            if (boardHV != null)
            {
                // The diag flags choose full traffic tracing; otherwise only errors are written.
                // Boards that are null get no log.
                if (C_Config.diagHV)
                    boardHV.StartDebugLog(fName);
                else boardHV.StartErrorLog(fName);
            }

            // Pump
            fName = DebugPath + strTime + "-Pump.txt";
            if (boardPump != null)
            {
                if (C_Config.diagPump)
                    boardPump.StartDebugLog(fName);
                else BoardPump.StartErrorLog(fName);
            }

            // Pressure
            fName = DebugPath + strTime + "-Pressure.txt";
            if (boardPrs != null)
            {
                if (C_Config.diagPump)
                    boardPrs.StartDebugLog(fName);
                else boardPrs.StartErrorLog(fName);
            }

            // Stage
            fName = DebugPath + strTime + "-Stage.txt";
            if (boardStage != null)
            {
                if (C_Config.diagStage)
                    boardStage.StartDebugLog(fName);
                else boardStage.StartErrorLog(fName);
            }

        }

        /// <summary>
        /// Derives every data folder from one root: the configured pathRoot, or the parent of the
        /// executable folder when none is set. The data folder alone may point elsewhere, but only
        /// if it exists; otherwise it falls back under the root. All results are written back to
        /// the configuration.
        /// </summary>
        public static void InitPaths()
        {
            string p;

            // Retrieve the path names from the CConfiguration information.
            string r = C_Config.pathRoot.Trim();

            // Check the root folder
            if (r.Length > 0)
                p = Path.GetFullPath(r);
            else
            {
                // Example: an AppDir of C:\FA\bin\ gives C:\FA\ as root, which is then saved as
                // pathRoot.
                p = Path.GetFullPath(AppDir + "..") + Path.DirectorySeparatorChar;
                C_Config.pathRoot = p;
            }

            // Check the Data folder - if it's on a PC network the first time
            // it may not find the preferred path, so set it to the 'local' data folder
            string d = C_Config.dataPath.Trim();
            // A network data folder that cannot be reached at startup fails Directory.Exists and
            // is replaced by the local one, which is then stored in the configuration.
            if (d.Length > 0 && Directory.Exists(d))
                DataPath = Path.GetFullPath(d);
            else
            {
                DataPath = p + "Data" + Path.DirectorySeparatorChar;
                C_Config.dataPath = DataPath;
            }

            LogPath = p + "Log" + Path.DirectorySeparatorChar;
            
            MethodPath = p + "Methods" + Path.DirectorySeparatorChar;

            SampleDataPath = p + "Samples" + Path.DirectorySeparatorChar;

            DebugPath = p + "Test" + Path.DirectorySeparatorChar;

            CalPath = p + "Ladders" + Path.DirectorySeparatorChar;

            DefConditioningMethod = MethodPath + "Default Conditioning" + ExtCndMtd;
            DefRemoveCapillaries = MethodPath + "RemoveCapillaries" + ExtAdvMtd;

            // Uses C_Config.capLength directly because the capLength field is only assigned again
            // later in Initialize, after this method has run.
            SepMethodPath = MethodPath + C_Config.capLength.ToString() + "cm" + Path.DirectorySeparatorChar;
            DefSeparationMethod = SepMethodPath + "Default Separation" + ExtSepMtd;

            // Write the paths back to the Config file, in case the defaults had to be used because
            // the requested directory did not exist.
            C_Config.WriteConfiguration();
        }

        /// <summary>
        /// Each device flag is true when its own configuration flag or SimIO is set, e.g. _SimPump
        /// false with _SimIO true still makes SimPump true. SimCam is taken as configured.
        /// </summary>
        private static void InitSimInfo()
        {
            SimCam = C_Config._SimCam;
            SimIO = C_Config._SimIO;
            SimHV = ( C_Config._SimPwrSply || SimIO);
            SimVlvResVent = ( C_Config._SimVlvCap  || SimIO);
            SimVlvWst = (C_Config._SimVlvWst || SimIO);
            SimPump = (C_Config._SimPump || SimIO);
            SimLED = (C_Config.simLED || SimIO);
            SimPress = (C_Config._SimPrsSns || SimIO);
            SimStage = (C_Config._SimStage || SimIO);
        }
        #endregion

        /// <summary>
        /// Releases the camera, each open board, the pressure sensor and the automation link; the
        /// null checks let it run after a partial or fully simulated startup.
        /// </summary>
        public static void Cleanup()
        {
            if (clsCameraConnect.Instance != null)
            {
                clsCameraConnect.Instance.Disconnect();
            }

            // Disconnect the devices if connected
            if (boardHV != null && boardHV.Connected)
            {
                boardHV.CloseConnection();
            }
            if(boardPump != null && boardPump.Connected)
            {
                boardPump.CloseConnection();
            }
            if(boardPrs != null && boardPrs.Connected)
            {
                boardPrs.CloseConnection();
            }
            if( boardStage != null && boardStage.Connected)
            {
                boardStage.CloseConnection();
            }
            // Clean up the pressure sensor resources
            if(pressTrans != null) 
            {
                pressTrans.Cleanup();
            }

            // disconnect if connected
            if (automationInterface != null)
                automationInterface.closeConnection();
        }

        #region Platform Access Methods
        /// <summary>
        /// Builds the device modules in a fixed order: LED, HV, stage, automation, waste valve,
        /// vent valve, pump, pressure, camera. Any exception stops the remaining steps, leaves
        /// Initialized false and the later modules null, and is reported in a message box and the
        /// error log.
        /// </summary>
        private static void InitializePlatform()
        {
            initialized = false;

            try
            {
                // The range is narrowed for the platform steps; the guarded increments keep Value
                // within it.
                frm.progressBar1.Maximum = 12;
                // Create the hardware Control Modules
                initLED();
                if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
                {
                    frm.progressBar1.Value++;
                }
                frm.Refresh();
                // Create voltage source
                InitHV();
                if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
                {
                    frm.progressBar1.Value++;
                }
                frm.Refresh();

                // Create the stage control module
                InitStage();
                if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
                {
                    frm.progressBar1.Value++;
                }
                frm.Refresh();

                // Create automation interface
                InitAutomationInterface();

                // Create the waste valve module
                InitWasteValve();
                if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
                {
                    frm.progressBar1.Value++;
                }
                frm.Refresh();

                // Create the reservoir vent valve module
                InitVentValve();
                if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
                {
                    frm.progressBar1.Value++;
                }
                frm.Refresh();

                // Create the Pump Control module
                InitPump();
                if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
                {
                    frm.progressBar1.Value++;
                }
                frm.Refresh();

                // Create the Gel pressure module
                InitPressureTransduce();
                if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
                {
                    frm.progressBar1.Value++;
                }
                frm.Refresh();

                //Create the Camera platform
                InitCamera();
                if (frm != null && frm.progressBar1.Value < frm.progressBar1.Maximum)
                {
                    frm.progressBar1.Value++;
                }
                frm.Refresh();

                // Reached only if every step above returned without an exception.
                initialized = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Platform Initialization failed.\n" + ex.Message);
                clsLog.ErrorLog("Device", "Platform Initialization failed.");
            }
        }

        private static void InitCamera()
        {
            if (frm != null)
            {
                string s = ClassLib_Utilities.clsLanguage.GetText("Initialize Camera");
                if (s == string.Empty)
                    s = "Initialize Camera";
                frm.SetMessage(s);
                frm.Refresh();
            }
            // NOTE: camera is initialized separately
        }

        /// <summary>
        /// Picks the sensor module: the base class when simulated, otherwise the board driver on
        /// the pump board or on the dedicated pressure board, as simPressPumpbd says. The pressure
        /// limits from the configuration are applied in every case.
        /// </summary>
        private static void InitPressureTransduce() 
        {
            if (frm != null)
            {
                string s = ClassLib_Utilities.clsLanguage.GetText("Initialize Pressure Sensor");
                if (s == string.Empty)
                    s = "Initialize Pressure Sensor";
                frm.SetMessage(s);
                frm.Refresh();
            }
            if (SimPress)
            {
                pressTrans = new clsPressureBase();
            }
            else if (C_Config.simPressPumpbd) { pressTrans = new clsPressure2_FTDI(boardPump); }
            else  { pressTrans = new clsPressure2_FTDI(boardPrs); }

            pressTrans.MaxPres_PSI = C_Config.maxPressure;
            pressTrans.MinPres_PSI = C_Config.minPressure;

        }

        private static void InitPump()
        {
            if (frm != null)
            {
                string s = ClassLib_Utilities.clsLanguage.GetText("Initialize Pump");
                if (s == string.Empty)
                    s = "Initialize Pump";
                frm.SetMessage(s);
                frm.Refresh();
            }
            // Create the module
            if (SimPump)
            {
                syringPump = new clsKloehnBase();
            }
            else
            {
                syringPump = new clsKloehn_FTDI(boardPump);
            }

            // Initialize
            syringPump.SyringeVol = C_Config.srngVolume;
            syringPump.InitPump(0);     // Move to TOP
            // Port 1 matches KloehnValvePositions.Reservoir.
            syringPump.ReservoirPos = 1;
            syringPump.MaxFlowRate = 1000;
        }

        private static void InitVentValve()
        {
            if (frm != null)
            {
                {
                    string s = ClassLib_Utilities.clsLanguage.GetText("Initialize Vent Valve");
                    if (s == string.Empty)
                        s = "Initialize Vent Valve";
                    frm.SetMessage(s);
                    frm.Refresh();
                    Application.DoEvents();
                }
            }

            // Create the drivers and initialize
            if (SimVlvResVent)
            {
                valveResVent = new clsValveBase();
            }
            else
            {
                valveResVent = new clsValve_FTDI(boardPump);
                valveResVent.CmdClose = "CAPVENTCLOSE";
                valveResVent.CmdOpen = "CAPVENTOPEN";
            }
            if (valveResVent != null)
            {
                valveResVent.Vname = "ResVent";
            }
        }

        private static void InitWasteValve()
        {
            if (frm != null)
            {
                {
                    string s = ClassLib_Utilities.clsLanguage.GetText("Initialize Waste Valve");
                    if (s == string.Empty)
                        s = "Initialize Waste Valve";
                    frm.SetMessage(s);
                    frm.Refresh();
                    Application.DoEvents();
                }
            }

            if (SimVlvWst)
            {
                valveWaste = new clsValveBase();
            }
            else
            {
                valveWaste = new clsValve_FTDI(boardPump);
                valveWaste.CmdClose = "MAINVENTCLOSE";
                valveWaste.CmdOpen = "MAINVENTOPEN";
            }

            if(valveWaste != null)
            {
                valveWaste.Vname = "Waste";
            }
        } 
       
        /// <summary>
        /// Both stage implementations get the same name-to-command table, the timeout and the last
        /// position saved in the configuration.
        /// </summary>
        private static void InitStage()
        {
            if (frm != null)
            {
                string s = ClassLib_Utilities.clsLanguage.GetText("Initialize Stage");
                if (s == string.Empty)
                    s = "Initialize Stage";
                frm.SetMessage(s);
                frm.Refresh();
                Application.DoEvents();
            }

            if (SimStage)
            {
                stage = new clsMotorsBase();
                stage.SimTime = 80;                               // This is active only when stage is not connected
            }
            else
            {
                stage = new clsMotor_FTDI(boardStage);
            }
            // The arrays are passed as they are, so index i of stageNames selects command i of
            // stageCommands.
            stage.SetupStageCommands(stageNames, stageCommands);
            stage.TimeoutSecs = 120;
            // LastPos is restored from the value kept in the configuration.
            stage.LastPos = (int)C_Config.lastPos;

        }
     
        /// <summary>
        /// Serial settings take precedence: TCP settings are used only when serial automation is
        /// off, and with neither enabled the interface stays null, which Cleanup checks for.
        /// </summary>
        private static void InitAutomationInterface()
        {
            if (C_Config.EnableAutomateSerial)
            {
                automationInterface = new clsAutomationInterface(
                    C_Config.AutomatePortName,
                    C_Config.AutomateBaud,
                    C_Config.AutomateParity,
                    C_Config.AutomateDataBits,
                    C_Config.AutomateStopBits
                );
            }
            else if (C_Config.EnableAutomateTCP)
            {
                automationInterface = new clsAutomationInterface(
                    C_Config.AutomateIPAddress,
                    C_Config.AutomatePortNumber
                );
            }
            else
                automationInterface = null;
        }

        private static void InitHV() 
        {
            if (frm != null)
            {
                string s = ClassLib_Utilities.clsLanguage.GetText("Initialize Power Supply");
                if (s == string.Empty)
                    s = "Initialize Power Supply";
                frm.SetMessage(s);
                frm.Refresh();
            }
            // A simulated supply uses the base class; a real one drives boardHV, which is null
            // only when SimIO is set, and then SimHV is also true.
            if (SimHV)
            {
                hvSupply = new clsHVBase();

            }
            else
            {
                hvSupply = new clsHV_FTDI(boardHV);
            }	
        }
        
        /// <summary>
        /// Initialize the control lines for the LED. The Camera has a separate
        /// power supply that is already incorporated into the electrophoresis hardware.
        /// </summary>
        private static void initLED()
        {
            // The LED is switched through the pump board with the LED_CTRL command and an argument
            // of 0 or 1.
            if (SimLED)
            {
                blueLED = new clsLEDBase();
            }
            else
            {
                blueLED = new clsLED_FTDI(boardPump);
                ((clsLED_FTDI)blueLED).LedOffCmd = "LED_CTRL 0";
                ((clsLED_FTDI)blueLED).LedOnCmd = "LED_CTRL 1";
            }

        }
        #endregion

        /// <summary>
        /// Sets AlignmentOK to true only when the alignment file loads, passes its own sanity
        /// check, a camera is present and the saved camera sub-window lies inside the camera's full
        /// window. Any exception, e.g. an unreadable file, is logged and leaves the result false.
        /// It uses the connection held by clsCameraConnect, so the camera must be connected first,
        /// as Initialize does.
        /// </summary>
        public static bool CheckAlignment()
        {
            CameraDevice cam = clsCameraConnect.Instance.Camera;
            AppInfo.alignmentOk = false;
            try
            {
                clsOpticalAlignData oAl = new clsOpticalAlignData(AppInfo.FS_Alignment);
                if (oAl.SanityCheck() && cam != null)
                {
                    if (CameraDevice.IsSubframe(cam.WindowMax, oAl._CameraSubWindow))
                    {
                        AppInfo.alignmentOk = true;
                    }
                }
            }

            catch (Exception ex)
            {
                clsLog.ErrorLog("CheckAlignment", ex.Message);
            }

            return alignmentOk;
        }

        /// <summary>
        /// Turns a row (0 to 7, A to H) and a tray (0 to 5) into a position by counting eight rows
        /// per tray from Tray1A, e.g. row 2 on tray 1 gives Tray1A + 10. Input outside these ranges
        /// gives Last. The arithmetic expects the tray members to follow Tray1A in order, eight per
        /// tray.
        /// </summary>
        public static FS10K_StagePositions GetAbsStagePos(int rowIdx, int trayIdx)
        {
            FS10K_StagePositions abs = FS10K_StagePositions.Last;

            if (0 <= rowIdx && rowIdx < 8 && 0 <= trayIdx && trayIdx < 6)
                abs = (FS10K_StagePositions)((int)FS10K_StagePositions.Tray1A + trayIdx * 8 + rowIdx);

            return abs;
        }

        /// <summary>
        /// Maps a tray name to row A of that tray through its index in TrayNames, e.g. "Storage" is
        /// index 3 and gives Tray1A + 24. A name not in the list, including one that differs in
        /// case or spacing, returns Last.
        /// </summary>
        public static FS10K_StagePositions getTrayNumberFromName(string trayName)
        {
            FS10K_StagePositions p = FS10K_StagePositions.Last;
            for (int i = 0; i < AppInfo.TrayNames.Length; i++)
            {
                if (trayName == AppInfo.TrayNames[i])
                {
                    p = GetAbsStagePos(0, i);
                }
            }
            return p;
        }

        /// <summary>
        /// Reads the row letter from the enum name, which for tray members sits at index 5, e.g.
        /// "Tray3C" gives 'C' - 'A' = 2. Names of five characters or fewer, such as "Park" or
        /// "Out1", give -1.
        /// </summary>
        public static int GetRowIdx(FS10K_StagePositions position)
        {
            int rowIdx = -1;

            string s = position.ToString();

            if (s.Length > 5 && s[5] - 'A' >= 0)
                rowIdx = s[5] - 'A';

            return rowIdx;
        }

        /// <summary>
        /// Returns the index of the combo box item whose first character is the position's row
        /// letter; with several matches the last one wins, and -1 means the name has no row letter
        /// or no item matches.
        /// </summary>
        public static int GetRowIdx(ComboBox cb, FS10K_StagePositions position)
        {
            int rowIdx = -1;

            string s = position.ToString();

            if (s.Length > 5 && s[5] - 'A' >= 0)
            {
                for (int i = 0; i < cb.Items.Count; i++)
                {
                    string item = cb.Items[i].ToString().Trim();
                    if (item.Length > 0 && item[0] == s[5])
                        rowIdx = i;
                }
                
            }

            return rowIdx;
        }

        /// <summary>
        /// Tray indexes are 0 - 5
        /// The pick'n'place and samples trays are both 5
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public static int GetTrayIdx(FS10K_StagePositions position)
        {
            // Reads the tray digit at index 4 of the enum name, e.g. "Tray3C" gives '3' - '1' = 2;
            // names of four characters or fewer give -1.
            int trayIdx = -1;

            string s = position.ToString();

            if (s.Length > 4 && s[4] - '1' >= 0)
                trayIdx = s[4] - '1';

            return trayIdx;
        }

        /// <summary>
        /// Joins all collected connection errors into one newline-separated message, logs it and
        /// shows it in a single box; nothing happens when the list is empty.
        /// </summary>
        public static void showErrorLog()
        {
            string s;

            if (connectErrors.Count > 0)
            {
                errorMessage = connectErrors[0];
                for (int i = 1; i < connectErrors.Count; i++)
                    errorMessage = errorMessage + "\n" + connectErrors[i];

                clsLog.ErrorLog("Device Connect", errorMessage);
                if ((s = ClassLib_Utilities.clsLanguage.GetText("Device Initialization")) == string.Empty)
                    s = "Device Initialization";               
                MessageBox.Show(errorMessage, s);
            }

        }
    }
}
