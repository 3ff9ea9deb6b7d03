/*
 * Tests of ClassLib_Utilities' data processing: the peaks report, report settings, capillary
 * positions, run-folder reading, kit barcodes, the automated report, the collapsible control and
 * the sample selector, then the filter, baseline and peak-picking rules. Raw files are made in
 * code with the program's own writer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLib_AutoDataProcessing;
using ClassLib_Utilities;
using ClassLib_Utilities.AutoDataProcessing;
using ClassLib_Utilities.Filters;
using ClassLib_Utilities.Forms;
using RALMENEX.Utility.Files;
using Xunit;

namespace IxtaLin.Tests
{
    /// <summary>
    /// The Database collection runs after the dialog and start-up collections under the assembly's
    /// orderer, and never in parallel. That matters because these tests change static settings and
    /// the current database.
    /// </summary>
    [Collection("Database")]
    public class ClassLibUtilitiesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder under the
        /// temp path.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "utiltest" + Guid.NewGuid().ToString("N"));

        public ClassLibUtilitiesTests()
        {
            Directory.CreateDirectory(dir);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Invokes a non-public instance method by name, so the tests can fire form event
            // handlers without a user.
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Logging needs a database: a fresh .sdf becomes the current one.
        /// </summary>
        private void UseNewDatabase()
        {
            // The connection string points at t.sdf in this test's folder. CreateDatabase makes
            // the file before it is installed.
            dbSQLServer db = new dbSQLServer("Data Source=" + Path.Combine(dir, "t.sdf"));
            db.CreateDatabase();
            // CurrentUser.dbDatabase is static, so this database stays current for later tests
            // until one of them replaces it.
            CurrentUser.dbDatabase = db;
        }

        /// <summary>
        /// 8 capillaries, three pixels wide at columns 4, 12, ... 60 of a 64-pixel frame, each with
        /// Gaussian peaks (height 1000 over 100) at frames 100, 200 and 300 of 400.
        /// </summary>
        private string MakeRaw(string name)
        {
            string path = Path.Combine(dir, name);
            clsRALMENEXRawFile raw = new clsRALMENEXRawFile();
            RawFileInfo info = raw.RawInfo;
            info.PixelsPerFrame = 64;
            info.FrameRate = 2;
            // Capillaries sit at columns 4, 12, …, 60. The changed info is set back through
            // RawInfo before WriteHeader, so the header carries these values.
            info.initCapPoss = Enumerable.Range(0, 8).Select(i => (ushort)(4 + 8 * i)).ToArray();
            raw.RawInfo = info;
            raw.WriteHeader(FileMode.Create, path);
            for (int f = 0; f < 400; f++)
            {
                double s = 0;
                foreach (int c in new[] { 100, 200, 300 })
                    s += 1000 * Math.Exp(-(f - c) * (f - c) / 32.0);
                ushort[] frame = new ushort[64];
                for (int p = 0; p < 64; p++)
                    frame[p] = (ushort)(100 + ((p % 8) >= 3 && (p % 8) <= 5 ? s : 0));
                raw.WriteFrame(frame);
            }
            return path;
        }

        [Fact]
        public void PeaksReportWritesCsvBesideRawFile()
        {
            string raw = MakeRaw("run1.raw");
            // Report settings are static, so MinWidth is set here rather than inherited from
            // whatever an earlier test left.
            clsPeaksRptParams.MinWidth = 4;
            // The INI file does not exist, yet the report still runs and succeeds with the current
            // settings.
            Assert.True(clsPeaksReport.runPeaksReport(raw, Path.Combine(dir, "none.ini")));
            string csv = Path.Combine(dir, "run1-Peaks.csv");
            Assert.Equal(csv, clsPeaksReport.ReportName);
            string[] lines = File.ReadAllLines(csv);
            // There is one "* Capillary #" header per capillary, 8 in all.
            Assert.Equal(8, lines.Count(l => l.StartsWith("* Capillary #")));
            // The peaks found in capillary 1 fall exactly on the Gaussian centres 100, 200 and
            // 300.
            Assert.Equal(new[] { 100, 200, 300 }, clsPeaksReport.PeakRecords[0].Select(p => p.pos));
            // A raw file that does not exist makes runPeaksReport return false.
            Assert.False(clsPeaksReport.runPeaksReport(Path.Combine(dir, "none.raw"), Path.Combine(dir, "none.ini")));
        }

        [Fact]
        public void PeaksReportSettingsAreSavedAndReopened()
        {
            string ini = Path.Combine(dir, "params.ini");
            using (FormPeaksRptParams frm = new FormPeaksRptParams { curFile = ini })
            {
                frm.Show();
                // Showing the form is enough to create its INI file.
                Assert.True(File.Exists(ini));
                Field<NumericUpDown>(frm, "numPeakWd").Value = 9;
                // GetParams copies the controls into the static settings, and WriteParams then
                // saves those settings to the file.
                Call(frm, "GetParams");
                Assert.True(clsPeaksRptParams.WriteParams(ini));
            }
            // MinWidth goes back to 4, so the 9 shown after reopening must have come from the file
            // rather than from the static value.
            clsPeaksRptParams.MinWidth = 4;
            using (FormPeaksRptParams frm = new FormPeaksRptParams { curFile = ini })
            {
                frm.Show();
                Assert.Equal(9, Field<NumericUpDown>(frm, "numPeakWd").Value);
            }
        }

        [Fact]
        public void CapillaryPositionsAreFoundChangedAndWrittenBack()
        {
            // Pressing OK logs to the database, so a database is installed first.
            UseNewDatabase();
            string raw = MakeRaw("caps.raw");
            using (FormReadCapPositions frm = new FormReadCapPositions(raw))
            {
                // The positions first come from the header written by MakeRaw: 4 + 8i.
                Assert.Equal(Enumerable.Range(0, 8).Select(i => (ushort)(4 + 8 * i)), frm.CapLocations);
                // Searching the data moves each position to 3 + 8i, the first of the three bright
                // columns (for example 3, 4 and 5).
                Call(frm, "btnNewLocation_Click", null, EventArgs.Empty);
                Assert.Equal(Enumerable.Range(0, 8).Select(i => (ushort)(3 + 8 * i)), frm.CapLocations);
                frm.CapLocations[0] = 5;
                // OK writes the edited positions into the raw file's relocatedCapPos, which the
                // next line reads back by reopening the file.
                Call(frm, "btnOK_Click", null, EventArgs.Empty);
            }
            Assert.Equal(5, new clsRALMENEXRawFile(raw).RawInfo.relocatedCapPos[0]);

            // With a required count and nothing loaded, OK answers with the count.
            using (FormReadCapPositions frm = new FormReadCapPositions(Path.Combine(dir, "none.raw"), 8))
            using (Timer t = new Timer { Interval = 200 })
            {
                // Call blocks while OK shows its modal message. A Windows Forms timer ticks inside
                // that modal loop and closes every modal form it finds, so the test can go on.
                t.Tick += delegate
                {
                    // ToList takes a snapshot first, because closing forms changes OpenForms while
                    // it is being walked.
                    foreach (Form w in Application.OpenForms.Cast<Form>().Where(w => w.Modal).ToList())
                        w.Close();
                };
                t.Start();
                Call(frm, "btnOK_Click", null, EventArgs.Empty);
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
            }
        }

        [Fact]
        public void TwoDimensionalFileIsExportedAsRawFile()
        {
            string file2D = Path.Combine(dir, "a.icf"), out1D = Path.Combine(dir, "a.raw");
            Data2DFile d = new Data2DFile(file2D) { Width = 120, Height = 20, FrameRate = 1 };
            d.WriteHeader(FileMode.Create);
            for (int f = 0; f < 5; f++)
                d.Write2D(Enumerable.Range(0, 120).Select(x => Enumerable.Repeat((ushort)(x % 10 == 5 || x % 10 == 6 ? 1000 : 100), 20).ToArray()).ToArray());
            using (Timer t = new Timer { Interval = 200 })
            {
                t.Tick += delegate
                {
                    // Stopping the timer at once makes the tick run a single time, inside
                    // GetFrom2D's modal loop.
                    t.Stop();
                    Form2DAlign frm = Application.OpenForms.OfType<Form2DAlign>().First();
                    double sx = Field<double>(frm, "stretchX"), sy = Field<double>(frm, "stretchY");
                    Call(frm, "pictureBox1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    // stretchX and stretchY scale picture pixels to image pixels. Dividing the far
                    // corner (119, 19) by them, rounded up, makes the selection reach the image's
                    // last pixel.
                    Call(frm, "pictureBox1_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Ceiling(119 / sx), (int)Math.Ceiling(19 / sy), 0));
                    Call(frm, "btnNewLocation_Click", null, EventArgs.Empty);
                    if ((bool)Call(frm, "Save1D", out1D))
                        typeof(Form2DAlign).GetField("FileName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, out1D);
                    frm.DialogResult = DialogResult.OK;
                };
                t.Start();
                // GetFrom2D shows Form2DAlign modally and returns only after the tick sets
                // DialogResult to OK.
                Assert.Equal(out1D, Form2DAlign.GetFrom2D(file2D));
            }
            clsRALMENEXRawFile raw = new clsRALMENEXRawFile(out1D);
            // Twelve capillaries are found at 6 + 10k, from 6 up to 116, the second column of each
            // bright pair. ECData's second dimension is 5, one entry per 2D frame.
            Assert.Equal(Enumerable.Range(0, 12).Select(k => (ushort)(6 + 10 * k)), raw.RawInfo.initCapPoss);
            Assert.Equal(5, raw.RawInfo.ECData.GetLength(1));
        }

        [Fact]
        public void ReportInfoReadsMethodAndSampleSheet()
        {
            string raw = MakeRaw("run2.raw");
            // The method name is read from a .mthd INI file, under Name in the Method Summary
            // section.
            new CIniFile(Path.Combine(dir, "method.mthd")).IniWriteValue("Method Summary", "Name", "Sep 1");
            // The sample sheet is the raw file's name with .txt. Header lines come before the
            // ===== divider, followed by three lines per capillary.
            List<string> sheet = new List<string> { "Operator: Ann", "Notes: first run", "=====" };
            for (int i = 0; i < 8; i++)
                sheet.AddRange(new[] { "Capillary #: " + (i + 1), "Well: A" + (i + 1), "Sample ID: S" + i });
            File.WriteAllLines(Path.ChangeExtension(raw, ".txt"), sheet);
            clsParams p = new clsParams();
            p.mPeakData.PeakHt = 300;
            p.mPeakData.PeakWd = 3;
            p.mMarkerData.PeakHt = 300;
            p.mMarkerData.PeakWd = 3;
            // Peaks and markers need a height of 300 and a width of 3. The ladder has three sizes
            // to match the three peaks per capillary.
            p.mSizeCal.LadderSizes = new double[] { 100, 200, 300 };

            clsReportInfo info = new clsReportInfo();
            // errorMessage is given as the assertion message, so a failure shows why GetReportInfo
            // refused.
            Assert.True(info.GetReportInfo(raw, p), info.errorMessage);
            Assert.Equal("Sep 1", info.HeaderInfo.methodName);
            Assert.Equal("Ann", info.HeaderInfo.sOperator);
            Assert.Equal("first run", info.HeaderInfo.notes);
            // Index 7 is capillary 8, whose sheet lines give well A8 and sample ID S7.
            Assert.Equal("A8", info.HeaderInfo.WellNames[7]);
            Assert.Equal("S7", info.HeaderInfo.SampleNames[7]);
            Assert.Equal(3, info.PeakResults[0].Length);
            // A lower marker set by number still gives both markers for sizing.
            p.mMarkerData.Use1or2 = 0;
            p.mMarkerData.LMkr = 1;
            info = new clsReportInfo();
            Assert.True(info.GetReportInfo(raw, p), info.errorMessage);
            // The markers used come out at positions 200 and 300, the second and third of each
            // capillary's peaks.
            Assert.Equal(new[] { 200, 300 }, info.MarkerPeaks[0].Select(m => m.pos));
        }

        [Fact]
        public void KitBarcodeIsAcceptedAndItsUseRecorded()
        {
            UseNewDatabase();
            // The kit reference file is deleted, so the kit list starts empty whatever earlier
            // runs left.
            File.Delete(cls_RALMENEX_KRF.GetKitReferenceFileName());
            Assert.True(clsBarcodeProcessor.WriteKitToFile(cls_RALMENEX_KRF.GetKitReferenceFileName(), "AB", "Kit AB", "Gel 1", 100));
            // A second kit with the same code AB is refused.
            Assert.False(clsBarcodeProcessor.WriteKitToFile(cls_RALMENEX_KRF.GetKitReferenceFileName(), "AB", "Again", "Gel 2", 50));
            string code = "AB1234567890123";
            // A 15-character code starting with the kit code AB gets its computed checksum
            // appended.
            code += clsBarcodeProcessor.ComputeChecksum(code);

            // The first use records 10 mL and the second 140 mL, 150 in total. Both uses are
            // accepted, even though the kit was written with 100.
            Assert.Equal(BarcodeOutcome.NEW_BARCODE, clsBarcodeProcessor.UpdateOrInsertBarcode(code, 10));
            Assert.Equal(BarcodeOutcome.KNOWN_BARCODE, clsBarcodeProcessor.UpdateOrInsertBarcode(code, 140));
            Assert.Equal(150, clsBarcodeProcessor.Get_ml_usedByBarcode(code));
            // With 150 mL already used against the kit's 100, any further use reports the code as
            // expired.
            Assert.Equal(BarcodeOutcome.EXPIRED_BARCODE, clsBarcodeProcessor.UpdateOrInsertBarcode(code, 5));
            Assert.Equal("Gel 1", clsBarcodeProcessor.GetKitProperties(code).GelName);
            // The code's kit, CD, is not in the file and its last character is arbitrary, so the
            // barcode is rejected as invalid.
            Assert.Equal(BarcodeOutcome.INVALID_BARCODE, clsBarcodeProcessor.UpdateOrInsertBarcode("CD1234567890123X", 1));
        }

        [Fact]
        public void KitFileSkipsBadLinesAndMissingFileIsEmpty()
        {
            string f = Path.Combine(dir, "k.krf");
            // A missing file gives an empty result, not an error.
            Assert.Empty(cls_RALMENEX_KRF.ReadFile(f));
            // "bad line" has no tab fields and "many" is not a number, so only XY survives.
            File.WriteAllLines(f, new[] { "XY\tName\tGel\t20", "bad line", "ZZ\tN\tG\tmany" });
            Assert.Equal(new[] { "XY" }, cls_RALMENEX_KRF.ReadFile(f).Keys);
        }

        [Fact]
        public void AutoReportRunsProgramWithLadderOptions()
        {
            string args = Path.Combine(dir, "args.txt"), app = Path.Combine(dir, "report.sh");
            // The script writes its arguments to args.txt and exits with $EXITCODE. While that
            // variable is unset, exit takes echo's status of 0. The script needs a Unix shell and
            // chmod.
            File.WriteAllText(app, "#!/bin/sh\necho \"$@\" > " + args + "\nexit $EXITCODE\n");
            System.Diagnostics.Process.Start("chmod", "+x " + app).WaitForExit();
            string oldIni = CIniFile.DefaultPath;
            // Setting ReportApp saves it to the default INI, so DefaultPath is pointed at a test
            // file for the check and then restored.
            CIniFile.DefaultPath = Path.Combine(dir, "test.ini");
            // Instance is one shared object, so each setting below carries on into the following
            // DoReport calls.
            clsConfigReport r = clsConfigReport.Instance;
            r.ReportApp = app;
            Assert.Equal(app, new CIniFile().IniReadStr("Report", "ReportApp", ""));
            CIniFile.DefaultPath = oldIni;
            r.CreateCalFile = false;
            r.UseCalFile = true;
            r.PathCalFile = "/x/ladder.cal";
            r.DoReport("/x/run.raw");
            Assert.Equal("", r.ErrorMsg);
            // With UseCalFile set and a path given, the program gets the raw path followed by
            // -usecal and the calibration file.
            Assert.Equal("/x/run.raw -usecal /x/ladder.cal", File.ReadAllText(args).Trim());
            r.CreateCalFile = true;
            r.PathCalFile = "";
            r.DoReport("/x/run.raw");
            // With CreateCalFile set and the path empty, only -createcal follows the raw path.
            Assert.Equal("/x/run.raw -createcal", File.ReadAllText(args).Trim());
            // The child process inherits the variable, so the script exits with 3 and ErrorMsg
            // reports that code. The variable is cleared afterwards.
            Environment.SetEnvironmentVariable("EXITCODE", "3");
            r.DoReport("/x/run.raw");
            Environment.SetEnvironmentVariable("EXITCODE", null);
            Assert.Contains("code 3", r.ErrorMsg);
            r.ReportApp = Path.Combine(dir, "missing");
            r.DoReport("/x/run.raw");
            // A program file that does not exist gives a "could not run" message instead of an
            // exit code.
            Assert.StartsWith("Report program could not run", r.ErrorMsg);
        }

        [Fact]
        public void BasicControlsCollapsesAndExpands()
        {
            using (BasicControls ctrl = new BasicControls())
            {
                int h = ctrl.Height;
                ctrl.MinimizeMe();
                Assert.True(ctrl.Height < h);
                ctrl.Minimized = false;
                // Clearing Minimized restores exactly the height the control had before
                // MinimizeMe.
                Assert.Equal(h, ctrl.Height);
            }
        }

        [Fact]
        public void AlertIsReusedAfterClosing()
        {
            using (FormAlert a = new FormAlert())
            {
                a.ShowAlert("one", "T");
                a.Close();
                // Closing hides the alert without disposing it, so the same form can show a second
                // alert.
                Assert.False(a.IsDisposed || a.Visible);
                a.ShowAlert("two", "T2");
                Assert.True(a.Visible);
                Assert.Equal("T2", a.Text);
            }
        }

        // ---- Sample selector ----

        private static void Click(CtrlSelectSample3 s, int row, int col)
        {
            // Rows and columns are 1-based. A strip 18 pixels wide runs along the top and left,
            // and 0 stands for a header, clicked 5 pixels in. On a 378×258 plate a cell is 30×30,
            // so row 3, column 7 hits (213, 93), the cell's centre.
            PictureBox plate = Field<PictureBox>(s, "picPlate");
            float cw = (plate.ClientSize.Width - 18) / 12f, ch = (plate.ClientSize.Height - 18) / 8f;
            int x = col == 0 ? 5 : (int)(18 + (col - 0.5) * cw), y = row == 0 ? 5 : (int)(18 + (row - 0.5) * ch);
            Call(s, "picPlate_MouseDown", plate, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void SelectorClickSelectsWellAndRow()
        {
            using (CtrlSelectSample3 s = new CtrlSelectSample3())
            {
                int raised = 0;
                s.SampleSelected += (o, e) => raised++;
                s.SelectedRows[5] = true;
                // Clicking well C7 raises SampleSelected once and clears row 5, which had been
                // selected before.
                Click(s, 3, 7);
                Assert.Equal(1, raised);
                Assert.Equal('C', s.SelRowAH);
                Assert.Equal(7, s.SelCol);
                Assert.False(s.SelectedRows[5]);
                // A click on row F's header changes only the row and keeps column 7. This click
                // and the corner click on the next line raise the event once more between them.
                Click(s, 6, 0);
                Assert.Equal('F', s.SelRowAH);
                Assert.Equal(7, s.SelCol);
                Click(s, 0, 0);
                Assert.Equal(2, raised);
            }
        }

        [Fact]
        public void SelectorTrayChangeComesBeforeNameAndNeverZero()
        {
            using (CtrlSelectSample3 s = new CtrlSelectSample3())
            {
                // A tray count of 0 still leaves tray 1 selected.
                s.SetTrayCount(0);
                Assert.Equal(1, s.SelTray);
                s.SetTrayCount(2);
                s.TrayName = "first";
                string seen = null;
                // When the handler runs, SelTray already reads 2 while TrayName still reads
                // "first". The rename made inside the handler is kept.
                s.TraySelected += (o, e) => { seen = s.SelTray + s.TrayName; s.TrayName = "second"; };
                Panel tabs = Field<Panel>(s, "panelTabs");
                ((Button)tabs.Controls[1]).PerformClick();
                Assert.Equal("2first", seen);
                Assert.Equal("second", s.TrayName);
                // Cutting the count to 1 brings the selection back to tray 1.
                s.SetTrayCount(1);
                Assert.Equal(1, s.SelTray);
            }
        }

        [Fact]
        public void SelectorSchemeChangeUpdatesPreferencesAndColour()
        {
            using (CtrlSelectSample3 s = new CtrlSelectSample3())
            {
                s.UseTabTraySelect(null);
                // With no preferences passed, the selection colour is the system control colour.
                Assert.Equal(SystemColors.Control, s.currentSelColor);
                string changed = null;
                s.PropertyChanged += (o, e) => changed = e.PropertyName;
                ContextMenuStrip menu = Field<ContextMenuStrip>(s, "menuScheme");
                // Menu item 4 selects INIColorsB. The change is reported as CurrentTabPreferences,
                // and the selection colour takes that scheme's tray 2 colour.
                menu.Items[4].PerformClick();
                Assert.Equal("CurrentTabPreferences", changed);
                Assert.Equal(TabPreferences.INIColorsB, s.CurrentVisualPreferences.TabPreference);
                Assert.Equal(s.CurrentVisualPreferences.CurrentTray2Color, s.currentSelColor);
            }
        }

        // ---- Filter, baseline and peak rules ----

        [Fact]
        public void MovingAverageCoversLastPoints()
        {
            AveragingFilter f = new AveragingFilter(3);
            // With window 3, the average covers only the points seen so far: 3/1 = 3, 9/2 = 4.5,
            // 18/3 = 6, then 27/3 = 9 once 3 drops out.
            Assert.Equal(new[] { 3, 4.5, 6, 9 }, new[] { 3.0, 6, 9, 12 }.Select(f.GetAvg));
        }

        [Fact]
        public void BinomialSpreadsImpulseAndKeepsLevel()
        {
            double[] y;
            clsMultiPtConv.Filter(new double[] { 0, 0, 0, 0, 16, 0, 0, 0, 0 }, out y);
            // An impulse of 16 spreads to 1, 4, 6, 4, 1, a five-point binomial kernel divided by
            // 16.
            Assert.Equal(new double[] { 0, 0, 1, 4, 6, 4, 1, 0, 0 }, y);
            clsMultiPtConv.Filter(new double[] { 5, 5, 5 }, out y);
            // A constant stays 5 to 9 decimals even on three samples, shorter than the kernel, so
            // the edge weights also sum to 1.
            Assert.All(y, v => Assert.Equal(5, v, 9));
        }

        [Fact]
        public void SavitzkyGolayKeepsPolynomialOfItsOrder()
        {
            double[] x = Enumerable.Range(0, 30).Select(i => 2 + 0.5 * i - 0.1 * i * i).ToArray(), y;
            clsSGFilter sg = new clsSGFilter();
            // A quadratic passes an order-2 filter unchanged to 6 decimals along its whole length,
            // ends included.
            sg.SavitzkyGolayInit(8, 2);
            sg.Filter(x, out y);
            for (int i = 0; i < x.Length; i++) Assert.Equal(x[i], y[i], 6);
            sg.SavitzkyGolayInit(5, 2);
            // Two samples, too few for the filter, come back unchanged.
            sg.Filter(new double[] { 1, 2 }, out y);
            Assert.Equal(new double[] { 1, 2 }, y);
        }

        [Fact]
        public void WaveletReconstructsAndDenoises()
        {
            // Seed 1 makes the uniform noise of ±5 the same on every run.
            Random rnd = new Random(1);
            double[] clean = Enumerable.Range(0, 300).Select(i => 100 * Math.Exp(-(i - 150) * (i - 150) / 200.0)).ToArray();
            double[] noisy = clean.Select(v => v + rnd.NextDouble() * 10 - 5).ToArray(), y;
            clsFilterWavelet w = new clsFilterWavelet();
            foreach (int coef in new[] { 4, 12, 20 })
            {
                // A threshold of 0 reconstructs the input to 6 decimals for coefficient counts 4,
                // 12 and 20.
                w.SetParams(0, coef);
                w.Filter(noisy, out y);
                for (int i = 0; i < y.Length; i++) Assert.Equal(noisy[i], y[i], 6);
            }
            w.SetParams(0.05, 12);
            w.Filter(noisy, out y);
            Func<double[], double> err = a => a.Select((v, i) => (v - clean[i]) * (v - clean[i])).Sum();
            // A threshold of 0.05 must at least halve the squared error against the clean
            // Gaussian.
            Assert.True(err(y) < err(noisy) / 2);
        }

        [Fact]
        public void BaselineRemovesSlowDriftAndKeepsPeak()
        {
            // The data is a ramp of 100 + 0.1i, plus 50 on samples 196 to 204.
            double[] data = Enumerable.Range(0, 400).Select(i => 100 + 0.1 * i + (Math.Abs(i - 200) < 5 ? 50 : 0)).ToArray(), r;
            Baseline.CalcBaseline(data, out r, 25, 0, true);
            Assert.Equal(400, Baseline.BaselinePts.Length);
            // With a 25-point window the baseline follows the ramp but not the narrow step, so
            // r[200] rounds to 50 and points far from the peak stay within 3 of zero.
            Assert.Equal(50, r[200], 0);
            Assert.True(Math.Abs(r[100]) < 3 && Math.Abs(r[300]) < 3);
            Baseline.CalcBaseline(data, out r, 25, 0, false);
            // With the last argument false, the output is the baseline itself rather than the data
            // minus it. BaselinePts holds one value per point.
            Assert.Equal(Baseline.BaselinePts, r);
        }

        [Fact]
        public void PeakPickerKeepsLocalMaximaAtThreshold()
        {
            double[] d = { 0, 5, 0, 0, 20, 20, 0, 0, 9, 10, 0, 0, 30 };
            // With threshold 10, the plateau 20, 20 gives only its first index, 4. The value 10 at
            // index 9 counts as being at the threshold, while 5 and 9 fall below it. The final 30
            // at index 12 is not reported.
            Assert.Equal(new ushort[] { 4, 9 }, clsFiltUtils.findPeaks1D(d, 10));
        }
    }
}
