/*
 * Tests of 004's dialogs: each form is built as its menu or link builds it, its controls are set
 * and its save handler is called; the results are read back from C_Config, the INI files and the
 * method files the forms write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLib_AutoDataProcessing;
using ClassLib_Utilities;
using IxtaLin.MethodClasses;
using RALMENEX.Utility.Files;
using Xunit;

namespace IxtaLin.Tests
{
    public class DialogTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dlgtest" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Dispose puts this path back; the temporary folder itself is left on disk.
        /// </summary>
        private readonly string oldIni = CIniFile.DefaultPath;

        public DialogTests()
        {
            Directory.CreateDirectory(dir);
            CIniFile.DefaultPath = Path.Combine(dir, "test.ini");
        }

        public void Dispose()
        {
            CIniFile.DefaultPath = oldIni;
        }

        /// <summary>
        /// Saves log events, so a database is made once and becomes the current one.
        /// </summary>
        private static readonly Lazy<dbSQLServer> logDb = new Lazy<dbSQLServer>(() =>
        {
            // Static and lazy, so one .sdf in the temp folder is created on first use and shared
            // by every test in this class. Lazy's default mode creates it only once even if two
            // threads ask at the same time.
            dbSQLServer db = new dbSQLServer("Data Source=" + Path.Combine(Path.GetTempPath(), "dlgtest" + Guid.NewGuid().ToString("N") + ".sdf"));
            db.CreateDatabase();
            return db;
        });

        private static void UseLogDatabase()
        {
            // The save handlers write log events to CurrentUser.dbDatabase, so tests that save
            // settings call this first.
            CurrentUser.dbDatabase = logDb.Value;
        }

        /// <summary>
        /// Runs the handler while a timer closes the message box it opens.
        /// </summary>
        private static void ClickClosingBox(Form form, string handler)
        {
            using (Timer t = new Timer { Interval = 300 })
            {
                // The handler runs synchronously, but the message box it opens pumps messages, so
                // the 300 ms tick can close it. ToArray takes a snapshot before closing.
                t.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().Where(w => w.Modal).ToArray()) f.Close(); };
                t.Start();
                Click(form, handler);
            }
        }

        private static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static object Call(object form, string method, params object[] args)
        {
            // Finds a non-public instance method by name. An exception thrown inside it reaches
            // the test wrapped in a TargetInvocationException.
            return form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private static void Click(Form form, string handler)
        {
            // Event handlers take (sender, EventArgs); the form itself is passed as sender.
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Sets the grid value of the task's parameter key.
        /// </summary>
        private static void SetParam(DataGridView grid, Type task, string key, string value)
        {
            // Each row's Tag holds its task, column 1 the parameter key and column 2 the value.
            // The Tag type must match exactly, and First throws if no row matches.
            grid.Rows.Cast<DataGridViewRow>().First(r => r.Tag.GetType() == task && (string)r.Cells[1].Value == key).Cells[2].Value = value;
        }

        /// <summary>
        /// A separation method file with a Gel1 fill step and a separation step.
        /// </summary>
        private string SepFile()
        {
            string file = Path.Combine(dir, "Sep.mthds");
            clsMethod m = new clsMethod(methodTypes.SEPARATION) { Name = "Sep" };
            ctrlTaskSyringePump fill = new ctrlTaskSyringePump();
            fill.SetParams(100, 100, 100, 50, 1, 3, false, false);
            // Step numbers 1 and 7 are kept on the tasks and written to the file with them.
            fill.methodStep = 1;
            m.Tasks.Add(fill);
            m.Tasks.Add(new ctrlTaskSeparation { TimeSec = 600, methodStep = 7 });
            Assert.True(m.Write(file));
            return file;
        }

        [Fact]
        public void EditSep_SavesSeparationTimeAndGel()
        {
            string file = SepFile();
            FormEditSep frm = new FormEditSep(file);
            SetParam(Get<DataGridView>(frm, "gridSteps"), typeof(ctrlTaskSeparation), "TimeSec", "1234");
            Get<ComboBox>(frm, "comboGel").SelectedIndex = 1;
            Click(frm, "btnSave_Click");
            // A successful save sets DialogResult to OK.
            Assert.Equal(DialogResult.OK, frm.DialogResult);

            // Reloads from disk, so the assertions check what was written to the file.
            clsMethodSep m = new clsMethodSep(file);
            Assert.Equal(1234, m.Tasks.OfType<ctrlTaskSeparation>().Single().TimeSec);
            // Combo index 1 is stored as gelSelect 2. The fill step's solution and name follow the
            // chosen gel.
            Assert.Equal(2, m.gelSelect);
            Assert.Equal(4, m.Tasks.OfType<ctrlTaskSyringePump>().Single().Solution);
            Assert.Equal("Fill Gel2", m.Tasks.OfType<ctrlTaskSyringePump>().Single().TaskName);
        }

        [Fact]
        public void EditSep_BadValueWritesNothing()
        {
            string file = SepFile();
            DateTime before = File.GetLastWriteTime(file);
            FormEditSep frm = new FormEditSep(new clsMethodSep(file));
            // "soon" is not a number, so the save is rejected with a message box that
            // ClickClosingBox closes.
            SetParam(Get<DataGridView>(frm, "gridSteps"), typeof(ctrlTaskSeparation), "TimeSec", "soon");
            ClickClosingBox(frm, "btnSave_Click");
            Assert.NotEqual(DialogResult.OK, frm.DialogResult);
            // The unchanged write time shows that nothing at all was written, not even the valid
            // fields.
            Assert.Equal(before, File.GetLastWriteTime(file));
        }

        [Fact]
        public void ViewMethod_ShowsTasksReadOnly()
        {
            FormViewMethod frm = new FormViewMethod(SepFile());
            Assert.Equal("SEPARATION", Get<TextBox>(frm, "textType").Text);
            DataGridView grid = Get<DataGridView>(frm, "gridSteps");
            Assert.True(grid.ReadOnly);
            // The read-only grid shows values as strings, so the 600 from the file reads as "600".
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[1].Value == "TimeSec" && (string)r.Cells[2].Value == "600");
            // With a null method, the form shows a placeholder name instead of failing.
            Assert.Equal("No method loaded", Get<TextBox>(new FormViewMethod((clsMethod)null), "textName").Text);
        }

        [Fact]
        public void MethodEditor_BuildsStageThenPrime()
        {
            // An empty path starts a new method.
            FormMethodEditor frm = new FormMethodEditor(string.Empty);
            ComboBox tasks = Get<ComboBox>(frm, "comboTask");
            Get<TextBox>(frm, "textName").Text = "Move and prime";
            tasks.SelectedItem = "ctrlTaskPrime";
            Click(frm, "btnAdd_Click");
            tasks.SelectedItem = "ctrlTaskStage";
            Click(frm, "btnAdd_Click");
            SetParam(Get<DataGridView>(frm, "gridParams"), typeof(ctrlTaskStage), "Position", FS10K_StagePositions.Tray2A.ToString());
            Click(frm, "btnUp_Click");
            string file = Path.Combine(dir, "Two.mthd");
            // Save is private and returns whether the file was written.
            Assert.True((bool)Call(frm, "Save", file));
            Click(frm, "btnOK_Click");

            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.IsType<ctrlTaskStage>(frm.Method.Tasks[0]);
            Assert.IsType<ctrlTaskPrime>(frm.Method.Tasks[1]);
            clsMethod loaded = clsMethod.Load(file);
            Assert.Equal("Move and prime", loaded.Name);
            Assert.Equal(methodTypes.TALVEVIOD, loaded.MethodType);
            // Task sections are numbered from 1: the Stage at index 0 is in section "Task1", with
            // the enum name as its position.
            Assert.Equal("Tray2A", new CIniFile(file).IniReadStr("Task1", "Position", ""));
            Assert.IsType<ctrlTaskPrime>(loaded.Tasks[1]);
        }

        [Fact]
        public void Prime_OneTaskPerTickedSolution()
        {
            // FormPrime has no public constructor, so nonPublic must be true.
            Form frm = (Form)Activator.CreateInstance(typeof(FormPrime), true);
            Get<CheckBox>(frm, "checkGel1").Checked = true;
            Get<CheckBox>(frm, "checkCond").Checked = true;
            Get<NumericUpDown>(frm, "numCycles").Value = 3;
            List<ctrlTaskPrime> tasks = (List<ctrlTaskPrime>)Call(frm, "Tasks");
            // One task per ticked box, in order: Gel1 gives solution 2 and Cond gives 3. All of
            // them get the cycle count.
            Assert.Equal(new[] { 2, 3 }, tasks.Select(t => t.Solution));
            Assert.All(tasks, t => Assert.Equal(3, t.Cycles));
        }

        [Fact]
        public void UserConfig_SavesTrayNameSettingAndClipsVolume()
        {
            UseLogDatabase();
            // C_Config is static and shared by other tests, so the values changed here are saved
            // and restored at the end.
            bool old = C_Config.TrayNamePrefix;
            int oldSz = C_Config.gel1Sz, oldVol = C_Config.gel1Vol;
            // Starts with a volume above the new size, so the save must cut it.
            C_Config.gel1Vol = 80000;
            FormUserConfig frm = new FormUserConfig();
            Get<CheckBox>(frm, "checkTrayNamePrefix").Checked = !old;
            Get<NumericUpDown>(frm, "numGel1Sz").Value = 60;
            Click(frm, "btnSave_Click");
            Assert.Equal(!old, C_Config.TrayNamePrefix);
            // A size of 60 cuts the volume from 80000 to 60000.
            Assert.Equal(60000, C_Config.gel1Vol);
            CIniFile ini = new CIniFile();
            Assert.Equal(!old, ini.IniReadBool("Paths", "TrayNamePrefix", old));
            // The INI file's Gel1Size entry holds the volume, 60000, not the size 60.
            Assert.Equal(60000, ini.IniReadInt("Volumes", "Gel1Size", 0));
            C_Config.TrayNamePrefix = old;
            C_Config.gel1Sz = oldSz;
            C_Config.gel1Vol = oldVol;
        }

        [Fact]
        public void AdvConfig_SavesManualPathAndRejectsBadNumber()
        {
            UseLogDatabase();
            string oldPath = C_Config.UserManualPath;
            FormAdvConfig frm = new FormAdvConfig();
            Get<TextBox>(frm, "textManualPath").Text = dir;
            Get<TextBox>(frm, "textTrayOutMaxMin").Text = "x";
            ClickClosingBox(frm, "btnSave_Click");
            // The bad number rejects the whole save: the valid manual path is not taken either,
            // and the flag stays false.
            Assert.False(frm.userManPathChanged);
            Assert.Equal(oldPath, C_Config.UserManualPath);

            Get<TextBox>(frm, "textTrayOutMaxMin").Text = "12";
            Click(frm, "btnSave_Click");
            Assert.True(frm.userManPathChanged);
            Assert.Equal(dir, C_Config.UserManualPath);
            Assert.Equal(12, C_Config.TrayOutMaxMin);
            // The accepted path is also written to the temporary INI file.
            Assert.Contains(dir, File.ReadAllText(CIniFile.DefaultPath));
            C_Config.UserManualPath = oldPath;
        }

        [Fact]
        public void ReportSettings_SavesAutoReportAndFlags()
        {
            UseLogDatabase();
            FormReportSettings frm = new FormReportSettings();
            frm.DefaultDataPath = dir;
            string ini = Path.Combine(dir, "Analysis.ini");
            Get<TextBox>(frm, "textParamsFile").Text = ini;
            Get<CheckBox>(frm, "checkEnableAutoReport").Checked = true;
            Get<TextBox>(frm, "textReportApp").Text = "/bin/true";
            Get<NumericUpDown>(frm, "numPeakWd").Value = 14;
            // Adds one flag, which Assert.Single below finds in the analysis file.
            Click(frm, "btnAddFlag_Click");
            Click(frm, "btnSave_Click");

            // The settings are kept on the clsConfigReport singleton and in the main INI file.
            Assert.True(clsConfigReport.Instance.EnableAutoReport);
            Assert.Equal("/bin/true", clsConfigReport.Instance.ReportApp);
            Assert.Contains("EnableAutoReport=True", File.ReadAllText(CIniFile.DefaultPath));
            ClassLib_Utilities.AutoDataProcessing.clsParams p = new ClassLib_Utilities.AutoDataProcessing.clsParams();
            // The peak width and flags go to the separate analysis file named in textParamsFile.
            p.ReadINI(ini);
            Assert.Equal(14, p.mPeakData.PeakWd);
            Assert.Single(p.Flags);
            // Resets the singleton, which outlives this test.
            clsConfigReport.Instance.EnableAutoReport = false;
        }

        [Fact]
        public void ResultsDashboard_ListsRunsNewestFirst()
        {
            string oldData = AppInfo.DataPath;
            // Run folders are looked for under this data path, given here with a trailing
            // separator.
            AppInfo.DataPath = dir + Path.DirectorySeparatorChar;
            string[] runs = { "Run 08-00-00", "Run 09-00-00" };
            for (int i = 0; i < runs.Length; i++)
            {
                string run = Path.Combine(dir, "2026 01 01", runs[i]);
                Directory.CreateDirectory(run);
                File.WriteAllText(Path.Combine(run, "a.raw"), "");
                // The raw files are an hour apart, the second run later.
                File.SetLastWriteTime(Path.Combine(run, "a.raw"), new DateTime(2026, 1, 1, 8 + i, 0, 0));
                // The dashboard reads each run's method name from this INI key.
                new CIniFile(Path.Combine(run, "method.mthd")).IniWriteValue("Method Summary", "Name", "M" + i);
            }
            FormResultsDashboardSingleton.Instance.RefreshResults();
            ListView list = Get<ListView>(FormResultsDashboardSingleton.Instance, "listRuns");
            // The later run, by both name and raw file time, is listed first.
            Assert.Equal(new[] { runs[1], runs[0] }, list.Items.Cast<ListViewItem>().Select(it => it.Text));
            // Sub-item 2 shows the method name from method.mthd.
            Assert.Equal("M1", list.Items[0].SubItems[2].Text);
            AppInfo.DataPath = oldData;
        }
    
        [Fact]
        public void HardwareTest_MovesStageAndSwitchesHV()
        {
            // Simulated IO must be switched on before the set-up methods run, so they create
            // simulated devices.
            C_Config._SimIO = true;
            foreach (string init in new[] { "InitSimInfo", "initLED", "InitHV", "InitStage", "InitWasteValve", "InitVentValve", "InitPump", "InitPressureTransduce" })
                typeof(AppInfo).GetMethod(init, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            FormHardwareTest frm = new FormHardwareTest();
            Get<ComboBox>(frm, "comboStage").SelectedIndex = 3;
            Click(frm, "btnStageGo_Click");
            // The selected combo index becomes the stage's last position.
            Assert.Equal(3, AppInfo.Stage.LastPos);
            Get<TextBox>(frm, "textVolts").Text = "5000";
            Click(frm, "btnHVSet_Click");
            Click(frm, "btnHVOn_Click");
            Assert.True(AppInfo.HvSupply.Enabled);
            Assert.Equal(5000, AppInfo.HvSupply.LastVSet);
            // The readings label shows the current and the on state after HV is switched on.
            Assert.Contains(" uA on,", Get<Label>(frm, "labReadings").Text);
            Click(frm, "btnHVOff_Click");
            Assert.False(AppInfo.HvSupply.Enabled);
            Click(frm, "btnSend_Click");
            // A raw command in simulation reports that no HV board is connected.
            Assert.StartsWith("HV board not connected", Get<Label>(frm, "labReadings").Text);
            Click(frm, "btnPumpRate_Click");
            Get<TextBox>(frm, "textSyrPos").Text = "25";
            Click(frm, "btnPumpMove_Click");
            Click(frm, "btnRead_Click");
            Click(frm, "btnRead_Click");
            // The pump is read twice; the test expects the second read to report it ready at the
            // new position of 25.
            Assert.EndsWith("pump Ready at 25.0", Get<Label>(frm, "labReadings").Text);
            // Lets the simulated stage finish its move, so later tests do not see it busy.
            AppInfo.Stage.SimDone();
        }

        [Fact]
        public void CapillaryAlignment_WritesFileThatPassesCheck()
        {
            C_Config._SimCam = true;
            C_Config.simCameraPath = Path.Combine(dir, "sim.raw2d");
            // Removes any alignment file from earlier runs, so the checks see only what this test
            // writes. File.Delete does not throw when the file is missing.
            File.Delete(AppInfo.FS_Alignment);
            FormCapillaryAlignment frm = new FormCapillaryAlignment();
            // The form is never shown, so its Load handler is called directly to read a simulated
            // camera image.
            Call(frm, "FormCapillaryAlignment_Load", frm, EventArgs.Empty);
            Assert.NotNull(Get<PictureBox>(frm, "picImage").Image);
            NumericUpDown pitch = Get<NumericUpDown>(frm, "numPitch");
            decimal spacing = pitch.Value;
            // A pitch of 0 makes the save refuse, and no file is written.
            pitch.Value = 0;
            Click(frm, "btnSave_Click");
            Assert.False(File.Exists(AppInfo.FS_Alignment));

            pitch.Value = spacing;
            // Find must run before the save so that the file passes SanityCheck.
            Click(frm, "btnFind_Click");
            Click(frm, "btnSave_Click");
            Assert.True(new clsOpticalAlignData(AppInfo.FS_Alignment).SanityCheck());
            // A good save also sets AlignmentOK.
            Assert.True(AppInfo.AlignmentOK);
            // Runs the close handler directly, since the form was never shown or closed.
            Call(frm, "FormCapillaryAlignment_FormClosed", frm, null);
            File.Delete(AppInfo.FS_Alignment);
        }

        [Fact]
        public void ViewRaw_ShowsFileInRawViewer()
        {
            string path = Path.Combine(dir, "run.raw");
            clsRALMENEXRawFile raw = new clsRALMENEXRawFile();
            RawFileInfo info = raw.RawInfo;
            info.PixelsPerFrame = 16;
            // 16 pixels per frame, with two capillaries at pixels 4 and 12.
            info.initCapPoss = new ushort[] { 4, 12 };
            raw.RawInfo = info;
            raw.WriteHeader(FileMode.Create, path);
            for (int f = 0; f < 20; f++)
                raw.WriteFrame(Enumerable.Range(0, 16).Select(p => (ushort)(100 + p)).ToArray());

            // ShowFile opens the raw viewer without a modal loop, so the test carries on while it
            // is open.
            new FormTalveVioViewRaw().ShowFile(path);
            // Single() needs exactly one viewer open, so the test closes it at the end.
            Form viewer = Application.OpenForms.Cast<Form>().Single(f => f is RALMENEX.Utility.Files.FormRawFile);
            Assert.True(viewer.Visible);
            Assert.EndsWith("run.raw", viewer.Text);
            Assert.NotNull(((RALMENEX.Utility.Files.FormRawFile)viewer).RawDataFile);
            viewer.Close();
        }
}
}
