/*
 * Tests of start-up and the main window's parts: the configuration round trip through the INI
 * file, the simulation flags, the stage position indexes, the alignment check, the solution
 * levels dialog and the remote automation commands over TCP.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ClassLib_Utilities;
using IxtaLin.MethodClasses;
using RALMENEX.Utility.Files;
using Xunit;

namespace IxtaLin.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the constructor and Dispose run around every
    /// test; the static C_Config values and CIniFile.DefaultPath they touch are shared by the whole
    /// process, which is why they are saved and restored.
    /// </summary>
    public class StartupTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format gives every instance its own temp folder, so the INI and database
        /// files of two tests never collide.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "f1test" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured when the instance is built, before the constructor redirects DefaultPath;
        /// Dispose puts it back last.
        /// </summary>
        private readonly string oldIni = CIniFile.DefaultPath;

        /// <summary>
        /// Keeps the configuration as it was in orig.ini, so Dispose can restore it.
        /// </summary>
        public StartupTests()
        {
            Directory.CreateDirectory(dir);
            // The path must change before WriteConfiguration, so the settings already in memory go
            // to orig.ini and not over the previous file.
            CIniFile.DefaultPath = Path.Combine(dir, "orig.ini");
            C_Config.WriteConfiguration();
            // From here on every read and write of a test goes to test.ini, which does not exist
            // yet.
            CIniFile.DefaultPath = Path.Combine(dir, "test.ini");
        }

        public void Dispose()
        {
            CIniFile.DefaultPath = Path.Combine(dir, "orig.ini");
            // Reading orig.ini back undoes whatever a test put into the static settings; it must
            // happen before DefaultPath returns to the old file.
            C_Config.ReadConfiguration();
            CIniFile.DefaultPath = oldIni;
        }

        /// <summary>
        /// Logging needs a database: a fresh .sdf becomes the current one.
        /// </summary>
        private void UseNewDatabase()
        {
            // Each call makes a database file in this test's own folder; CreateDatabase runs
            // before the database is handed to CurrentUser.
            dbSQLServer db = new dbSQLServer("Data Source=" + Path.Combine(dir, "t.sdf"));
            db.CreateDatabase();
            CurrentUser.dbDatabase = db;
        }

        private static object Call(Type t, string name, params object[] args)
        {
            // Finds a static method whether public or not; a wrong name makes GetMethod return
            // null so Invoke throws NullReferenceException, and an overloaded name throws
            // AmbiguousMatchException.
            return t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
        }

        [Fact]
        public void ConfigurationRoundTripAndDefaultFile()
        {
            // The folder "sub" does not exist yet, and the test expects ReadConfiguration to
            // create the file there.
            CIniFile.DefaultPath = Path.Combine(dir, "sub", "test.ini");
            C_Config.ReadConfiguration();
            Assert.True(File.Exists(CIniFile.DefaultPath));

            // One value of each kind is moved away from its default: a string, a stage enum,
            // serial port enums, a double, a flag, a nested preferences object and a null.
            C_Config._DeviceName = "DEV-7";
            C_Config.PosBuf48 = FS10K_StagePositions.Tray3C;
            C_Config.AutomateParity = Parity.Even;
            C_Config.AutomateStopBits = StopBits.Two;
            C_Config.fillCapPress = 12.5;
            C_Config._Sim4XCam = true;
            C_Config.TrayVisualPrefs = new TrayVisualPreferences { TabPreference = TabPreferences.INIColorsB, CurrentTray2Color = Color.FromArgb(255, 1, 2, 3) };
            C_Config.lastSepMethod = null;
            C_Config.WriteConfiguration();

            // Every value is overwritten again, so the asserts below can only pass if
            // ReadConfiguration takes them from the file.
            C_Config._DeviceName = "";
            C_Config.PosBuf48 = FS10K_StagePositions.Park;
            C_Config.AutomateParity = Parity.None;
            C_Config.AutomateStopBits = StopBits.One;
            C_Config.fillCapPress = 0;
            C_Config._Sim4XCam = false;
            C_Config.TrayVisualPrefs = null;
            C_Config.ReadConfiguration();

            Assert.Equal("DEV-7", C_Config._DeviceName);
            Assert.Equal(FS10K_StagePositions.Tray3C, C_Config.PosBuf48);
            Assert.Equal(Parity.Even, C_Config.AutomateParity);
            Assert.Equal(StopBits.Two, C_Config.AutomateStopBits);
            Assert.Equal(12.5, C_Config.fillCapPress);
            Assert.True(C_Config._Sim4XCam);
            Assert.Equal(TabPreferences.INIColorsB, C_Config.TrayVisualPrefs.TabPreference);
            // Colors are compared as ARGB integers because Color equality also compares whether a
            // color is named or known, not only its channels.
            Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), C_Config.TrayVisualPrefs.CurrentTray2Color.ToArgb());
            // The stage position must be stored by its enum name, not by number.
            Assert.Contains("Buf48=Tray3C", File.ReadAllText(CIniFile.DefaultPath));
            Assert.Null(C_Config.lastSepMethod);
        }

        [Fact]
        public void GroupWritersSaveOnlyTheirGroupAndBadPositionsAreClamped()
        {
            // Starts from the values in test.ini, so size holds the saved gel size.
            C_Config.ReadConfiguration();
            int size = C_Config.gel1Sz;
            // This size change is never written by a group writer, so after the read below it
            // falls back to size, showing that WriteVolumes saves volumes only.
            C_Config.gel1Sz = size + 1000;
            C_Config.gel1Vol = 1234;
            C_Config.WriteVolumes();
            C_Config.copyPath = "/copy/here";
            C_Config.WriteCopyPath();
            // Raw strings go straight into the Positions section: "Last" is an enum name but not a
            // stage, and "NoSuchPlace" is no name at all.
            new CIniFile().IniWriteValue("Positions", "Last", "Last");
            new CIniFile().IniWriteValue("Positions", "Waste", "NoSuchPlace");
            // Set after the write, so the test shows that an unparsable Waste entry leaves this
            // in-memory value in place, while the Last entry becomes Park.
            C_Config.PosWaste = FS10K_StagePositions.Tray2B;
            C_Config.ReadConfiguration();

            Assert.Equal(1234, C_Config.gel1Vol);
            Assert.Equal(size, C_Config.gel1Sz);
            Assert.Equal("/copy/here", C_Config.copyPath);
            Assert.Equal(FS10K_StagePositions.Park, C_Config.lastPos);
            Assert.Equal(FS10K_StagePositions.Tray2B, C_Config.PosWaste);
        }

        [Fact]
        public void SimIOSimulatesEveryDeviceAndSingleFlagsOnlyTheirOwn()
        {
            // Only the pump flag is on and the global flag is off, so only the pump counts as
            // connected.
            C_Config._SimIO = false;
            C_Config._SimPump = true;
            C_Config._SimStage = C_Config._SimPwrSply = C_Config._SimPrsSns = false;
            // Called by reflection so its access level does not matter; it turns the flags into
            // the AppInfo connected states.
            Call(typeof(AppInfo), "InitSimInfo");
            Assert.True(AppInfo.PumpConnected);
            Assert.False(AppInfo.HvConnected);
            Assert.False(AppInfo.StageConnected);
            Assert.False(AppInfo.PressureConnected);

            // With the global flag on, the other three devices count as connected although their
            // own flags stay false.
            C_Config._SimIO = true;
            Call(typeof(AppInfo), "InitSimInfo");
            Assert.True(AppInfo.HvConnected && AppInfo.StageConnected && AppInfo.PressureConnected);
        }

        [Fact]
        public void StagePositionsIndexTheStageArrays()
        {
            // The private command table and StageNames are both indexed by the enum's integer
            // value.
            string[] cmds = (string[])typeof(AppInfo).GetField("stageCommands", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Last is the highest value, so the names hold one entry per position plus one for
            // Last.
            Assert.Equal((int)FS10K_StagePositions.Last + 1, AppInfo.StageNames.Length);
            // Every position except Last must find its own name at its own index in the command
            // table.
            foreach (FS10K_StagePositions p in Enum.GetValues(typeof(FS10K_StagePositions)))
                if (p != FS10K_StagePositions.Last)
                    Assert.Equal(p.ToString(), cmds[(int)p]);
            Assert.Equal("Storage, A", AppInfo.StageNames[(int)AppInfo.getTrayNumberFromName("Storage")]);
            // Tray 2 with second argument 1 gives Tray2C, while a tray index of 8 is out of range
            // and yields Last.
            Assert.Equal(FS10K_StagePositions.Tray2C, AppInfo.GetAbsStagePos(2, 1));
            Assert.Equal(FS10K_StagePositions.Last, AppInfo.GetAbsStagePos(8, 0));
            // Both the row index and the tray index of Tray3C are expected to be 2.
            Assert.Equal(2, AppInfo.GetRowIdx(FS10K_StagePositions.Tray3C));
            Assert.Equal(2, AppInfo.GetTrayIdx(FS10K_StagePositions.Tray3C));
        }

        [Fact]
        public void AlignmentCheckNeedsSaneDataInsideTheCameraWindow()
        {
            // The check runs against 96 capillaries and a simulated camera reading frames from a
            // raw2d file in the temp folder.
            C_Config.numberOfCaps = 96;
            C_Config._SimCam = true;
            C_Config.simCameraPath = Path.Combine(Path.GetTempPath(), "MethodTests.raw2d");
            // Data built from a path that does not exist fails the check.
            clsOpticalAlignData oal = new clsOpticalAlignData(Path.Combine(dir, "none.oal"));
            Assert.False(oal.SanityCheck());
            oal._CameraSubWindow = new Rectangle(0, 150, 400, 100);
            oal._CapPositions = new int[96];
            // Positions 2, 6, 10 up to 4*95+2 = 382: strictly rising, evenly spaced and all inside
            // the 400-pixel-wide window.
            for (int i = 0; i < 96; i++) oal._CapPositions[i] = 4 * i + 2;
            // Written where AppInfo reads it; the finally block deletes that file and disconnects
            // the camera even if an assert fails.
            oal.Write(AppInfo.FS_Alignment);
            try
            {
                Assert.True(new clsOpticalAlignData(AppInfo.FS_Alignment).SanityCheck());
                Assert.True(clsCameraConnect.Instance.Connect());
                Assert.True(AppInfo.CheckAlignment());

                // Only the window width changes, to 500, and once written the check against the
                // connected camera fails.
                oal._CameraSubWindow = new Rectangle(0, 0, 500, 100);
                oal.Write(AppInfo.FS_Alignment);
                Assert.False(AppInfo.CheckAlignment());
                // These last checks use the object in memory only: a repeated position, and then
                // 48 positions against numberOfCaps of 96, each make SanityCheck fail.
                oal._CapPositions[5] = oal._CapPositions[4];
                Assert.False(oal.SanityCheck());
                oal._CapPositions = new int[48];
                Assert.False(oal.SanityCheck());
            }
            finally
            {
                clsCameraConnect.Instance.Disconnect();
                File.Delete(AppInfo.FS_Alignment);
            }
        }

        [Fact]
        public void SolutionLevelsRefillAndEmptyAreSaved()
        {
            // The form logs, so it needs a database.
            UseNewDatabase();
            C_Config.gel1Sz = 50000;
            C_Config.wasteSz = 400000;
            C_Config.gel1Vol = 1000;
            C_Config.wasteVol = 300000;
            using (FormSolutionVol frm = new FormSolutionVol())
            {
                frm.Show();
                // Only the form's top-level controls are searched; every button labelled Refilled
                // or Emptied is clicked.
                foreach (Control c in frm.Controls)
                    if (c.Text == "Refilled" || c.Text == "Emptied")
                        ((Button)c).PerformClick();
                // The OK handler is private and is called directly with a null sender.
                typeof(FormSolutionVol).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });
            }
            // Refilling sets the gel volume to its size of 50000, and emptying sets waste to 0.
            Assert.Equal(50000, C_Config.gel1Vol);
            Assert.Equal(0, C_Config.wasteVol);
            // Spoiling the value and reading the file back proves that OK also saved the levels.
            C_Config.gel1Vol = 7;
            C_Config.ReadConfiguration();
            Assert.Equal(50000, C_Config.gel1Vol);
        }

        [Fact]
        public void AutomationCommandsAreQueuedAndAnswered()
        {
            UseNewDatabase();
            string oldSep = AppInfo.SepMethodPath;
            // The test expects the last RUN command to find a method named Default Separation
            // under this folder.
            AppInfo.SepMethodPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Methods", "33cm") + Path.DirectorySeparatorChar;
            // Next(2000) returns 0 to 1999, so the port lies in 31000 to 32999, lowering the
            // chance of a clash with another listener.
            int port = 31000 + new Random().Next(2000);
            // The test connects right after construction, so the interface must already be
            // listening.
            clsAutomationInterface ai = new clsAutomationInterface("127.0.0.1", port);
            try
            {
                using (TcpClient c = new TcpClient("127.0.0.1", port))
                {
                    StreamWriter w = new StreamWriter(c.GetStream()) { AutoFlush = true };
                    StreamReader r = new StreamReader(c.GetStream());
                    // Each command pairs with the expected start of its reply: "*OK" when
                    // accepted, "!" with a code when refused; OUT 9 is refused but OUT 3 accepted,
                    // and an unknown method gets "!2".
                    string[] cmds = { "tray Plate 7", "OUT 9", "OUT 3", "STORE", "RUN NoSuchMethod", "CALRUN /l/ladder.txt", "LADDER", "PING", "RUN Default Separation" };
                    string[] answers = { "*OK", "!1", "*OK", "*OK", "!2", "*OK", "!1", "!1", "*OK" };
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        // Each command ends in CRLF, and ReadLine waits for its reply, so commands
                        // are handled one at a time in order.
                        w.Write(cmds[i] + "\r\n");
                        Assert.StartsWith(answers[i], r.ReadLine());
                    }
                    string name;
                    clsMethod m;
                    // Each accepted command is queued once: the first query returns it and the
                    // second finds nothing, as with OUT giving 3 then 0 and GotCalRun true then
                    // false.
                    Assert.True(ai.GotTray(out name));
                    Assert.Equal("Plate 7", name);
                    Assert.False(ai.GotTray(out name));
                    Assert.Equal(3, ai.CheckOutReceived());
                    Assert.Equal(0, ai.CheckOutReceived());
                    Assert.True(ai.CheckStoreReceived());
                    Assert.True(ai.StartCommand(out m));
                    Assert.IsType<clsMethodSep>(m);
                    Assert.False(ai.StartCommand(out m));
                    Assert.True(ai.GotCalRun);
                    Assert.False(ai.GotCalRun);
                    Assert.Equal("/l/ladder.txt", ai.LadderFile);

                    // A response from the application reaches the client as a whole line.
                    ai.SendResponse("*Complete");
                    Assert.Equal("*Complete", r.ReadLine());
                }
            }
            finally
            {
                // Runs even when an assert fails, so the port is released and the old method path
                // restored.
                ai.Cleanup();
                AppInfo.SepMethodPath = oldSep;
            }
        }
    }
}
