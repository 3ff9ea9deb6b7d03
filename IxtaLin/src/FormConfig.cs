/*
 * Loads instrument settings from the shared config table, C_Config and the e-mail singleton into a
 * tabbed dialog, and writes each tab back when its Save button is pressed. On load the config
 * table is read first, then the combos are filled before any stored value is shown, because
 * showing a value works by selecting a matching combo item or index. Each tab has its own save
 * path: security goes to the config table, device and bottle settings go to C_Config and then
 * WriteConfiguration, e-mail goes to clsEmail, and SaveButton gathers simulation and automation
 * together. Fields keep the last loaded or saved values so that save handlers can log what changed
 * before they overwrite them.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net;
using System.Text.RegularExpressions;

namespace IxtaLin
{
    public partial class FormConfig : Form
    {
        /// <summary>
        /// Lengths of the serial number's first part and of the two-character part after the dash;
        /// the stored form is the first part, '-', two characters, then the ending, e.g.
        /// "123456-ABUSFS".
        /// </summary>
        private readonly int CAP_SN_FIRST_SUBSTRING_LENGTH = 6;
        private readonly int CAP_SN_SECOND_SUBSTRING_LENGTH = 2;
        /// <summary>
        /// Capillary lengths offered in comboCapLen in this order, so a combo index maps straight
        /// to a length; e.g. index 1 gives 33.
        /// </summary>
        private int[] capLenOptions = new int[] { 22, 33, 55 };
        /// <summary>
        /// Baud rates listed in comboBaudRate in this order; GetSerialAutomationCfg reads the rate
        /// by combo index, so the combo and this array must stay in step.
        /// </summary>
        private readonly int[] BaudRates = new int[] { 300, 600, 1200, 2400, 4800, 9600, 14400, 19200, 28800, 38400, 56000, 57600, 115200 };
        /// <summary>
        /// Data bit counts listed in comboDataBits in this order and read back by index; e.g. index
        /// 3 gives 8.
        /// </summary>
        private readonly int[] DataBits = new int[] { 5, 6, 7, 8 };
        /// <summary>
        /// Security values as last read from or written to the config table; LogSecurityChanges
        /// compares them with the controls, so they must not be updated before it runs.
        /// </summary>
        private int PrevPass;
        private int logoffTime;
        private int passExp;
        private int minPassLen;
        private int loginAttempts;
        private bool loginReq;
        /// <summary>
        /// Set on load from the current user's access level; only above level 3 may the buffer tray
        /// and buffer row be changed.
        /// </summary>
        private bool RALMENEXAccess;
        /// <summary>
        /// Combo indexes of the capillary count and length as last loaded or saved;
        /// LogDeviceSettingsChange treats a different current index as a change.
        /// </summary>
        private int mNumCapIdx;
        private int mCapLenIdx;
        public FormConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills and shows every tab. ReadParams must run before LoadSecFromDB reads the table.
        /// InitCombos fills the row lists for the configured count before InitDevSettings selects
        /// rows and positions. ShowValues runs after the serial and TCP combos are filled, so
        /// setting their Text selects a matching item.
        /// </summary>
        private void FormConfig_Load(object sender, EventArgs e)
        {
            ClassLib_Utilities.ConfigTable.ReadParams();

            LoadSecFromDB();

            InitCombos(C_Config.numberOfCaps);
            InitSerialAutomationCombos();
            InitTCPAutomationCombos();
            InitDevSettings();
            LoadBottleVolumes();
            LoadEmailServerSettings();

            TranslateText();
            ShowValues();

            RALMENEXAccess = ClassLib_Utilities.CurrentUser.AccessLevel > 3;

            comboTrayBuf.Enabled = RALMENEXAccess;
            comboTrayStorage.Enabled = true;

            // With 96 capillaries InitCombos offers only row A, so both row boxes are locked; the
            // buffer row also needs the higher access level.
            comboRowBuf.Enabled = RALMENEXAccess && C_Config.numberOfCaps < 96;
            comboRowStorage.Enabled = C_Config.numberOfCaps < 96;
        }

        //Initializes available row options based on the number of capillaries.
        private void InitCombos(int numCaps)
        {
            comboRowBuf.Items.Clear();
            comboRowStorage.Items.Clear();

            // Any count other than 24, 48 or 96, including 12, keeps the 12-capillary row set;
            // both combos get the same letters and start on the first one.
            char[] options = AppInfo.Tray12Cap;

            if (numCaps == 24)
                options = AppInfo.Tray24Cap;
            else if (numCaps == 48)
                options = AppInfo.Tray48Cap;
            else if (numCaps == 96)
                options = new char[] { 'A' };

            for (int i = 0; i < options.Length; i++)
            {
                comboRowBuf.Items.Add(options[i].ToString());
                comboRowStorage.Items.Add(options[i].ToString());
            }

            comboRowBuf.SelectedIndex = 0;
            comboRowStorage.SelectedIndex = 0;
        }

        /// <summary>
        /// Offers loopback plus each local address that the host name resolves to, and sets port
        /// 3000 as the default; ShowValues later overwrites both texts with the stored settings.
        /// </summary>
        private void InitTCPAutomationCombos()
        {
            IPHostEntry host;

            // Get a list of all the interfaces
            try { host = Dns.GetHostEntry(Dns.GetHostName()); } catch (Exception) { host = new IPHostEntry { AddressList = new IPAddress[0] }; }

            comboIPAddress.Items.Add("127.0.0.1");
            foreach (IPAddress ip in host.AddressList)
            {
                // Text with any letter or hyphen is skipped, so IPv4 dotted forms pass while IPv6
                // forms with hex letters, such as fe80::1, are left out.
                bool result = Regex.IsMatch(ip.ToString(), @"[A-Za-z\-]+", RegexOptions.Compiled);
                if (!result)
                {
                    // The IPAddress object itself is stored; the combo shows its ToString text,
                    // and GetTCPAutomationCfg reads that text back.
                    comboIPAddress.Items.Add(ip);
                }
            }

            textPortNumber.Text = "3000";
        }

        /// <summary>
        /// Pushes simulation and automation values from C_Config to the screen; GetValuesFromScreen
        /// does the reverse.
        /// </summary>
        private void ShowValues()
        {
            SetSimFlags();
            SetSerialAutomationCfg();
            SetTCPAutomationCfg();
        }
        private void GetValuesFromScreen()
        {
            GetSimFlags();
            GetSerialAutomationCfg();
            GetTCPAutomationCfg();
        }

        private void GetSerialAutomationCfg()
        {
            // Serial and TCP are radio buttons in one panel that also has a None choice, so at
            // most one of the two flags ends up true.
            C_Config.EnableAutomateSerial = radioSerialAutomation.Checked;
            // Each value is copied only when its combo has a selection, so a blank or unmatched
            // combo leaves the stored value as it was.
            if (comboComPort.SelectedIndex >= 0) C_Config.AutomatePortName = comboComPort.Text;
            // Baud rate and data bits are looked up by index in the arrays that filled the combos;
            // e.g. index 5 gives 9600 baud.
            if (comboBaudRate.SelectedIndex >= 0 && comboBaudRate.SelectedIndex < BaudRates.Length) C_Config.AutomateBaud = BaudRates[comboBaudRate.SelectedIndex];
            // The parity and stop-bit combos hold Parity and StopBits enum names, so the selected
            // text parses back to the enum value.
            if (comboParity.SelectedIndex >= 0) C_Config.AutomateParity = (Parity)Enum.Parse(typeof(Parity), comboParity.Text);
            if (comboDataBits.SelectedIndex >= 0 && comboDataBits.SelectedIndex < DataBits.Length) C_Config.AutomateDataBits = DataBits[comboDataBits.SelectedIndex];
            if (comboStopBits.SelectedIndex >= 0) C_Config.AutomateStopBits = (StopBits)Enum.Parse(typeof(StopBits), comboStopBits.Text);
        }

        private void GetTCPAutomationCfg()
        {
            C_Config.EnableAutomateTCP = radioTCPAutomation.Checked;

            if (comboIPAddress.SelectedIndex >= 0) C_Config.AutomateIPAddress = comboIPAddress.Text;
            // The port is copied only when its text converts to an Int32, so blank or non-numeric
            // text leaves the stored value as it was.
            int port;
            if (int.TryParse(textPortNumber.Text, out port)) C_Config.AutomatePortNumber = port;
        }



        //Provides a safe way to set the value of a numeric control.
        private void SafeSet(NumericUpDown ctrl, decimal val)
        {
            try
            {
                // Out-of-range values are pulled to the nearest limit first, e.g. 150 on a 0–120
                // control becomes 120, and the catch reports any other failure together with the
                // control name.
                if (val < ctrl.Minimum) val = ctrl.Minimum;
                if (val > ctrl.Maximum) val = ctrl.Maximum;
                ctrl.Value = val;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error setting value", ctrl.Name + ", " + ex.Message);
            }
        }

        private void SetSimFlags()
        {
            // When all I/O is simulated, every individual box is shown checked whatever its stored
            // flag; otherwise each box shows its own flag. Assigning checkSimIO.Checked also fires
            // checkSimIO_CheckedChanged, which applies the same rule.
            checkSimIO.Checked = C_Config._SimIO;

            if (checkSimIO.Checked)
            {
                checkSimStage.Checked = true;
                checkSimPump.Checked = true;
                checkSimResValve.Checked = true;
                checkSimWasteValve.Checked = true;
                checkSimPress.Checked = true;
                checkSimHV.Checked = true;
                checkSimLED.Checked = true;
            }
            else
            {
                checkSimStage.Checked = C_Config._SimStage;
                checkSimPump.Checked = C_Config._SimPump;
                checkSimResValve.Checked = C_Config._SimVlvCap;
                checkSimWasteValve.Checked = C_Config._SimVlvWst;
                checkSimPress.Checked = C_Config._SimPrsSns;
                checkSimHV.Checked = C_Config._SimPwrSply;
                checkSimLED.Checked = C_Config.simLED;                
            }

            // Camera, 4X speed and the pressure-pump option do not depend on the all-I/O box;
            // setting checkSimCamera also updates whether the 4X box is enabled.
            checkSimCamera.Checked = C_Config._SimCam;
            check4XCamera.Checked  = C_Config._Sim4XCam;
            checkPressPumpBd.Checked = C_Config.simPressPumpbd;
            simCameraPathTextBox.Text = C_Config.simCameraPath;
        }

        private void GetSimFlags()
        {
            // Saves every box as shown, so saving while all I/O is simulated stores true for each
            // individual flag too. The camera path is not read here; btnOpenCameraFile_Click
            // writes it to C_Config directly.
            C_Config._SimIO = checkSimIO.Checked;
            C_Config._SimStage = checkSimStage.Checked;
            C_Config._SimPump = checkSimPump.Checked;
            C_Config._SimVlvCap = checkSimResValve.Checked;
            C_Config._SimVlvWst = checkSimWasteValve.Checked;
            C_Config._SimPrsSns = checkSimPress.Checked;
            C_Config._SimPwrSply = checkSimHV.Checked;
            C_Config.simLED = checkSimLED.Checked;
            C_Config._SimCam = checkSimCamera.Checked;
            C_Config._Sim4XCam = check4XCamera.Checked;
            C_Config.simPressPumpbd = checkPressPumpBd.Checked;
        }

        private void  SetSerialAutomationCfg()
        {
            radioSerialAutomation.Checked = C_Config.EnableAutomateSerial;
            
            // Setting Text on these combos selects the item with matching text, and that selection
            // is what lets GetSerialAutomationCfg find a valid index later; a value not in the
            // list stays as plain text with no selection.
            comboComPort.Text = C_Config.AutomatePortName.ToString();
            comboBaudRate.Text = C_Config.AutomateBaud.ToString();
            comboParity.Text = C_Config.AutomateParity.ToString();
            comboDataBits.Text = C_Config.AutomateDataBits.ToString();
            comboStopBits.Text = C_Config.AutomateStopBits.ToString();
        }
        private void SetTCPAutomationCfg()
        {
            radioTCPAutomation.Checked = C_Config.EnableAutomateTCP;

            // comboIPAddress holds IPAddress objects, which are matched by their displayed text.
            comboIPAddress.Text  = C_Config.AutomateIPAddress.ToString();
            textPortNumber.Text  = C_Config.AutomatePortNumber.ToString();
        }
        
        public void TranslateText()
        {
            // Each label asks clsLanguage for a translation, and an empty result means there is
            // none. In that case either an English fallback is set or the designer text is kept.
            // GetTextNoAmp is used only for the window title.
            string rm;
            if ((rm = ClassLib_Utilities.clsLanguage.GetTextNoAmp("Configuration")) != string.Empty)
                Text = rm;

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Security Settings")) != string.Empty)
                tabSecSettings.Text = rm;
            else
                tabSecSettings.Text = "Security Settings";
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Device Settings")) != string.Empty)
                tabDeviceSettings.Text = rm;
            else
                tabDeviceSettings.Text = "Device Settings";

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Save")) != string.Empty)
            {
                btnSavDevice.Text = rm;
                btnSavSecurity.Text = rm;
                btnSaveSimulation.Text = rm;
                btnSaveAutomation.Text = rm;
            }
            else
            {
                btnSavDevice.Text = "Save";
                btnSavSecurity.Text = "Save";
                btnSaveSimulation.Text = "Save";
                btnSaveAutomation.Text = "Save";
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Cancel")) != string.Empty)
            {
                btnCancelSimulation.Text = rm;
                btnCancelAutomation.Text = rm;
            }
            else
            {
                btnCancelSimulation.Text = "Cancel";
                btnCancelAutomation.Text = "Cancel";
            }

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Simulate")) != string.Empty)
                tabSimulate.Text = rm;

            // Here the lookup key and the English fallback differ, so an untranslated tooltip
            // reads "Post the changes to the database".
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Post database change")) == string.Empty)
                rm = "Post the changes to the database";
            btnSavDevice.ToolTipText = rm;
            btnSavSecurity.ToolTipText = rm;

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Reload from database")) == string.Empty)
                rm = "Reload from database";
            btnCnxDevice.ToolTipText = rm;
            btnCnxSecurity.ToolTipText = rm;
            
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Reload")) != string.Empty)
            {
                btnCnxDevice.Text = rm;
                btnCnxSecurity.Text = rm;
            }
            else
            {
                btnCnxDevice.Text = "Reload";
                btnCnxSecurity.Text = "Reload";
            }

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Login Required")) != string.Empty)
                checkLogIn.Text = rm;
            else
                checkLogIn.Text = "Login Required";

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Auto Logoff Time")) != string.Empty)
                label1.Text = rm;
            else
                label1.Text = "Auto Logoff Time";

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Minimum Password Length")) != string.Empty)
                label4.Text = rm;
            else
                label4.Text = "Minimum Password Length";

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Password Expiration Time")) != string.Empty)
                label5.Text = rm;
            else
                label5.Text = "Password Expiration Time";

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Previous Unique Passwords")) != string.Empty)
                label6.Text = rm;
            else
                label6.Text = "Previous Unique Passwords";

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Allowed Login Attempts")) != string.Empty)
                label7.Text = rm;
            else
                label7.Text = "Allowed Login Attempts";

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Minutes")) != string.Empty)
                label2.Text = rm;
            else
                label2.Text = "Minutes";

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Months")) != string.Empty)
                label3.Text = rm;
            else
                label3.Text = "Months";

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Number of capillaries")) != string.Empty)
                label8.Text = rm;
            else
                label8.Text = "Number of capillaries";
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Capillary length")) != string.Empty)
                label9.Text = rm;
            else
                label9.Text = "Capillary length";
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Capillary Array Serial Number")) != string.Empty)
                label10.Text = rm;
            else
                label10.Text = "Capillary Array Serial Number";
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Language File")) != string.Empty)
                label11.Text = rm;
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Buffer Tray")) != string.Empty)
                label13.Text = rm + ":";
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Storage solution tray")) != string.Empty)
                label15.Text = rm + ":";
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Set Tray Name to Folder Prefix")) != string.Empty)
                checkTrayNamePrefix.Text = rm;
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Reset tray info when queuing")) != string.Empty)
                checkResetTray.Text = rm;
            // The same "Row" text, with a colon added, goes on both the buffer and the storage row
            // labels.
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Row")) != string.Empty)
            {
                label12.Text = rm + ":";
                label14.Text = rm + ":";
            }

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Bottle Volumes")) != string.Empty)
                tabPage2.Text = rm;
            // Bottle labels are rebuilt as "<Bottle Size>, <name>" only when both parts translate;
            // otherwise the designer text stays.
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Bottle Size")) != string.Empty)
            {
                string rm2;
                if ((rm2 = ClassLib_Utilities.clsLanguage.GetText("Gel1")) != string.Empty)
                    labelGel1BottleSize.Text = rm + ", " + rm2;
                if ((rm2 = ClassLib_Utilities.clsLanguage.GetText("Gel2")) != string.Empty)
                    labelGel2BottleSize.Text = rm + ", " + rm2;
                if ((rm2 = ClassLib_Utilities.clsLanguage.GetText("Cond")) != string.Empty)
                    labelCondBottleSize.Text = rm + ", " + rm2;
                if ((rm2 = ClassLib_Utilities.clsLanguage.GetText("Waste")) != string.Empty)
                    labelWasteBottleSize.Text = rm + ", " + rm2;
            }

            //Email Settings
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Host")) != string.Empty)
            {
                labHost.Text = rm;
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Port number")) != string.Empty)
            {
                labPort.Text = rm + ":";
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("User ID")) != string.Empty)
            {
                labUserID.Text = rm + ":";
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Password")) != string.Empty)
            {
                labPassword.Text = rm + ":";
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Sender address")) != string.Empty)
            {
                labSender.Text = rm + ":";
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Enable SSL")) != string.Empty)
            {
                checkSSL.Text = rm;
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Test Host")) != string.Empty)
            {
                btnTestServer.Text = rm;
            }

            //Simulate I/O Check boxes
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Simulate Individual I/O")) != string.Empty)
            {
                groupSimIO.Text = rm;
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Simulate I/O")) != string.Empty)
            {
                checkSimIO.Text = rm;
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Simulate Camera")) != string.Empty)
            {
                checkSimCamera.Text = rm;
            }

            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Stage")) != string.Empty)
            {
                checkSimStage.Text = rm;
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Pump")) != string.Empty)
            {
                checkSimPump.Text = rm;
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Reservoir Vent Valve")) != string.Empty)
            {
                checkSimResValve.Text = rm;
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Waste Valve")) != string.Empty)
            {
                checkSimWasteValve.Text = rm;
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("Pressure Transducer")) != string.Empty)
            {
                checkSimPress.Text = rm;
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("High Voltage")) != string.Empty)
            {
                checkSimHV.Text = rm;
            }
            if ((rm = ClassLib_Utilities.clsLanguage.GetText("LED")) != string.Empty)
            {
                checkSimLED.Text = rm;
            }

        }

        /// <summary>
        /// Fills the count, length and tray combos and selects the first entries as defaults.
        /// LoadDevSettings then picks the stored count, which fires
        /// comboNumCaps_SelectedIndexChanged, and LoadTrayPositions runs once more so the tray and
        /// row boxes show the stored positions.
        /// </summary>
        private void InitDevSettings()
        {
            comboNumCaps.Items.Clear();
            for (int i = 0; i < AppInfo.NumCapOptions.Length; i++)
                comboNumCaps.Items.Add(AppInfo.NumCapOptions[i].ToString());

            comboCapLen.Items.Clear();
            for (int i = 0; i < capLenOptions.Length; i++)
                comboCapLen.Items.Add(capLenOptions[i].ToString());

            comboTrayBuf.Items.Clear();
            comboTrayStorage.Items.Clear();

            for (int i = 0; i < AppInfo.TrayNames.Length; i++)
            {
                comboTrayBuf.Items.Add(AppInfo.TrayNames[i]);
                comboTrayStorage.Items.Add(AppInfo.TrayNames[i]);
            }

            //Select the defaults
            comboTrayBuf.SelectedIndex = 0;
            comboTrayStorage.SelectedIndex = 0;
            comboRowBuf.SelectedIndex = 0;
            comboRowStorage.SelectedIndex = 0;

            LoadDevSettings();
            LoadTrayPositions();
        }

        private void LoadTrayPositions()
        {
            //Populate the row based on the number of caps
            int idx = comboNumCaps.SelectedIndex;
            // comboNumCaps must have a selection here. A count of 96 or more uses the 96
            // positions, 48–95 the 48 ones, 24–47 the 24 ones, and anything lower the 12 ones.
            int numCaps = AppInfo.NumCapOptions[idx];

            // The positions are enum values and are read here through their name text.
            string buf, storage;
            if (numCaps >= 96)
            {
                buf = C_Config.PosBuf96.ToString();
                storage = C_Config.PosStorage96.ToString();
            }
            else if (numCaps >= 48)
            {
                buf = C_Config.PosBuf48.ToString();
                storage = C_Config.PosStorage48.ToString();
            }
            else if (numCaps >= 24)
            {
                buf = C_Config.PosBuf24.ToString();
                storage = C_Config.PosStorage24.ToString();
            }
            else
            {
                buf = C_Config.PosBuf12.ToString();
                storage = C_Config.PosStorage12.ToString();
            }

            int pos;

            // Names shorter than six characters leave the combos as they are. Character 4 holds
            // the tray digit and character 5 the row letter: a '2' at index 4 gives tray index 1,
            // and a 'C' at index 5 selects row C.
            if (buf.Length >= 6)
            {
                //Get the tray
                pos = buf[4] - '1';
                
                // A tray digit outside the tray list, e.g. '0', is ignored and the previously
                // selected tray stays.
                if (pos >= 0 && pos < comboTrayBuf.Items.Count)
                    comboTrayBuf.SelectedIndex = pos;

                //Get the row
                comboRowBuf.Text = buf[5].ToString();
            }

            if (storage.Length >= 6)
            {
                //Get the tray
                pos = storage[4] - '1';

                if (pos >= 0 && pos < comboTrayStorage.Items.Count)
                    comboTrayStorage.SelectedIndex = pos;

                //Get the row
                comboRowStorage.Text = storage[5].ToString();
            }
        }

        //Write the tray positions back from the UI.
        //Note: only updates writable positions.
        private void SaveTrayPositions()
        {
            //Save the buffer position
            int idx = comboNumCaps.SelectedIndex;
            // Positions are filed under the capillary count chosen in comboNumCaps, which
            // btnSavDevice_Click has already copied to C_Config.numberOfCaps.
            int numCaps = AppInfo.NumCapOptions[idx];

            char rowCh = 'A';
            if (comboRowBuf.Text.Trim().Length > 0) rowCh = comboRowBuf.Text.Trim()[0];

            // The row letter becomes a zero-based index, and an empty box counts as 'A'; so 'C'
            // gives 2 and a blank box gives 0.
            int row = rowCh - 'A';

            int tray = comboTrayBuf.SelectedIndex;

            // GetAbsStagePos combines row and tray into one stage position. A result of Last is
            // treated as an invalid pair and leaves the stored position unchanged.
            FS10K_StagePositions pos = AppInfo.GetAbsStagePos(row, tray);
            if (pos != FS10K_StagePositions.Last) //Valid selection?
            {
                if (numCaps >= 96)
                {
                    // A change is logged with the old and new names before the value is replaced;
                    // an unchanged position is written back without a log entry.
                    if (C_Config.PosBuf96 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "96 Cap Buffer changed from " + C_Config.PosBuf96.ToString() + " to " + pos.ToString());
                    C_Config.PosBuf96 = pos;
                }
                else if (numCaps >= 48)
                {
                    if (C_Config.PosBuf48 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "48 Cap Buffer changed from " + C_Config.PosBuf48.ToString() + " to " + pos.ToString());
                    C_Config.PosBuf48 = pos;
                }
                else if (numCaps >= 24)
                {
                    if (C_Config.PosBuf24 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "24 Cap Buffer changed from " + C_Config.PosBuf24.ToString() + " to " + pos.ToString());
                    C_Config.PosBuf24 = pos;
                }
                else
                {
                    if (C_Config.PosBuf12 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "12 Cap Buffer changed from " + C_Config.PosBuf12.ToString() + " to " + pos.ToString());
                    C_Config.PosBuf12 = pos;
                }
            }

            //Save the Storage position
            rowCh = 'A';
            if (comboRowStorage.Text.Trim().Length > 0) rowCh = comboRowStorage.Text.Trim()[0];

            row = rowCh - 'A';

            tray = comboTrayStorage.SelectedIndex;

            // The storage position goes through the same steps, using its own tray and row boxes.
            pos = AppInfo.GetAbsStagePos(row, tray);
            if (pos != FS10K_StagePositions.Last) //Valid selection?
            {
                if (numCaps >= 96)
                {
                    if (C_Config.PosStorage96 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "96 Cap Storage changed from " + C_Config.PosStorage96.ToString() + " to " + pos.ToString());
                    C_Config.PosStorage96 = pos;
                }
                else if (numCaps >= 48)
                {
                    if (C_Config.PosStorage48 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "48 Cap Storage changed from " + C_Config.PosStorage48.ToString() + " to " + pos.ToString());
                    C_Config.PosStorage48 = pos;
                }
                else if (numCaps >= 24)
                {
                    if (C_Config.PosStorage24 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "24 Cap Storage changed from " + C_Config.PosStorage24.ToString() + " to " + pos.ToString());
                    C_Config.PosStorage24 = pos;
                }
                else
                {
                    if (C_Config.PosStorage12 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "12 Cap Storage changed from " + C_Config.PosStorage12.ToString() + " to " + pos.ToString());
                    C_Config.PosStorage12 = pos;
                }
            }
        }

        private void LoadSecFromDB()
        {
            // Holds the message for a value that a control rejects; each failure overwrites it, so
            // only the last bad field is reported.
            string badValueMsg = string.Empty;

            // Missing parameters read as 0, which the numeric controls accept as their minimum.
            PrevPass = (int)ClassLib_Utilities.ConfigTable.GetParam("NumPrevPasswords", 0, 'L');
            logoffTime = (int)ClassLib_Utilities.ConfigTable.GetParam("Logoff time", 0, 'L');
            passExp = (int)ClassLib_Utilities.ConfigTable.GetParam("ChangePWTime", 0, 'L');
            minPassLen = (int)ClassLib_Utilities.ConfigTable.GetParam("PasswordLen", 0, 'L');
            loginAttempts = (int)ClassLib_Utilities.ConfigTable.GetParam("Login Attempts", 0, 'L');
            // The login flag is stored as bool text such as "True"; a missing entry defaults to
            // true, and unparsable text also gives true.
            string cfg = (string)ClassLib_Utilities.ConfigTable.GetParam("Login Required", true.ToString(), 'S');
            try{loginReq = bool.Parse(cfg);}
            catch { loginReq = true; }

            checkLogIn.Checked = loginReq;

            // Assigning Value outside the control's range throws ArgumentOutOfRangeException. The
            // catch keeps the control's previous value and builds a message with its range; e.g. a
            // stored logoff time of 150 is reported with (0-120).
            try { numPrevPasswords.Value = (decimal)PrevPass; }
            catch { badValueMsg = "Invalid database value for previous passwords (" + numPrevPasswords.Minimum + "-" + numPrevPasswords.Maximum + ")"; }

            try { numAutoLogoff.Value = (decimal)logoffTime; }
            catch { badValueMsg = "Invalid database value for auto logoff time (" + numAutoLogoff.Minimum + "-" + numAutoLogoff.Maximum + ")"; }

            try { numPassExp.Value = (decimal)passExp; }
            catch { badValueMsg = "Invalid database value for password expire date (" + numPassExp.Minimum + "-" + numPassExp.Maximum + ")"; }

            try { numPassLen.Value = (decimal)minPassLen; }
            catch { badValueMsg = "Invalid database value for min password length (" + numPassLen.Minimum + "-" + numPassLen.Maximum + ")"; }

            try { numAttempts.Value = (decimal)loginAttempts; }
            catch { badValueMsg = "Invalid database value for login attempts (" + numAttempts.Minimum + "-" + numAttempts.Maximum + ")"; }

            if (badValueMsg != string.Empty)
            {
                ClassLib_Utilities.clsLog.ErrorLog("Config", badValueMsg);
                MessageBox.Show(badValueMsg, "Configuration");
            }
        }


        private void LoadDevSettings()
        {
            // tmpPos marks where the serial number's ending starts. The saved form is six
            // characters, a dash, two characters and an ending of three or four letters, so
            // "123456-ABSFS" (12 characters) and "123456-ABUSFS" (13) both give 9.
            int tmpPos;

            tmpPos = C_Config.CapSN.Length - 3;
            if (13 == C_Config.CapSN.Length)
            {
                tmpPos = C_Config.CapSN.Length - 4;
            }

            // If the stored count or length is not in the list, the index from the previous load
            // is kept (0 the first time).
            for (int i = 0; i < AppInfo.NumCapOptions.Length; i++)
                if (AppInfo.NumCapOptions[i] == C_Config.numberOfCaps) mNumCapIdx = i;

            // Changing this index fires comboNumCaps_SelectedIndexChanged, which reloads the tray
            // positions for the new count.
            comboNumCaps.SelectedIndex = mNumCapIdx;

            for (int i = 0; i < capLenOptions.Length; i++)
                if (capLenOptions[i] == C_Config.capLength) mCapLenIdx = i;

            comboCapLen.SelectedIndex = mCapLenIdx;

            if ( "" != C_Config.CapSN )
            {
                // The second part starts one character past the first part, to skip the dash;
                // "123456-ABSFS" gives "123456", "AB" and "SFS".
                textFirstSixDigitsCapSN.Text = C_Config.CapSN.Substring(0, CAP_SN_FIRST_SUBSTRING_LENGTH);
                textSeventhEighthDigitCapSN.Text = C_Config.CapSN.Substring(CAP_SN_FIRST_SUBSTRING_LENGTH + 1, CAP_SN_SECOND_SUBSTRING_LENGTH);
                // The ending is chosen by matching it against the combo's items USFS, SFS and LFS.
                comboEndingCapSN.SelectedItem = C_Config.CapSN.Substring(tmpPos);
            }
            else
            {
                // An empty serial selects the first ending and leaves the text boxes untouched.
                comboEndingCapSN.SelectedIndex = 0;
            }
            

            textLangFile.Text = C_Config.langFile;
            checkTrayNamePrefix.Checked = C_Config.TrayNamePrefix;
            checkResetTray.Checked = C_Config.ResetTray;
        }

        private void LoadBottleVolumes()
        {
            try
            {
                // C_Config keeps sizes in microliters as ints, and the controls show milliliters
                // with one decimal; 250000 becomes 250.0.
                int gelbottlevol = C_Config.gel1Sz;
                numGel1Vol.Value = gelbottlevol / 1000m;

                gelbottlevol = C_Config.gel2Sz;
                numGel2Vol.Value = gelbottlevol / 1000m;

                int condbottlevol = C_Config.condSz;
                numCondVol.Value = condbottlevol / 1000m;

                int wastebottlevol = C_Config.wasteSz;
                numWasteVol.Value = wastebottlevol / 1000m;

            }
            catch (ArgumentOutOfRangeException ex)
            {
                // A size outside the controls' 50.0–5000.0 mL range stops the load at that bottle,
                // so the bottles after it keep their previous values.
                MessageBox.Show("Bottle volume (in milliliters) read from file is out of range: " + ex.ActualValue + ".");
            } 
        }
        
        private void saveBottleVolumes() // need to save ul volumes & sizes in ul from the UI
        {
            // Converts each mL value back to microliters, dropping any fraction below 1 µL; 250.5
            // mL becomes 250500. A current volume larger than the new bottle size is cut down to
            // that size, so a fill level never exceeds its bottle.
            int volume;

            volume = (int)(numGel1Vol.Value * 1000);
            C_Config.gel1Sz = volume;
            if (C_Config.gel1Vol > volume) 
            {
                C_Config.gel1Vol = volume;
            }
            
            volume = (int)(numGel2Vol.Value * 1000);
            C_Config.gel2Sz = volume;
            if (C_Config.gel2Vol > volume)
            {
                C_Config.gel2Vol = volume;
            }

            volume = (int)(numCondVol.Value * 1000);
            C_Config.condSz = volume;
            if (C_Config.condVol > volume)
            {
                C_Config.condVol = volume;
            }
            
            volume = (int)(numWasteVol.Value * 1000);
            C_Config.wasteSz = volume;
            if (C_Config.wasteVol > volume) 
            {
                C_Config.wasteVol = volume;
            }

        }

        private void InitSerialAutomationCombos()
        {
            // The port list holds only the ports present now, so a stored port that is absent
            // shows as text only. Baud and data-bit items follow their arrays' order, and the
            // parity and stop-bit items are the enum names that GetSerialAutomationCfg parses.
            string[] PortNames = System.IO.Ports.SerialPort.GetPortNames();
            comboComPort.Items.Clear();
            for (int i = 0; i < PortNames.Length; i++)
                comboComPort.Items.Add(PortNames[i]);

            comboBaudRate.Items.Clear();
            for (int i = 0; i < BaudRates.Length; i++)
                comboBaudRate.Items.Add(BaudRates[i].ToString());

            comboParity.Items.Clear();
            // PortNames is reused here to hold the enum names.
            PortNames = Enum.GetNames(typeof(Parity));
            for (int i = 0; i < PortNames.Length; i++)
                comboParity.Items.Add(PortNames[i]);

            comboDataBits.Items.Clear();
            for (int i = 0; i < DataBits.Length; i++)
                comboDataBits.Items.Add(DataBits[i].ToString());

            comboStopBits.Items.Clear();
            PortNames = Enum.GetNames(typeof(StopBits));
            for (int i = 0; i < PortNames.Length; i++)
                comboStopBits.Items.Add(PortNames[i]);
        }

        /// <summary>
        /// Rereads the security values from the config table in memory, discarding unsaved edits.
        /// </summary>
        private void btnCnxSecurity_Click(object sender, EventArgs e)
        {
            LoadSecFromDB();
        }

        private void btnSavSecurity_Click(object sender, EventArgs e)
        {
            // LogSecurityChanges must run first because it compares the fields, which still hold
            // the old values, with the controls. Each value is then written to the table, and
            // WriteParams persists them.
            LogSecurityChanges();
            PrevPass = (int)numPrevPasswords.Value;
            logoffTime = (int)numAutoLogoff.Value;
            passExp = (int)numPassExp.Value;
            minPassLen = (int)numPassLen.Value;
            loginAttempts = (int)numAttempts.Value;
            loginReq = checkLogIn.Checked;

            ClassLib_Utilities.ConfigTable.UpdateParam("NumPrevPasswords", PrevPass, 'L');
            ClassLib_Utilities.ConfigTable.UpdateParam("Logoff time", logoffTime, 'L');
            ClassLib_Utilities.ConfigTable.UpdateParam("ChangePWTime", passExp, 'L');
            ClassLib_Utilities.ConfigTable.UpdateParam("PasswordLen", minPassLen, 'L');
            ClassLib_Utilities.ConfigTable.UpdateParam("Login Attempts", loginAttempts, 'L');
            ClassLib_Utilities.ConfigTable.UpdateParam("Login Required", loginReq.ToString(), 'S');

            ClassLib_Utilities.ConfigTable.WriteParams();
        }

        private void btnSavDevice_Click(object sender, EventArgs e)
        {
            // Logging runs first, while C_Config and the stored indexes still hold the old values.
            LogDeviceSettingsChange();

            //Save to C_Config
            mNumCapIdx = comboNumCaps.SelectedIndex;
            // With no selection the index fails this check and the stored count is left unchanged.
            if (mNumCapIdx >= 0 && mNumCapIdx < AppInfo.NumCapOptions.Length) C_Config.numberOfCaps = AppInfo.NumCapOptions[mNumCapIdx];

            mCapLenIdx = comboCapLen.SelectedIndex;
            if (mCapLenIdx >= 0 && mCapLenIdx < capLenOptions.Length)
            {
                // The separation-method folder follows the length; 33 gives MethodPath + "33cm"
                // plus a separator, and the default method file is looked up in that folder.
                C_Config.capLength = capLenOptions[mCapLenIdx];
                //Update the method capillary length folder
                AppInfo.SepMethodPath = AppInfo.MethodPath + C_Config.capLength.ToString() + "cm" + System.IO.Path.DirectorySeparatorChar;
                AppInfo.DefSeparationMethod = AppInfo.SepMethodPath + "Default Separation.mthds";
            }
            // The serial is rebuilt from its three boxes with a dash between the first two;
            // LoadDevSettings splits it back at the same places.
            C_Config.CapSN = textFirstSixDigitsCapSN.Text + "-" + textSeventhEighthDigitCapSN.Text + comboEndingCapSN.Text;
            C_Config.langFile = textLangFile.Text;
            C_Config.TrayNamePrefix = checkTrayNamePrefix.Checked;
            C_Config.ResetTray = checkResetTray.Checked;
            //Save the tray positions
            SaveTrayPositions();

            //Write out to config file
            C_Config.WriteConfiguration();
        }

        /// <summary>
        /// Copies the bottle sizes to C_Config and writes the whole configuration file.
        /// </summary>
        private void btnSavBottleVol_Click(object sender, EventArgs e)
        {
            //Save to C_Config
            saveBottleVolumes();

            //Write out to config file
            C_Config.WriteConfiguration();
        }
        /// <summary>
        /// Reloads the bottle controls from C_Config in memory, not from the file.
        /// </summary>
        private void btnCnxBottleVol_Click(object sender, EventArgs e)
        {
            //Load from C_Config
            LoadBottleVolumes();
        }

        /// <summary>
        /// Maps a two-choice size combo to microliters: no selection or the first item gives 50000,
        /// and any later item gives 250000.
        /// </summary>
        private int GetVolumeCombo(ComboBox cb)
        {
            int retVal = 50000;
            if (cb.SelectedIndex > 0)
                retVal = 250000;

            return retVal;
        }
        private void LogSecurityChanges()
        {
            // Builds one event with a line for each changed security value, comparing the last
            // loaded or saved field with the control; logoff 4 changed to 10 adds "Auto-logoff
            // time, from: 4 to: 10".
            string strEvent = "";
            try
            {
                if (loginReq != checkLogIn.Checked) { strEvent += "\nLogin required, from: " + loginReq + " to: " + checkLogIn.Checked;}

                if (logoffTime != (int)numAutoLogoff.Value) { strEvent += "\nAuto-logoff time, from: " + logoffTime + " to: " + numAutoLogoff.Value; }

                if (passExp != (int)numPassExp.Value) { strEvent += "\nPassword expiration, from: " + passExp + " to: " + numPassExp.Value; }

                if (minPassLen != (int)numPassLen.Value) { strEvent += "\nMin password length, from: " + minPassLen + " to: " + numPassLen.Value; }

                if (loginAttempts != (int)numAttempts.Value) { strEvent += "\nMax login attempts, from: " + loginAttempts + " to: " + numAttempts.Value; }

                if (PrevPass != (int)numPrevPasswords.Value) { strEvent += "\nPrevious passwords, from: " + PrevPass + " to: " + numPrevPasswords.Value; }
            }
            catch (Exception ex)
            {
                ClassLib_Utilities.clsLog.ErrorLog("Config", "LogSecurityChanges, " + ex.Message);
            }
            // Every entry starts with a newline, so any change makes the text longer than 1, and
            // nothing is logged when no value changed.
            if (strEvent.Length > 1)
            {
                ClassLib_Utilities.clsLog.EventLog("Config", "Security settings edited: " + strEvent);
            }
        }

    private void LogDeviceSettingsChange()
        {
            // Compares C_Config and the stored indexes with the controls before they are saved.
            // Tray positions are not part of this entry, because SaveTrayPositions logs them
            // itself. An error while comparing is logged, and any changes found before it are
            // still recorded.
            string strEvent = "";
            try
            {
                if (mNumCapIdx != comboNumCaps.SelectedIndex) { strEvent += "\nNumber of caps, from: " + C_Config.numberOfCaps + " to: " + AppInfo.NumCapOptions[comboNumCaps.SelectedIndex]; }

                if (mCapLenIdx != comboCapLen.SelectedIndex) { strEvent += "\nCapillary length, from: " + C_Config.capLength + " to: " + capLenOptions[comboCapLen.SelectedIndex]; }

                string str = textFirstSixDigitsCapSN.Text + "-" + textSeventhEighthDigitCapSN.Text + comboEndingCapSN.Text;
                if (C_Config.CapSN != str) { strEvent += "\nCapillary SN, from: " + C_Config.CapSN + " to: " + str; }

                if (C_Config.langFile != textLangFile.Text) { strEvent += "\nCLang. file, from: " + C_Config.langFile + " to: " + textLangFile.Text; }
            }
            catch (Exception ex)
            {
                ClassLib_Utilities.clsLog.ErrorLog("Config", "LogDeviceSettingsChange, " + ex.Message);
            }
            if (strEvent.Length > 1)
            {
                ClassLib_Utilities.clsLog.EventLog("Config", "Device settings edited: " + strEvent);
            }
        }

        /// <summary>
        /// Reloads count, length, serial and language from C_Config in memory; the count change
        /// also refreshes the tray positions.
        /// </summary>
        private void btnCnxDevice_Click(object sender, EventArgs e)
        {
            LoadDevSettings();
        }

        /// <summary>
        /// Only fills the text box; the path is stored when the device tab is saved.
        /// </summary>
        private void btnBrowseLang_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Lang text file|*.csv|All files|*.*";
            openFileDialog1.InitialDirectory = AppInfo.AppDir;
            openFileDialog1.FileName = "Language.csv";

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                textLangFile.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Shows the stored tray positions that belong to the newly chosen count.
        /// </summary>
        private void comboNumCaps_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadTrayPositions();
        }

        private void LoadEmailServerSettings()
        {
            // clsEmail is a shared instance, and readSettings refreshes it before its values are
            // copied.
            ClassLib_Utilities.clsEmail email = ClassLib_Utilities.clsEmail.Instance;

            email.readSettings();

            textUserID.Text = email.User;
            textPassword.Text = email.Password;
            textSender.Text = email.Sender;
            textHost.Text = email.Host;
            // Only ports from 1 up to one below the control maximum of 9999 are shown; 0, negative
            // or larger values fall back to 587.
            if (0 < email.Port && (decimal)email.Port < numPort.Maximum)
            {
                numPort.Value = (decimal)email.Port;
            }
            else
            {
                numPort.Value = 587;
            }
            checkSSL.Checked = email.SSL;
        }

        //saves email server configuration fields
        private void saveEmailServerSettings()
        {
            // The settings are handed to the shared instance first and then persisted by
            // writeSettings.
            ClassLib_Utilities.clsEmail email = ClassLib_Utilities.clsEmail.Instance;
            string userid = textUserID.Text;
            string password = textPassword.Text;
            string sender = textSender.Text;
            string host = textHost.Text;
            int port = (int)numPort.Value;
            bool ssl = checkSSL.Checked;

            email.setSettings(host, port, sender, userid, password, ssl);
            email.writeSettings();
        }

        //saves email server configuration fields
        private void btnSaveEmailServer_Click(object sender, EventArgs e)
        {
            saveEmailServerSettings();
        }
 
        private void btnTestServer_Click(object sender, EventArgs e)
        {
            // Tests the host and port as typed, even when they are not saved.
            ClassLib_Utilities.clsEmail email = ClassLib_Utilities.clsEmail.Instance;
            string host = textHost.Text;
            int port = (int)numPort.Value;
            
            labelEmailStatus.Text = "Testing";
            // Refresh repaints the strip so that "Testing" shows before the TestConnection call
            // runs on the UI thread.
            statusStrip1.Refresh();
            if (email.TestConnection(host, port))
            {
                labelEmailStatus.Text = "Host Passed.";
            }
            else
            {
                labelEmailStatus.Text = "Host Connection Failed!";
            }
            statusStrip1.Refresh();
        }

        private void btnReloadEmailServer_Click(object sender, EventArgs e)
        {
            LoadEmailServerSettings();
        }

        /// <summary>
        /// Both Save buttons share SaveButton, so saving either tab also saves the other tab's
        /// on-screen values.
        /// </summary>
        private void btnSaveAutomation_Click(object sender, EventArgs e)
        {
            SaveButton();
        }

        private void btnSaveSimulation_Click(object sender, EventArgs e)
        {
            SaveButton();
        }

        private void SaveButton()
        {
            // Copies the screen to C_Config, writes the file, then shows the stored values again.
            GetValuesFromScreen();
            C_Config.WriteConfiguration();
            ShowValues();
        }

        private void checkSimCamera_CheckedChanged(object sender, EventArgs e)
        {
            // The 4X speed option applies only to a simulated camera, so it is enabled only then.
            check4XCamera.Enabled = checkSimCamera.Checked;
        }

        private void btnOpenCameraFile_Click(object sender, EventArgs e)
        {
            // The chosen path goes straight into C_Config and the text box, and it reaches the
            // file at the next WriteConfiguration.
            OpenFileDialog ofd = new OpenFileDialog();

            string simTitle = ClassLib_Utilities.clsLanguage.GetText("Select camera data file");

            // An empty translation falls back to the English title.
            if (simTitle == string.Empty)
            {
                ofd.Title = "Select data file for simulated camera";
            }
            else
            {
                ofd.Title = simTitle;
            }

            // Browsing starts in the executable's folder.
            string initialDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            ofd.InitialDirectory = initialDir;
            ofd.Filter = "Raw 2D data file (*.raw2D)|*.raw2D|All Files (*.*)|*.*";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                C_Config.simCameraPath = ofd.FileName;
                simCameraPathTextBox.Text = C_Config.simCameraPath;
            }
        }

        private void checkSimIO_CheckedChanged(object sender, EventArgs e)
        {
            // Checking all I/O checks every individual box; unchecking restores each box from its
            // stored flag in C_Config, not from what was shown before.
            if(checkSimIO.Checked)
            {
                checkSimStage.Checked = true;
                checkSimPump.Checked = true;
                checkSimResValve.Checked = true;
                checkSimWasteValve.Checked = true;
                checkSimPress.Checked = true;
                checkSimHV.Checked = true;
                checkSimLED.Checked = true;
            }
            else
            {
                checkSimStage.Checked = C_Config._SimStage;
                checkSimPump.Checked = C_Config._SimPump;
                checkSimResValve.Checked = C_Config._SimVlvCap;
                checkSimWasteValve.Checked = C_Config._SimVlvWst;
                checkSimPress.Checked = C_Config._SimPrsSns;
                checkSimHV.Checked = C_Config._SimPwrSply;
                checkSimLED.Checked = C_Config.simLED;   
            }

        }
    }
}
