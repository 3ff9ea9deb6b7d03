/*
 * Tests of 004's methods and run engine: method files, the copy the engine runs, the volume rules
 * of CheckSolutions, and queue jobs (stage moves, separations, the copy of results, conditioning
 * and prime) run through ctrlRunMethod on simulated modules.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClassLib_HW;
using ClassLib_Utilities;
using RALMENEX.Utility.Files;
using IxtaLin.FS10K_Controls;
using IxtaLin.MethodClasses;
using Xunit;

namespace IxtaLin.Tests
{
    /// <summary>
    /// Tests in the "Database" collection run one after another, because they share AppInfo's
    /// static modules and the login database.
    /// </summary>
    [Collection("Database")]
    public class MethodTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, ini file and
        /// database.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mthdtest" + Guid.NewGuid().ToString("N"));
        private readonly string oldIni = CIniFile.DefaultPath;
        /// <summary>
        /// The default separation method is read from the Methods folder next to the test binaries.
        /// </summary>
        private static readonly string SepFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Methods", "33cm", "Default Separation.mthds");
        private static readonly BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        /// <summary>
        /// Runs once for the class. It puts simulated modules into AppInfo's private static fields
        /// so the run engine drives them. The stage gets the same names and commands that AppInfo
        /// uses.
        /// </summary>
        static MethodTests()
        {
            clsMotorsBase stage = new clsMotorsBase() { SimTime = 1 };
            stage.SetupStageCommands(AppInfo.StageNames, (string[])typeof(AppInfo).GetField("stageCommands", Any).GetValue(null));
            Set("stage", stage);
            Set("hvSupply", new clsHVBase());
            Set("syringPump", new clsKloehnBase() { SyringeVol = 5000, ReservoirPos = 1 });
            Set("valveResVent", new clsValveBase());
            Set("pressTrans", new clsPressureBase());
            // The camera simulator is switched on, and its file path is set in the temp folder.
            C_Config._SimCam = true;
            C_Config.simCameraPath = Path.Combine(Path.GetTempPath(), "MethodTests.raw2d");
        }

        /// <summary>
        /// A fresh database for the logs, made by the start-up login with its window closed.
        /// </summary>
        public MethodTests()
        {
            // The ini path and the database connection are both pointed into this test's folder
            // before the login runs, so the login builds its database there. The timer closes
            // modal windows while GetLogin runs, as in HardwareTests.Closing.
            Directory.CreateDirectory(dir);
            CIniFile.DefaultPath = Path.Combine(dir, "test.ini");
            Login.SetConnectionIni("Data Source=" + Path.Combine(dir, "test.sdf"));
            using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 })
            {
                t.Tick += delegate { foreach (Form w in Application.OpenForms.Cast<Form>().Where(w => w.Modal).ToList()) w.Close(); };
                t.Start();
                Login.GetLogin("Test", true);
            }
        }

        public void Dispose()
        {
            // Restores the ini path saved by the field initializer. The folder delete swallows any
            // exception, so a failed delete does not fail the test.
            CIniFile.DefaultPath = oldIni;
            try { Directory.Delete(dir, true); } catch { }
        }

        private static void Set(string field, object v)
        {
            // GetField returns null for a name AppInfo does not have, so a wrong name here throws.
            typeof(AppInfo).GetField(field, Any).SetValue(null, v);
        }

        /// <summary>
        /// Drives a method to its end without the form's own timer. It calls the private
        /// timerStatUpdate_Tick handler every 50 ms while the status is Running, for up to 60 s.
        /// The tests expect Pending after a normal run and Error after a failed one.
        /// </summary>
        private static TRunStatus RunToEnd(ctrlRunMethod r, clsMethod m)
        {
            r.Status = TRunStatus.Ready;
            r.StartMethod(m);
            MethodInfo tick = typeof(ctrlRunMethod).GetMethod("timerStatUpdate_Tick", Any);
            DateTime end = DateTime.Now.AddSeconds(60);
            while (r.Status == TRunStatus.Running && DateTime.Now < end)
            {
                tick.Invoke(r, new object[] { null, EventArgs.Empty });
                Thread.Sleep(50);
            }
            return r.Status;
        }

        private static clsMethod Method(methodTypes t, params ctrlTaskBase[] tasks)
        {
            // A separation is built from SepFile, so it keeps that file's settings. The file's
            // tasks are then replaced by the ones given.
            clsMethod m = t == methodTypes.SEPARATION ? new clsMethodSep(SepFile) : new clsMethod(t);
            m.Tasks.Clear();
            m.Tasks.AddRange(tasks);
            return m;
        }

        [Fact]
        public void DefaultSeparation_WriteReadKeepsEverything()
        {
            clsMethod m = clsMethod.Load(SepFile);
            Assert.IsType<clsMethodSep>(m);
            // The default file holds 8 tasks and selects gel 1. The write-and-read round trip must
            // keep the name, the run notes, the separation kV and each task's type and text.
            Assert.Equal(8, m.Tasks.Count);
            Assert.Equal(1, ((clsMethodSep)m).gelSelect);
            string f = Path.Combine(dir, "a.mthds");
            m.RunNotes = "notes";
            Assert.True(m.Write(f));
            clsMethodSep r = (clsMethodSep)clsMethod.Load(f);
            Assert.Equal("Default Separation", r.Name);
            Assert.Equal("notes", r.RunNotes);
            Assert.Equal(8.0, r.separationKV);
            for (int i = 0; i < m.Tasks.Count; i++)
            {
                Assert.Equal(m.Tasks[i].GetType(), r.Tasks[i].GetType());
                Assert.Equal(m.Tasks[i].ToString(), r.Tasks[i].ToString());
            }
            // f is a file, so no folder can exist under it. Write reports false instead of
            // throwing.
            Assert.False(m.Write(Path.Combine(f, "x", "y.mthd")));
        }

        [Fact]
        public void Copy_ClonesTasksThatOutliveTheOriginal()
        {
            clsMethodSep m = new clsMethodSep(SepFile);
            clsMethodSep c = new clsMethodSep(m);
            // Disposing every task of the original shows that the copy owns separate task objects,
            // not shared ones.
            m.Tasks.ForEach(t => t.Dispose());
            Assert.NotSame(m.Tasks[1], c.Tasks[1]);
            Assert.False(c.Tasks[1].IsDisposed);
            Assert.Equal(3, ((ctrlTaskSyringePump)c.Tasks[1]).Solution);
            Assert.Equal(m.Tasks[7].ToString(), c.Tasks[7].ToString());
        }

        [Fact]
        public void CheckSolutions_CountsPumpPrimeAndQueue()
        {
            // GetUninitializedObject runs no constructor, so FormMain has only the fields set here
            // by reflection. SuppressFinalize keeps the finalizer from running on this half-built
            // object.
            FormMain f = (FormMain)FormatterServices.GetUninitializedObject(typeof(FormMain));
            GC.SuppressFinalize(f);
            FlowLayoutPanel q = new FlowLayoutPanel();
            typeof(FormMain).GetField("flowLayoutPanel1", Any).SetValue(f, q);
            // flowLayoutPanel1 stands in for the run queue, and NoUserPrompt is set so the checks
            // open no dialogs.
            typeof(FormMain).GetField("NoUserPrompt", Any).SetValue(f, true);
            MethodInfo check = typeof(FormMain).GetMethod("CheckSolutions", Any);
            MethodInfo vols = typeof(FormMain).GetMethod("GetMethodVolumes", Any);
            C_Config.numberOfCaps = 96;
            C_Config.dumpToWaste = false;
            ctrlTaskSyringePump pump = new ctrlTaskSyringePump();
            pump.SetParams(100, 100, 100, 100, 1, 4, false, false);
            ctrlTaskPrime prime = new ctrlTaskPrime();
            prime.SetParams(100, 100, 2, 4);
            clsMethod m = Method(methodTypes.CONDITIONING, pump, prime);
            // GetMethodVolumes fills its out parameters, and reflection writes them back into this
            // array. Only slots 2 and 4 are checked.
            object[] a = { m, 0, 0, 0, 0 };
            vols.Invoke(f, a);
            Assert.Equal(C_Config._RsvVolume + 6000 + 2 * C_Config.srngVolume, (int)a[2]);
            Assert.Equal(C_Config._RsvVolume + 2 * C_Config.srngVolume, (int)a[4]);
            pump.SkipEmpty = true;
            C_Config.dumpToWaste = true;
            vols.Invoke(f, a);
            // With SkipEmpty set and dumpToWaste on, slot 2 drops the reservoir volume and gains
            // 2000 instead.
            Assert.Equal(6000 + 2000 + 2 * C_Config.srngVolume, (int)a[2]);
            C_Config.dumpToWaste = false;
            // Each further 4 minutes of capillary fill pushes one more fill.
            pump.FillCapTime = 8;
            vols.Invoke(f, a);
            Assert.Equal(2 * 6000 + 2 * C_Config.srngVolume, (int)a[2]);
            pump.FillCapTime = 1;

            // use is slot 2 from the last call with FillCapTime 1. Gel 2 is set to hold exactly
            // two uses above its minimum, so a count of 2 passes and 3 fails.
            int use = 6000 + 2 * C_Config.srngVolume;
            C_Config.gel2Vol = C_Config.minGel2Vol + 2 * use;
            C_Config.wasteVol = 0;
            Assert.True((bool)check.Invoke(f, new object[] { m, 2 }));
            Assert.False((bool)check.Invoke(f, new object[] { m, 3 }));
            // Once the same method is also in the queue, its volume counts as well, so even a
            // count of 2 no longer fits.
            q.Controls.Add(new ctrlMethod(m));
            Assert.False((bool)check.Invoke(f, new object[] { m, 2 }));
        }

        [Fact]
        public void StageMethod_RunsTwiceAndSavesLastPosition()
        {
            ctrlRunMethod r = new ctrlRunMethod();
            ctrlTaskStage t = new ctrlTaskStage();
            t.SetParams(FS10K_StagePositions.Tray1A);
            clsMethod m = Method(methodTypes.CONDITIONING, t);
            // Running the same method object a second time must also end in Pending, and its task
            // must still be usable. The last stage position is saved in C_Config.lastPos.
            Assert.Equal(TRunStatus.Pending, RunToEnd(r, m));
            Assert.Equal(FS10K_StagePositions.Tray1A, C_Config.lastPos);
            Assert.Equal(TRunStatus.Pending, RunToEnd(r, m));
            Assert.False(t.IsDisposed);
        }

        [Fact]
        public void StageError_StopsTheRunWithError()
        {
            ctrlRunMethod r = new ctrlRunMethod();
            ctrlTaskStage t = new ctrlTaskStage();
            t.SetParams(FS10K_StagePositions.Last);
            // The simulated stage refuses FS10K_StagePositions.Last, so the run ends in Error with
            // a message that names the stage.
            Assert.Equal(TRunStatus.Error, RunToEnd(r, Method(methodTypes.UTILITY, t)));
            Assert.Contains("Stage", r.ErrorMsg);
        }

        /// <summary>
        /// A local SMTP server that takes conns connections and returns what it was sent.
        /// </summary>
        private static string SmtpSink(TcpListener l, int conns)
        {
            // Blocks until conns clients have connected and each has sent QUIT or closed. Every
            // received line is kept, including the message body between DATA and the lone "."
            // line.
            string all = "";
            for (int c = 0; c < conns; c++)
                using (TcpClient t = l.AcceptTcpClient())
                {
                    StreamReader r = new StreamReader(t.GetStream());
                    StreamWriter w = new StreamWriter(t.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    w.WriteLine("220 sink");
                    string line;
                    bool data = false;
                    while ((line = r.ReadLine()) != null)
                    {
                        all += line + "\n";
                        // In data mode, only the lone "." line gets a reply: 250 ends the message.
                        // Outside data mode, DATA gets 354, QUIT gets 221 and closes the
                        // connection, and any other command gets 250.
                        if (data) { if (line == ".") { data = false; w.WriteLine("250 ok"); } }
                        else if (line.StartsWith("DATA")) { data = true; w.WriteLine("354 go"); }
                        else if (line.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                        else w.WriteLine("250 ok");
                    }
                }
            return all;
        }

        [Fact]
        public void Separation_WritesRawSampleSheetAndMethodAndMails()
        {
            TcpListener l = new TcpListener(IPAddress.IPv6Any, 0);
            l.Server.DualMode = true;
            l.Start();
            // The sink expects two connections and runs on a separate task, so the run can send
            // mail while the test waits on it later.
            Task<string> mail = Task.Run(() => SmtpSink(l, 2));
            clsEmail.Instance.setSettings("127.0.0.1", ((IPEndPoint)l.LocalEndpoint).Port, "ixtalin@localhost", "", "", false);
            User u = CurrentUser.dbDatabase.Users.First(x => x.UserID == "User");
            u.Email = "lab@localhost";
            u.Flags = 4;
            CurrentUser.dbDatabase.SubmitChanges();
            // Each task gets a different kV value so the saved method below shows which task each
            // value came from: 6 for prerun, 4 for injection, 7 for separation.
            ctrlTaskPrerun pre = new ctrlTaskPrerun() { SepKV = 6, TimeSec = 1, methodStep = 2 };
            ctrlTaskInj inj = new ctrlTaskInj() { InjKV = 4, TimeSec = 1, methodStep = 6 };
            ctrlTaskSeparation sep = new ctrlTaskSeparation() { SepKV = 7, TimeSec = 3, methodStep = 7 };
            clsMethod m = Method(methodTypes.SEPARATION, pre, inj, sep);
            m.RunPath = dir;
            m.SetSampInfo(new[] { new SampRec() { CapNum = 1, Well = "A1", sampID = "S-1" } });
            C_Config.CapSN = "TEST-CAPS";
            // The run count for the capillary serial rises by one for the run. CapSN is cleared
            // afterwards.
            int runs = clsCapTracker.GetRunCount(C_Config.CapSN);
            Assert.Equal(TRunStatus.Pending, RunToEnd(new ctrlRunMethod(), m));
            Assert.Equal(runs + 1, clsCapTracker.GetRunCount(C_Config.CapSN));
            C_Config.CapSN = "";
            clsRALMENEXRawFile raw = new clsRALMENEXRawFile();
            Assert.True(raw.ReadRaw(RunInfo.DataName + "raw"));
            // The raw file has one row for each capillary.
            Assert.Equal(C_Config.numberOfCaps, raw.RawInfo.ECData.GetLength(0));
            Assert.True(raw.RawInfo.ECData.GetLength(1) > 0);
            Assert.Contains("Sample ID: S-1", File.ReadAllText(RunInfo.DataName + "txt"));
            clsMethodSep saved = (clsMethodSep)clsMethod.Load(Path.Combine(RunInfo.Datapath, "method.mthd"));
            Assert.Equal(6.0, saved.preRunKV);
            Assert.Equal(4.0, saved.sampleKV);
            Assert.Equal(7.0, saved.separationKV);
            // The HV supply must be off once the run ends.
            Assert.Equal(THVEnables.HV_OFF, AppInfo.HvSupply.HVEnable);
            // The mail task is given up to 10 s to finish before its text is checked.
            Assert.True(mail.Wait(10000));
            Assert.Contains("Subject: Run Completed", mail.Result);
            l.Stop();
        }

        [Fact]
        public void Separation_CopiesItsFolderUnderTheCopyPath()
        {
            clsMethod m = Method(methodTypes.SEPARATION, new ctrlTaskSeparation() { TimeSec = 1 });
            m.RunPath = Path.Combine(dir, "run");
            m.CopyPath = Path.Combine(dir, "copy");
            m.CopyData = true;
            m.TrayName = "T";
            // Tray5A is shown in the sample label as "Sample tray1, A" after the tray name.
            m.SetSelectedRow(FS10K_StagePositions.Tray5A);
            ctrlRunMethod r = new ctrlRunMethod();
            Assert.Equal(TRunStatus.Pending, RunToEnd(r, m));
            Assert.Equal("T, Sample tray1, A", ((ToolStripLabel)typeof(ctrlRunMethod).GetField("labSampleInfo", Any).GetValue(r)).Text);
            // The copy folder mirrors the run folder, with RunPath replaced by CopyPath.
            string copy = RunInfo.Datapath.Replace(m.RunPath, m.CopyPath);
            Assert.True(File.Exists(Path.Combine(copy, "method.mthd")));
            Assert.True(File.Exists(RunInfo.DataName.Replace(m.RunPath, m.CopyPath) + "raw"));
            // A later run without a copy path copies nothing.
            int copied = Directory.GetFiles(m.CopyPath, "*", SearchOption.AllDirectories).Length;
            string copyPath = m.CopyPath;
            m.CopyPath = "";
            m.RunFolder = "second";
            Assert.Equal(TRunStatus.Pending, RunToEnd(r, m));
            Assert.Equal(copied, Directory.GetFiles(copyPath, "*", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void MergedRows_BecomeOneRawFileInIndexOrder()
        {
            // Both the configured and AppInfo's capillary count are set to 48. The finally block
            // sets them back to 96.
            C_Config.numberOfCaps = 48;
            Set("capCount", 48);
            try
            {
                ctrlRunMethod r = new ctrlRunMethod();
                string[] names = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    clsMethod m = Method(methodTypes.SEPARATION, new ctrlTaskSeparation() { TimeSec = 2 });
                    m.RunPath = dir;
                    m.TrayName = "T";
                    m.MergeEnable = true;
                    m.MergeID = 7;
                    // The first run gets merge index 2 and the second gets index 1, so the merged
                    // file should list the second run's sample first.
                    m.MergeIndex = 2 - i;
                    m.SetSampInfo(new[] { new SampRec() { CapNum = 1, Well = "A1", sampID = "S" + i } });
                    Assert.Equal(TRunStatus.Pending, RunToEnd(r, m));
                    Thread.Sleep(1000);
                }
                // CheckMergeGroups(true) merges both runs into one T.raw. The text file shows the
                // S1 sample before S0, and the group list ends up empty.
                Assert.True(r.CheckMergeGroups(true));
                string merged = Directory.GetFiles(dir, "T.raw", SearchOption.AllDirectories).Single();
                string txt = File.ReadAllText(Path.ChangeExtension(merged, "txt"));
                Assert.True(txt.IndexOf("Sample ID: S1") < txt.IndexOf("Sample ID: S0"));
                Assert.Empty(r.MergeGroupList);
            }
            finally
            {
                C_Config.numberOfCaps = 96;
                Set("capCount", 96);
            }
        }

        [Fact]
        public void ConditioningPump_UsesVolumesAndResetsRunCount()
        {
            ctrlTaskSyringePump p = new ctrlTaskSyringePump();
            p.SetParams(10000, 10000, 10000, 100, 0, 2, false, false);
            C_Config.condVol = 50000;
            C_Config.NumRunsSinceLastFullConditioning = 5;
            Assert.Equal(TRunStatus.Pending, RunToEnd(new ctrlRunMethod(), Method(methodTypes.CONDITIONING, p)));
            // The run takes at least the reservoir volume from the tracked conditioning volume and
            // resets the count of runs since the last full conditioning.
            Assert.InRange(C_Config.condVol, 0, 50000 - C_Config._RsvVolume);
            Assert.Equal(0, C_Config.NumRunsSinceLastFullConditioning);
        }

        [Fact]
        public void Prime_BooksEachStrokeFromBottleToWaste()
        {
            ctrlTaskPrime p = new ctrlTaskPrime();
            p.SetParams(50000, 50000, 2, 3);
            C_Config.gel1Vol = 40000;
            C_Config.wasteVol = 0;
            Assert.Equal(TRunStatus.Pending, RunToEnd(new ctrlRunMethod(), Method(methodTypes.CONDITIONING, p)));
            // The prime moves 10000 in total from Gel1 to waste. The new Gel1 volume is also
            // written to the Volumes section of the test's ini file.
            Assert.Equal(30000, C_Config.gel1Vol);
            Assert.Equal(10000, C_Config.wasteVol);
            Assert.Equal(30000, new CIniFile().IniReadInt("Volumes", "Gel1", 0));
        }

        [Fact]
        public void AbortTask_EndsRunAndSwitchesHVOff()
        {
            ctrlTaskPrerun t = new ctrlTaskPrerun() { TimeSec = 60 };
            // The prerun runs on its own thread so the test can abort it. After 300 ms the HV must
            // be on.
            Thread th = new Thread(t.Run);
            th.Start();
            Thread.Sleep(300);
            Assert.Equal(THVEnables.HV_ON, AppInfo.HvSupply.HVEnable);
            t.AbortTask();
            // AbortTask must end the task within 2 s, switch the HV off and set the time remaining
            // to 0.
            Assert.True(th.Join(2000));
            Assert.Equal(THVEnables.HV_OFF, AppInfo.HvSupply.HVEnable);
            Assert.Equal(0, t.TimeSecRemaining);
        }

        [Fact]
        public void VacuumInjection_ReachesPressureThenEmptiesSyringe()
        {
            // The simulated waste valve is closed, and the task then runs on this thread. It must
            // report no error and leave the syringe at 0.
            clsSimData.WasteValve = false;
            ctrlVacInj t = new ctrlVacInj() { InjPressure = -2, InjTime = 1 };
            t.Run();
            Assert.Equal("", t.ErrorMsg);
            Assert.Equal(0, AppInfo.SyringePump.SyringePos);
        }

        [Fact]
        public void SampleRow_IsOnTheSampleTrayInItsTabColour()
        {
            FormMain f = (FormMain)FormatterServices.GetUninitializedObject(typeof(FormMain));
            clsMethod sep = new clsMethodSep(SepFile);
            // GetSampleStagePos takes two shorts. Here it gives the stage position named "Samp.
            // tray 1, B".
            sep.SetSelectedRow((FS10K_StagePositions)typeof(FormMain).GetMethod("GetSampleStagePos", Any).Invoke(f, new object[] { (short)2, (short)1 }));
            Assert.Equal("Samp. tray 1, B", AppInfo.StageNames[(int)sep.SelRow]);
            ctrlMethod cm = new ctrlMethod(sep);
            TrayVisualPreferences old = C_Config.TrayVisualPrefs;
            C_Config.TrayVisualPrefs = new TrayVisualPreferences { TabPreference = TabPreferences.INIColorsB };
            cm.TraySchemeUpdate(Color.Red, Color.Green, Color.Blue);
            // The preferences are restored before the assertion, so a failure does not leave the
            // INIColorsB setting behind. Under INIColorsB the header takes the second colour
            // passed in.
            C_Config.TrayVisualPrefs = old;
            Assert.Equal(Color.Green, cm.HeaderBackColor);
        }

        [Fact]
        public void SampleSheet_CtrlVStoresEachPastedRow()
        {
            FormMain f = (FormMain)FormatterServices.GetUninitializedObject(typeof(FormMain));
            clsSampleInfo info = new clsSampleInfo();
            // The host form is shown so the grid can create its editing control. The rows hold a
            // capillary number, a well and an empty sample cell.
            DataGridView g = new DataGridView { ColumnCount = 3, AllowUserToAddRows = false };
            using (Form host = new Form())
            {
                host.Controls.Add(g);
                host.Show();
                for (int r = 0; r < 12; r++)
                    g.Rows.Add(r + 1, "A" + (r + 1), "");
                typeof(FormMain).GetField("dataGridSamples", Any).SetValue(f, g);
                typeof(FormMain).GetField("sampInfo", Any).SetValue(f, info);
                typeof(FormMain).GetField("selRow", Any).SetValue(f, 'A');
                typeof(FormMain).GetField("curTray", Any).SetValue(f, (short)1);
                // The private handler is attached as FormMain does, so the paste goes through it.
                // OnKeyDown is protected, so Ctrl+V is sent by reflection.
                g.EditingControlShowing += (DataGridViewEditingControlShowingEventHandler)Delegate.CreateDelegate(typeof(DataGridViewEditingControlShowingEventHandler), f, "_dataGridView_EditingControlShowing");
                g.CurrentCell = g[2, 1];
                g.BeginEdit(true);
                Clipboard.SetText("P-2\nP-3\n");
                typeof(Control).GetMethod("OnKeyDown", Any).Invoke(g.EditingControl, new object[] { new KeyEventArgs(Keys.Control | Keys.V) });
                Assert.Equal("P-2", g[2, 1].Value);
            }
            // The two clipboard lines fill capillaries 2 and 3 of row A, starting at the edited
            // cell. They are read back through tray index 0 although curTray is 1.
            Assert.Equal("P-2", info.GetSample(0, 2, 'A').sampID);
            Assert.Equal("P-3", info.GetSample(0, 3, 'A').sampID);
        }

        [Fact]
        public void SampleSheet_SavedRowAndTrayReadBackIntoTheirWells()
        {
            Set("capCount", 96);
            clsSampleInfo info = new clsSampleInfo();
            string f = Path.Combine(dir, "rowB.txt");
            SampRec rec = info.GetSample(0, 2, 'B');
            rec.sampID = "N-B2";
            info.SetSample(0, 2, 'B', rec);
            Assert.True(info.WriteSampleFile(f, 0, 'B'));
            // Row index 1 is reset before the read, so the B2 value must come back from the file.
            info.ResetRow(0, 1);
            Assert.True(info.ReadSampleFile(f, 0, 'B'));
            Assert.Equal("N-B2", info.GetSample(0, 2, 'B').sampID);
            // A line that names no well, such as a heading, changes no well.
            File.WriteAllText(f, "Cap, Well, Sample\n2, A2, N-A2\n");
            Assert.True(info.ReadSampleFile(f, 0));
            // A1 is not in the file, so it keeps its default ID, "SampA1".
            Assert.Equal("SampA1", info.GetSample(0, 1, 'A').sampID);
            Assert.Equal("N-A2", info.GetSample(0, 2, 'A').sampID);
        }

        [Fact]
        public void Queue_DragReordersAndReminderNeedsNoConditioning()
        {
            FlowLayoutPanel q = new FlowLayoutPanel();
            clsMethod sep = new clsMethodSep(SepFile);
            ctrlMethod a = new ctrlMethod(sep), b = new ctrlMethod(sep), c = new ctrlMethod(sep);
            q.Controls.AddRange(new Control[] { a, b, c });
            // Dropping c onto a moves c to the front of the queue.
            typeof(ctrlMethod).GetMethod("ctrlMethod_DragDrop", Any).Invoke(a, new object[] { a, new DragEventArgs(new DataObject(c), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move) });
            Assert.Equal(0, q.Controls.GetChildIndex(c));
            Assert.True(clsConditioningReminder.ShouldDisplayReminder(sep, q, 4, 1));
            Assert.False(clsConditioningReminder.ShouldDisplayReminder(sep, q, 5, 1));
            q.Controls.Add(new ctrlMethod(new clsMethodCond(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Methods", "Default Conditioning.mthdc"))));
            // A conditioning method in the queue stops the reminder that the same arguments showed
            // before.
            Assert.False(clsConditioningReminder.ShouldDisplayReminder(sep, q, 4, 1));
        }
    }
}
