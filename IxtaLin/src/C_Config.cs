/*
 * The program's configuration: static values kept in the program's INI file through CIniFile.
 * The static constructor reads the file, because AppInfo's field initializers read values before
 * AppInfo.Initialize calls ReadConfiguration. ReadConfiguration creates the folder and a default
 * file when they are missing; the Write methods save all values or one group of them. Enums are
 * stored by name and doubles in the invariant culture.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;

using RALMENEX.Utility.Files;
using ClassLib_Utilities;

namespace IxtaLin
{
    /// <summary>
    /// The lock guards only the file reads and writes done here; the fields themselves are plain
    /// public statics that any code may change, and WriteConfiguration saves whatever values they
    /// hold at that moment.
    /// </summary>
    public static class C_Config
    {
        // Device and capillary array
        public static string _DeviceName = "";
        public static string CapSN = "";
        /// <summary>
        /// Every initializer here is the fallback used when a key is absent, and also the value
        /// written into a newly created file.
        /// </summary>
        public static int numberOfCaps = 96;
        public static int capLength = 33;

        // Paths
        public static string pathRoot = "", dataPath = "", copyPath = "", pathCalFile = "", langFile = "";
        /// <summary>
        /// Paths default to empty strings, so a new file stores empty entries until they are set.
        /// </summary>
        public static string UserManualPath = "", videosPath = "", proSizePath = "", simCameraPath = "";

        // Run options
        public static bool copyData, useCalFile, bRsltsFileTrayName, TrayNamePrefix, ResetTray, EnableShowDemo, dumpToWaste;

        // Last methods; no separation method recorded is null
        public static string lastSepMethod, condMethod = "Default Conditioning.mthdc";

        // Stage positions
        public static FS10K_StagePositions PosBuf12 = FS10K_StagePositions.Tray1A, PosBuf24 = FS10K_StagePositions.Tray1A,
            PosBuf48 = FS10K_StagePositions.Tray1A, PosBuf96 = FS10K_StagePositions.Tray1A;
        /// <summary>
        /// Positions are stored by enum name in the Positions section and read back through Pos.
        /// </summary>
        public static FS10K_StagePositions PosStorage12 = FS10K_StagePositions.Tray4A, PosStorage24 = FS10K_StagePositions.Tray4A,
            PosStorage48 = FS10K_StagePositions.Tray4A, PosStorage96 = FS10K_StagePositions.Tray4A;
        /// <summary>
        /// lastPos starts at Park and is forced back to Park on read when its stored value falls
        /// outside the enum's range.
        /// </summary>
        public static FS10K_StagePositions PosWaste = FS10K_StagePositions.Tray2A, lastPos = FS10K_StagePositions.Park;

        // Fluidics (uL, rates, PSI, minutes)
        public static int srngVolume = 5000, _RsvVolume = 10000, _RsvVol12 = 2000, _RsvVol24 = 3000, _RsvVol48 = 5000;
        public static int emptyResRate = 20, fillResRate = 20, fillCapRate = 20, condTime = 10;
        public static double fillCapPress = 100, maxPressure = 300, minPressure = -5;

        // Bottles (uL)
        public static int gel1Sz = 50000, gel2Sz = 50000, condSz = 50000, wasteSz = 400000;
        /// <summary>
        /// The current bottle levels; WriteVolumes can save these four on their own without
        /// rewriting the rest of the file.
        /// </summary>
        public static int gel1Vol = 50000, gel2Vol = 50000, condVol = 50000, wasteVol = 0;
        /// <summary>
        /// These minimum and maximum levels share the Volumes section but are saved only by
        /// WriteConfiguration.
        /// </summary>
        public static int minGel1Vol = 5000, minGel2Vol = 5000, minCondVol = 5000, maxWasteVol = 350000;

        // High voltage checks
        public static int hv_Tolarance_V = 500, hv_CheckTime = 30;
        /// <summary>
        /// Stored as doubles through Dbl and written in the invariant culture.
        /// </summary>
        public static double hv_Min_uA = 0, hv_Max_uA = 2000;

        // Conditioning
        public static int NumRunsBeforeFullConditioning = 20, NumRunsSinceLastFullConditioning;

        // Tray
        public static int TrayOutMaxMin = 10;
        /// <summary>
        /// Null until ReadConfiguration builds it; when the static constructor creates a missing
        /// file, this is still null, so that first write leaves out the TrayVisual section.
        /// </summary>
        public static TrayVisualPreferences TrayVisualPrefs;

        // Simulation and diagnostics
        public static bool _SimIO, _SimStage, _SimPump, _SimVlvCap, _SimVlvWst, _SimPrsSns, _SimPwrSply, simLED, _SimCam, _Sim4XCam, simPressPumpbd;
        public static bool diagHV, diagPump, diagStage;

        // Automation
        public static bool EnableAutomateSerial, EnableAutomateTCP;
        /// <summary>
        /// Automation defaults are used when the Automation keys are absent.
        /// </summary>
        public static string AutomatePortName = "COM1", AutomateIPAddress = "127.0.0.1";
        public static int AutomateBaud = 9600, AutomateDataBits = 8, AutomatePortNumber = 3000;
        /// <summary>
        /// Parity and StopBits are stored by enum name, for example "None" and "One".
        /// </summary>
        public static Parity AutomateParity = Parity.None;
        public static StopBits AutomateStopBits = StopBits.One;

        /// <summary>
        /// Monitor locks are reentrant, so ReadConfiguration can call WriteConfiguration, and
        /// WriteConfiguration can call WriteVolumes and the other helpers, on the same thread while
        /// already holding this lock.
        /// </summary>
        private static readonly object lockIni = new object();

        /// <summary>
        /// Static field initializers run before this body, so lockIni and every default exist
        /// before the first read; the constructor runs once, before any member is first used.
        /// </summary>
        static C_Config()
        {
            ReadConfiguration();
        }

        /// <summary>
        /// Reads every value; creates the folder and a file with the defaults when missing.
        /// </summary>
        public static void ReadConfiguration()
        {
            lock (lockIni)
            {
                // GetFullPath resolves a relative DefaultPath against the current directory, so
                // that GetDirectoryName gets a real folder to create.
                string file = CIniFile.DefaultPath;
                string dir = Path.GetDirectoryName(Path.GetFullPath(file));
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                // When the file is missing, this writes the current field values, the initializers
                // at startup, so the reads below find a full file of defaults.
                if (!File.Exists(file)) WriteConfiguration();

                // Each read passes the field's current value as the fallback, so a key that is
                // absent keeps the default or the value from an earlier read.
                CIniFile ini = new CIniFile();
                _DeviceName = ini.IniReadStr("Device", "DeviceName", _DeviceName);
                CapSN = ini.IniReadStr("Device", "CapSN", CapSN);
                numberOfCaps = ini.IniReadInt("Device", "NumberOfCaps", numberOfCaps);
                capLength = ini.IniReadInt("Device", "CapLength", capLength);
                TrayOutMaxMin = ini.IniReadInt("Device", "TrayOutMaxMin", TrayOutMaxMin);
                EnableShowDemo = ini.IniReadBool("Device", "EnableShowDemo", EnableShowDemo);

                pathRoot = ini.IniReadStr("Paths", "Root", pathRoot);
                dataPath = ini.IniReadStr("Paths", "Data", dataPath);
                copyPath = ini.IniReadStr("Paths", "Copy", copyPath);
                copyData = ini.IniReadBool("Paths", "CopyData", copyData);
                pathCalFile = ini.IniReadStr("Paths", "CalFile", pathCalFile);
                useCalFile = ini.IniReadBool("Paths", "UseCalFile", useCalFile);
                langFile = ini.IniReadStr("Paths", "Language", langFile);
                UserManualPath = ini.IniReadStr("Paths", "UserManual", UserManualPath);
                videosPath = ini.IniReadStr("Paths", "Videos", videosPath);
                proSizePath = ini.IniReadStr("Paths", "ProSize", proSizePath);
                simCameraPath = ini.IniReadStr("Paths", "SimCamera", simCameraPath);
                bRsltsFileTrayName = ini.IniReadBool("Paths", "ResultsFileTrayName", bRsltsFileTrayName);
                TrayNamePrefix = ini.IniReadBool("Paths", "TrayNamePrefix", TrayNamePrefix);
                ResetTray = ini.IniReadBool("Paths", "ResetTray", ResetTray);

                // A null method is stored as an empty string; the ?? gives the read a non-null
                // fallback, and the next line turns an empty result back into null, which is how
                // "no separation method recorded" comes back after a restart.
                lastSepMethod = ini.IniReadStr("Methods", "LastSeparation", lastSepMethod ?? "");
                if (lastSepMethod.Length == 0) lastSepMethod = null;
                condMethod = ini.IniReadStr("Methods", "Conditioning", condMethod);

                // Each position goes through Pos, which falls back to the field's current value
                // when the stored name does not parse.
                PosBuf12 = Pos(ini, "Buf12", PosBuf12); PosBuf24 = Pos(ini, "Buf24", PosBuf24);
                PosBuf48 = Pos(ini, "Buf48", PosBuf48); PosBuf96 = Pos(ini, "Buf96", PosBuf96);
                PosStorage12 = Pos(ini, "Storage12", PosStorage12); PosStorage24 = Pos(ini, "Storage24", PosStorage24);
                PosStorage48 = Pos(ini, "Storage48", PosStorage48); PosStorage96 = Pos(ini, "Storage96", PosStorage96);
                PosWaste = Pos(ini, "Waste", PosWaste);
                lastPos = Pos(ini, "Last", lastPos);
                // Enum.TryParse also accepts numeric text, so a stored "-1" parses to a value
                // outside the enum; anything below zero, or at or past Last, is replaced with
                // Park.
                if (lastPos < 0 || lastPos >= FS10K_StagePositions.Last) lastPos = FS10K_StagePositions.Park;

                srngVolume = ini.IniReadInt("Fluidics", "SyringeVolume", srngVolume);
                _RsvVolume = ini.IniReadInt("Fluidics", "RsvVolume", _RsvVolume);
                _RsvVol12 = ini.IniReadInt("Fluidics", "RsvVol12", _RsvVol12);
                _RsvVol24 = ini.IniReadInt("Fluidics", "RsvVol24", _RsvVol24);
                _RsvVol48 = ini.IniReadInt("Fluidics", "RsvVol48", _RsvVol48);
                emptyResRate = ini.IniReadInt("Fluidics", "EmptyResRate", emptyResRate);
                fillResRate = ini.IniReadInt("Fluidics", "FillResRate", fillResRate);
                fillCapRate = ini.IniReadInt("Fluidics", "FillCapRate", fillCapRate);
                // Doubles go through Dbl, which parses in the invariant culture to match how
                // WriteConfiguration stores them.
                fillCapPress = Dbl(ini, "Fluidics", "FillCapPress", fillCapPress);
                condTime = ini.IniReadInt("Fluidics", "CondTime", condTime);
                maxPressure = Dbl(ini, "Fluidics", "MaxPressure", maxPressure);
                minPressure = Dbl(ini, "Fluidics", "MinPressure", minPressure);
                dumpToWaste = ini.IniReadBool("Fluidics", "DumpToWaste", dumpToWaste);

                gel1Sz = ini.IniReadInt("Volumes", "Gel1Size", gel1Sz);
                gel2Sz = ini.IniReadInt("Volumes", "Gel2Size", gel2Sz);
                condSz = ini.IniReadInt("Volumes", "CondSize", condSz);
                wasteSz = ini.IniReadInt("Volumes", "WasteSize", wasteSz);
                gel1Vol = ini.IniReadInt("Volumes", "Gel1", gel1Vol);
                gel2Vol = ini.IniReadInt("Volumes", "Gel2", gel2Vol);
                condVol = ini.IniReadInt("Volumes", "Cond", condVol);
                wasteVol = ini.IniReadInt("Volumes", "Waste", wasteVol);
                minGel1Vol = ini.IniReadInt("Volumes", "MinGel1", minGel1Vol);
                minGel2Vol = ini.IniReadInt("Volumes", "MinGel2", minGel2Vol);
                minCondVol = ini.IniReadInt("Volumes", "MinCond", minCondVol);
                maxWasteVol = ini.IniReadInt("Volumes", "MaxWaste", maxWasteVol);

                hv_Tolarance_V = ini.IniReadInt("HV", "Tolerance_V", hv_Tolarance_V);
                hv_CheckTime = ini.IniReadInt("HV", "CheckTime", hv_CheckTime);
                hv_Min_uA = Dbl(ini, "HV", "Min_uA", hv_Min_uA);
                hv_Max_uA = Dbl(ini, "HV", "Max_uA", hv_Max_uA);

                NumRunsBeforeFullConditioning = ini.IniReadInt("Conditioning", "RunsBeforeFull", NumRunsBeforeFullConditioning);
                NumRunsSinceLastFullConditioning = ini.IniReadInt("Conditioning", "RunsSinceLastFull", NumRunsSinceLastFullConditioning);

                // The Simulation keys are spelled exactly like the fields, underscores included.
                _SimIO = ini.IniReadBool("Simulation", "_SimIO", _SimIO);
                _SimStage = ini.IniReadBool("Simulation", "_SimStage", _SimStage);
                _SimPump = ini.IniReadBool("Simulation", "_SimPump", _SimPump);
                _SimVlvCap = ini.IniReadBool("Simulation", "_SimVlvCap", _SimVlvCap);
                _SimVlvWst = ini.IniReadBool("Simulation", "_SimVlvWst", _SimVlvWst);
                _SimPrsSns = ini.IniReadBool("Simulation", "_SimPrsSns", _SimPrsSns);
                _SimPwrSply = ini.IniReadBool("Simulation", "_SimPwrSply", _SimPwrSply);
                simLED = ini.IniReadBool("Simulation", "simLED", simLED);
                _SimCam = ini.IniReadBool("Simulation", "_SimCam", _SimCam);
                _Sim4XCam = ini.IniReadBool("Simulation", "_Sim4XCam", _Sim4XCam);
                simPressPumpbd = ini.IniReadBool("Simulation", "simPressPumpbd", simPressPumpbd);

                // The Diagnostics keys are only HV, Pump and Stage, without the field prefixes.
                diagHV = ini.IniReadBool("Diagnostics", "HV", diagHV);
                diagPump = ini.IniReadBool("Diagnostics", "Pump", diagPump);
                diagStage = ini.IniReadBool("Diagnostics", "Stage", diagStage);

                EnableAutomateSerial = ini.IniReadBool("Automation", "EnableSerial", EnableAutomateSerial);
                EnableAutomateTCP = ini.IniReadBool("Automation", "EnableTCP", EnableAutomateTCP);
                AutomatePortName = ini.IniReadStr("Automation", "PortName", AutomatePortName);
                AutomateBaud = ini.IniReadInt("Automation", "Baud", AutomateBaud);
                // The field itself is the out argument, so a failed parse does not keep the
                // earlier value; Enum.TryParse then sets it to default(Parity), which is
                // Parity.None.
                Enum.TryParse(ini.IniReadStr("Automation", "Parity", AutomateParity.ToString()), out AutomateParity);
                AutomateDataBits = ini.IniReadInt("Automation", "DataBits", AutomateDataBits);
                Enum.TryParse(ini.IniReadStr("Automation", "StopBits", AutomateStopBits.ToString()), out AutomateStopBits);
                AutomateIPAddress = ini.IniReadStr("Automation", "IPAddress", AutomateIPAddress);
                AutomatePortNumber = ini.IniReadInt("Automation", "PortNumber", AutomatePortNumber);

                // A new preferences object is filled in first and assigned only at the end, so
                // TrayVisualPrefs is never seen half filled; code that kept the old object keeps
                // its old values.
                TrayVisualPreferences p = new TrayVisualPreferences();
                TabPreferences tp;
                // The tab choice is stored by name; a missing key reads as "", which fails to
                // parse and gives NoTabsNoColor.
                p.TabPreference = Enum.TryParse(ini.IniReadStr("TrayVisual", "TabPreference", ""), out tp) ? tp : TabPreferences.NoTabsNoColor;
                // Colours are stored as signed ARGB integers; an opaque colour has alpha 0xFF in
                // the top byte, so it is stored as a negative number. FromArgb rebuilds the colour
                // from that number, but the result is not a named colour.
                p.CurrentTray1Color = Color.FromArgb(ini.IniReadInt("TrayVisual", "Tray1Color", Color.LightSkyBlue.ToArgb()));
                p.CurrentTray2Color = Color.FromArgb(ini.IniReadInt("TrayVisual", "Tray2Color", Color.LightGreen.ToArgb()));
                p.CurrentTray3Color = Color.FromArgb(ini.IniReadInt("TrayVisual", "Tray3Color", Color.Orange.ToArgb()));
                TrayVisualPrefs = p;
            }
        }

        /// <summary>
        /// Writes every value, the current volumes included.
        /// </summary>
        public static void WriteConfiguration()
        {
            // The same lock as ReadConfiguration, so a full write does not interleave with a read
            // or with another write.
            lock (lockIni)
            {
                CIniFile ini = new CIniFile();
                ini.IniWriteValue("Device", "DeviceName", _DeviceName);
                ini.IniWriteValue("Device", "CapSN", CapSN);
                ini.IniWriteValue("Device", "NumberOfCaps", numberOfCaps.ToString());
                ini.IniWriteValue("Device", "CapLength", capLength.ToString());
                ini.IniWriteValue("Device", "TrayOutMaxMin", TrayOutMaxMin.ToString());
                ini.IniWriteValue("Device", "EnableShowDemo", EnableShowDemo.ToString());

                ini.IniWriteValue("Paths", "Root", pathRoot);
                ini.IniWriteValue("Paths", "Data", dataPath);
                ini.IniWriteValue("Paths", "Language", langFile);
                ini.IniWriteValue("Paths", "UserManual", UserManualPath);
                ini.IniWriteValue("Paths", "Videos", videosPath);
                ini.IniWriteValue("Paths", "ProSize", proSizePath);
                ini.IniWriteValue("Paths", "SimCamera", simCameraPath);
                ini.IniWriteValue("Paths", "ResultsFileTrayName", bRsltsFileTrayName.ToString());
                ini.IniWriteValue("Paths", "TrayNamePrefix", TrayNamePrefix.ToString());
                ini.IniWriteValue("Paths", "ResetTray", ResetTray.ToString());
                // CopyData and Copy are written only by WriteCopyPath, UseCalFile and CalFile only
                // by WriteLadderPath, and the Methods section only by writeLastMethods; they take
                // the lock again, which works because it is reentrant.
                WriteCopyPath();
                WriteLadderPath();
                writeLastMethods();

                // Enum names are written with ToString, the form Pos parses back.
                ini.IniWriteValue("Positions", "Buf12", PosBuf12.ToString());
                ini.IniWriteValue("Positions", "Buf24", PosBuf24.ToString());
                ini.IniWriteValue("Positions", "Buf48", PosBuf48.ToString());
                ini.IniWriteValue("Positions", "Buf96", PosBuf96.ToString());
                ini.IniWriteValue("Positions", "Storage12", PosStorage12.ToString());
                ini.IniWriteValue("Positions", "Storage24", PosStorage24.ToString());
                ini.IniWriteValue("Positions", "Storage48", PosStorage48.ToString());
                ini.IniWriteValue("Positions", "Storage96", PosStorage96.ToString());
                ini.IniWriteValue("Positions", "Waste", PosWaste.ToString());
                ini.IniWriteValue("Positions", "Last", lastPos.ToString());

                ini.IniWriteValue("Fluidics", "SyringeVolume", srngVolume.ToString());
                ini.IniWriteValue("Fluidics", "RsvVolume", _RsvVolume.ToString());
                ini.IniWriteValue("Fluidics", "RsvVol12", _RsvVol12.ToString());
                ini.IniWriteValue("Fluidics", "RsvVol24", _RsvVol24.ToString());
                ini.IniWriteValue("Fluidics", "RsvVol48", _RsvVol48.ToString());
                ini.IniWriteValue("Fluidics", "EmptyResRate", emptyResRate.ToString());
                ini.IniWriteValue("Fluidics", "FillResRate", fillResRate.ToString());
                ini.IniWriteValue("Fluidics", "FillCapRate", fillCapRate.ToString());
                // Written in the invariant culture so Dbl can read it back in any locale; 100.5 is
                // stored as "100.5", never "100,5".
                ini.IniWriteValue("Fluidics", "FillCapPress", fillCapPress.ToString(CultureInfo.InvariantCulture));
                ini.IniWriteValue("Fluidics", "CondTime", condTime.ToString());
                ini.IniWriteValue("Fluidics", "MaxPressure", maxPressure.ToString(CultureInfo.InvariantCulture));
                ini.IniWriteValue("Fluidics", "MinPressure", minPressure.ToString(CultureInfo.InvariantCulture));
                ini.IniWriteValue("Fluidics", "DumpToWaste", dumpToWaste.ToString());

                ini.IniWriteValue("Volumes", "Gel1Size", gel1Sz.ToString());
                ini.IniWriteValue("Volumes", "Gel2Size", gel2Sz.ToString());
                ini.IniWriteValue("Volumes", "CondSize", condSz.ToString());
                ini.IniWriteValue("Volumes", "WasteSize", wasteSz.ToString());
                ini.IniWriteValue("Volumes", "MinGel1", minGel1Vol.ToString());
                ini.IniWriteValue("Volumes", "MinGel2", minGel2Vol.ToString());
                ini.IniWriteValue("Volumes", "MinCond", minCondVol.ToString());
                ini.IniWriteValue("Volumes", "MaxWaste", maxWasteVol.ToString());
                // The four current levels come from WriteVolumes, so a full save and a levels-only
                // save store them the same way.
                WriteVolumes();

                ini.IniWriteValue("HV", "Tolerance_V", hv_Tolarance_V.ToString());
                ini.IniWriteValue("HV", "CheckTime", hv_CheckTime.ToString());
                ini.IniWriteValue("HV", "Min_uA", hv_Min_uA.ToString(CultureInfo.InvariantCulture));
                ini.IniWriteValue("HV", "Max_uA", hv_Max_uA.ToString(CultureInfo.InvariantCulture));

                ini.IniWriteValue("Conditioning", "RunsBeforeFull", NumRunsBeforeFullConditioning.ToString());
                ini.IniWriteValue("Conditioning", "RunsSinceLastFull", NumRunsSinceLastFullConditioning.ToString());

                ini.IniWriteValue("Simulation", "_SimIO", _SimIO.ToString());
                ini.IniWriteValue("Simulation", "_SimStage", _SimStage.ToString());
                ini.IniWriteValue("Simulation", "_SimPump", _SimPump.ToString());
                ini.IniWriteValue("Simulation", "_SimVlvCap", _SimVlvCap.ToString());
                ini.IniWriteValue("Simulation", "_SimVlvWst", _SimVlvWst.ToString());
                ini.IniWriteValue("Simulation", "_SimPrsSns", _SimPrsSns.ToString());
                ini.IniWriteValue("Simulation", "_SimPwrSply", _SimPwrSply.ToString());
                ini.IniWriteValue("Simulation", "simLED", simLED.ToString());
                ini.IniWriteValue("Simulation", "_SimCam", _SimCam.ToString());
                ini.IniWriteValue("Simulation", "_Sim4XCam", _Sim4XCam.ToString());
                ini.IniWriteValue("Simulation", "simPressPumpbd", simPressPumpbd.ToString());

                ini.IniWriteValue("Diagnostics", "HV", diagHV.ToString());
                ini.IniWriteValue("Diagnostics", "Pump", diagPump.ToString());
                ini.IniWriteValue("Diagnostics", "Stage", diagStage.ToString());

                ini.IniWriteValue("Automation", "EnableSerial", EnableAutomateSerial.ToString());
                ini.IniWriteValue("Automation", "EnableTCP", EnableAutomateTCP.ToString());
                ini.IniWriteValue("Automation", "PortName", AutomatePortName);
                ini.IniWriteValue("Automation", "Baud", AutomateBaud.ToString());
                ini.IniWriteValue("Automation", "Parity", AutomateParity.ToString());
                ini.IniWriteValue("Automation", "DataBits", AutomateDataBits.ToString());
                ini.IniWriteValue("Automation", "StopBits", AutomateStopBits.ToString());
                ini.IniWriteValue("Automation", "IPAddress", AutomateIPAddress);
                ini.IniWriteValue("Automation", "PortNumber", AutomatePortNumber.ToString());

                // The TrayVisual section is written only once ReadConfiguration has built the
                // preferences; otherwise its existing keys are left as they are.
                if (TrayVisualPrefs != null)
                {
                    ini.IniWriteValue("TrayVisual", "TabPreference", TrayVisualPrefs.TabPreference.ToString());
                    ini.IniWriteValue("TrayVisual", "Tray1Color", TrayVisualPrefs.CurrentTray1Color.ToArgb().ToString());
                    ini.IniWriteValue("TrayVisual", "Tray2Color", TrayVisualPrefs.CurrentTray2Color.ToArgb().ToString());
                    ini.IniWriteValue("TrayVisual", "Tray3Color", TrayVisualPrefs.CurrentTray3Color.ToArgb().ToString());
                }
            }
        }

        /// <summary>
        /// Writes the four current bottle levels.
        /// </summary>
        public static void WriteVolumes()
        {
            // Saves only Gel1, Gel2, Cond and Waste, which lets bottle levels be stored after each
            // change without a full WriteConfiguration.
            lock (lockIni)
            {
                CIniFile ini = new CIniFile();
                ini.IniWriteValue("Volumes", "Gel1", gel1Vol.ToString());
                ini.IniWriteValue("Volumes", "Gel2", gel2Vol.ToString());
                ini.IniWriteValue("Volumes", "Cond", condVol.ToString());
                ini.IniWriteValue("Volumes", "Waste", wasteVol.ToString());
            }
        }

        /// <summary>
        /// CopyData and Copy are saved together so the switch and its folder stay in step.
        /// </summary>
        public static void WriteCopyPath()
        {
            lock (lockIni)
            {
                CIniFile ini = new CIniFile();
                ini.IniWriteValue("Paths", "CopyData", copyData.ToString());
                ini.IniWriteValue("Paths", "Copy", copyPath);
            }
        }

        /// <summary>
        /// UseCalFile and CalFile are saved together, like the copy settings.
        /// </summary>
        public static void WriteLadderPath()
        {
            lock (lockIni)
            {
                CIniFile ini = new CIniFile();
                ini.IniWriteValue("Paths", "UseCalFile", useCalFile.ToString());
                ini.IniWriteValue("Paths", "CalFile", pathCalFile);
            }
        }

        /// <summary>
        /// Saves the last separation method and the conditioning method together.
        /// </summary>
        public static void writeLastMethods()
        {
            lock (lockIni)
            {
                CIniFile ini = new CIniFile();
                ini.IniWriteValue("Methods", "LastSeparation", lastSepMethod);
                ini.IniWriteValue("Methods", "Conditioning", condMethod);
            }
        }

        /// <summary>
        /// Every position key sits in the Positions section; the default is passed by name, so a
        /// missing key parses back to def, and text that does not parse also returns def.
        /// </summary>
        private static FS10K_StagePositions Pos(CIniFile ini, string key, FS10K_StagePositions def)
        {
            FS10K_StagePositions p;
            return Enum.TryParse(ini.IniReadStr("Positions", key, def.ToString()), out p) ? p : def;
        }

        /// <summary>
        /// The empty fallback never parses, so a missing key returns def. NumberStyles.Float allows
        /// a sign, a decimal point and an exponent but no thousands separator: "1e3" gives 1000,
        /// while "1,000" fails and returns def.
        /// </summary>
        private static double Dbl(CIniFile ini, string sec, string key, double def)
        {
            double d;
            return double.TryParse(ini.IniReadStr(sec, key, ""), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : def;
        }
    }
}
