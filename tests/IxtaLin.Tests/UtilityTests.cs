/*
 * Tests of RALMENEX.Utility: INI files, raw run files with FormRawFile, 2D frame files, the history
 * viewer, and the header, frame and peak rules they rest on. Files are made in the temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClassLib_Utilities;
using RALMENEX.Utility;
using RALMENEX.Utility.Diagnostics;
using RALMENEX.Utility.Files;
using RALMENEX.Utility.DataProcessing.Peaks;
using Xunit;

namespace IxtaLin.Tests
{
    /// <summary>
    /// The tests share no state; every file gets a fresh name in the temp folder.
    /// </summary>
    public class UtilityTests
    {
        static string Temp(string ext)
        {
            // With an empty extension the name serves as a folder path, as in the last test.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
        }

        static T Field<T>(object o, string name)
        {
            // Reads a non-public instance field from the object's runtime type; private fields of
            // base classes are not found this way, and a wrong name throws NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// A 64-pixel run file written by clsRALMENEXRawFile; caps are 0-based pixels.
        /// </summary>
        static string WriteRaw(int frames, ushort[] caps, Func<int, int, int> value)
        {
            string path = Temp(".raw");
            clsRALMENEXRawFile raw = new clsRALMENEXRawFile();
            RawFileInfo info = raw.RawInfo;
            info.Wavelenght = 488;
            info.FrameRate = 2;
            info.SepVoltage = 12.5;
            info.VoltGradient = -3;
            info.bDirect = true;
            info.VACE = 1.25;
            info.PixelsPerFrame = 64;
            // Positions are stored 0-based and RawFile reports them one higher, so 9 and 19 read
            // back as 10 and 20.
            info.initCapPoss = caps;
            raw.RawInfo = info;
            // The header must be written with Create before any frame is appended.
            raw.WriteHeader(FileMode.Create, path);
            for (int f = 0; f < frames; f++)
            {
                // value(f, p) gives pixel p of frame f; the ushort cast keeps only the low 16 bits
                // of larger results.
                raw.WriteFrame(Enumerable.Range(0, 64).Select(p => (ushort)value(f, p)).ToArray());
            }
            return path;
        }

        [Fact]
        public void Ini_ValueWrittenByOneIsReadByAnother()
        {
            string path = Temp(".ini");
            // Two separate instances write and a third reads, so the values pass through the file.
            new CIniFile(path).IniWriteValue("Peaks", "V to V Baseline?", "True");
            new CIniFile(path).IniWriteValue("Peaks", "Frac", "0.5");
            CIniFile ini = new CIniFile(path);
            // Section and key match regardless of case.
            Assert.True(ini.IniReadBool("PEAKS", "v to v baseline?", false));
            Assert.Equal(0.5, ini.IniReadDouble("peaks", "Frac", 0));
        }

        [Fact]
        public void Ini_DefaultsAndWriteKeepsOtherLines()
        {
            string path = Temp(".ini");
            // A file that does not exist yet yields the default.
            Assert.Equal("d", new CIniFile(path).IniReadStr("A", "x", "d"));
            File.WriteAllLines(path, new[] { "; settings", "[A]", " x = 1 ", "", "[B]", "y=abc" });
            CIniFile ini = new CIniFile(path);
            // Spaces around key and value are trimmed, so " x = 1 " reads as 1.
            Assert.Equal(1, ini.IniReadInt("a", "X", 7));
            Assert.Equal(7, ini.IniReadInt("A", "missing", 7));
            Assert.Equal(7, ini.IniReadInt("C", "x", 7));
            // "abc" does not parse as an integer, so the default comes back, as for a missing key
            // or section.
            Assert.Equal(7, ini.IniReadInt("B", "y", 7));
            // Rewriting a key normalizes its line to "x=3"; a new key goes after the last entry of
            // its section, ahead of the blank line, and a new section is added at the end after a
            // blank line, while comment and blank lines stay.
            ini.IniWriteValue("A", "x", "3");
            ini.IniWriteValue("A", "z", "4");
            ini.IniWriteValue("New", "k", "v");
            Assert.Equal(new[] { "; settings", "[A]", "x=3", "z=4", "", "[B]", "y=abc", "", "[New]", "k=v" }, File.ReadAllLines(path));
        }

        [Fact]
        public void FormRawFile_FindsMovesSavesAndPlotsCapillaries()
        {
            // Stored at pixels 15, 31, 45 (file values 16, 32, 46); the signal is at 15, 31, 47.
            int[] signal = { 15, 31, 47 };
            // 1510 frames of 64 pixels; the signal pixels cycle through 1000 to 1004 with the
            // frame number mod 5, and every other pixel stays at 100.
            string path = WriteRaw(1510, new ushort[] { 15, 31, 45 }, (f, p) => signal.Contains(p) ? 1000 + f % 5 : 100);
            using (FormRawFile form = new FormRawFile(path))
            {
                form.Show();
                NumericUpDown found = Field<NumericUpDown>(form, "_NUDCapsDetected");
                // Detection finishes later, so the test pumps messages with DoEvents until a count
                // appears or 30 seconds pass.
                for (DateTime end = DateTime.Now.AddSeconds(30); found.Value == 0 && DateTime.Now < end; Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
                DataGridView grid = Field<DataGridView>(form, "dataGridViewRawFile");
                // The header grid has 28 rows; row 0 holds the wavelength and row 27 shows 46, the
                // last stored position 45 plus one.
                Assert.Equal(28, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                Assert.Equal((ushort)488, grid.Rows[0].Cells[1].Value);
                Assert.Equal((ushort)46, grid.Rows[27].Cells[1].Value);
                Assert.Equal(3, (int)found.Value);
                NumericUpDown[] mod = Field<NumericUpDown[]>(form, "_NUDCapLocsModified");
                // The detected positions are the signal pixels plus one: 15, 31, 47 become 16, 32,
                // 48.
                Assert.Equal(new decimal[] { 16, 32, 48 }, mod.Select(n => n.Value));

                // Saving writes all three modified positions, so the header's 16, 32, 46 become
                // 17, 32, 48.
                mod[0].Value = 17;
                Field<ToolStripButton>(form, "_ButtonSave").PerformClick();
                form.GetType().GetMethod("SetGraphsPlots", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                object graphs = Field<object>(form, "_Graphs");
                List<double>[] ys = Field<List<double>[]>(graphs, "_ItemsY");
                // The third capillary's series holds exactly ten values, the five-value cycle
                // twice.
                Assert.Equal(new double[] { 1000, 1001, 1002, 1003, 1004, 1000, 1001, 1002, 1003, 1004 }, ys[2]);
                form.Close();
            }
            RawFile file = new RawFile(path);
            Assert.True(file.ReadHeader());
            Assert.Equal(new ushort[] { 17, 32, 48 }, file.CapillaryLocations);
            // The relocated positions saved are the new values minus one: 17, 32, 48 become 16,
            // 31, 47.
            Assert.Equal(new ushort[] { 16, 31, 47 }, new clsRALMENEXRawFile(path).RawInfo.relocatedCapPos);
        }

        [Fact]
        public void RawFile_HeaderFieldsAndFrameOffsets()
        {
            // Pixel p of frame f holds f*100+p, so pixel 5 of frame 2 is 205.
            string path = WriteRaw(3, new ushort[] { 9, 19 }, (f, p) => f * 100 + p);
            RawFile file = new RawFile(path);
            Assert.True(file.ReadHeader());
            Assert.Equal(488, file.Wavelength1);
            Assert.Equal(2, file.FrameRate);
            Assert.Equal(12.5f, file.SeparationVoltage);
            Assert.Equal(-3, file.VoltageGradient);
            Assert.True(file.Direct);
            Assert.Equal(1.25, file.VACEdouble);
            Assert.Equal(64, file.PixelsPerFrame);
            Assert.Equal(new ushort[] { 10, 20 }, file.CapillaryLocations);
            Assert.Equal(3u, file.FrameCount);
            Assert.True(file.ReadFrame(2));
            Assert.Equal(205, file.Frame[5]);
            // Frames are numbered 0 to 2, so 3 is past the end.
            Assert.False(file.ReadFrame(3));
            UInt16[][] plots;
            // Plots start at frame 1, so pixel 5 gives 105 and 205; a start of 3 equals the frame
            // count and is refused.
            Assert.True(file.GetAllPlotsRaw(out plots, 1));
            Assert.Equal(new ushort[] { 105, 205 }, plots[5]);
            Assert.False(file.GetAllPlotsRaw(out plots, 3));

            // A zeroed header falls back to 1024 pixels; a file shorter than the header is refused.
            File.WriteAllBytes(path, new byte[2000 + 2048]);
            Assert.True(file.ReadHeader());
            Assert.Equal(1024, file.PixelsPerFrame);
            // 2000 header bytes plus one frame of 1024 two-byte pixels is exactly the 4048 bytes
            // written, so one frame is counted.
            Assert.Equal(1u, file.FrameCount);
            File.WriteAllBytes(path, new byte[1999]);
            Assert.False(file.ReadHeader());
        }

        [Fact]
        public void Data2D_SimFileReadsBackFrameByFrame()
        {
            string path = Temp(".icf");
            // The simulated file is expected to be 400 wide with 60 frames, numbered 0 to 59, so
            // 60 is refused.
            Data2D.CreateSim2DFile(path);
            Data2D file;
            Assert.True(Data2D.From(path, out file));
            Assert.IsType<Data2DFile>(file);
            Assert.Equal(400, file.Width);
            Assert.Equal(60u, file.FrameCount);
            ushort[][] img;
            Assert.True(file.Get2D(0, out img));
            Assert.Equal(0, img[40][39]);
            Assert.Equal(0x1999, img[0][40]);
            Assert.True(file.Get2D(10, out img));
            Assert.Equal(0x1999, img[40][0]);
            Assert.False(file.Get2D(60, out img));
        }

        [Fact]
        public void Data2D_FromFallsBackToBareFileOrRefuses()
        {
            string path = Temp(".raw2D");
            File.WriteAllBytes(path, new byte[] { 2, 0, 1, 0, 1, 0, 2, 0, 3, 0, 4, 0 });
            Data2D file;
            // Bytes that do not form a Data2DFile are taken as a bare Data2DRaw with two frames.
            Assert.True(Data2D.From(path, out file));
            Assert.IsType<Data2DRaw>(file);
            Assert.Equal(2u, file.FrameCount);
            ushort[][] img;
            Assert.True(file.Get2D(1, out img));
            Assert.Equal(4, img[1][0]);
            // A seven-byte file is refused and From returns false.
            File.WriteAllBytes(path, new byte[] { 2, 0, 1, 0, 1, 0, 2 });
            Assert.False(Data2D.From(path, out file));
        }

        [Fact]
        public void Viewer_ShowHistoryPlotsAndTablesColumns()
        {
            string path = Temp(".txt");
            // A field that does not parse keeps its row, and a count past Int32 still shows.
            File.WriteAllLines(path, new[] { "Volts\tAmps\tTemp", "1\tx\t3", "3000000000\t5\t6" });
            int plots = 0, rows = 0;
            List<double> amps = null;
            // ShowHistory blocks until the Viewer closes, so this timer, ticking on the same
            // thread while messages are pumped, takes the readings and then closes it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Until the Viewer is open, any modal form shown first is closed so ShowHistory
                // can go on.
                Viewer v = Application.OpenForms.OfType<Viewer>().FirstOrDefault();
                if (v != null)
                {
                    timer.Stop();
                    plots = Field<RALMENEX.Controls.Charting.Graph>(v, "_graph").Plots.Count;
                    rows = Field<DataGridView>(v, "_dataGridView").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
                    amps = Field<List<List<double>>>(v, "_Data")[1];
                    v.Close();
                }
                else
                    foreach (Form w in Application.OpenForms.Cast<Form>().Where(w => w.Modal).ToList())
                        w.Close();
            };
            timer.Start();
            Assert.True(Viewer.ShowHistory(path));
            // One plot per column and two data rows; the unparsable Amps field becomes NaN.
            Assert.Equal(3, plots);
            Assert.Equal(2, rows);
            // Assert.Equal treats NaN as equal to NaN, so the row kept despite "x" can be checked
            // directly.
            Assert.Equal(new[] { double.NaN, 5 }, amps);
        }

        [Fact]
        public void PeakDetector_FindsPeaksAscendingAboveThreshold()
        {
            double[] data = { 0, 5, 1, 0, 9, 2, 0, 0, 7, 7, 0, 3, 0 };
            // With last argument 1, the 5, the 9 and the 7, 7 plateau are found at 1, 4 and 8 (the
            // plateau at its first index), while 3 at index 11 never is; raising the argument to 3
            // drops the peak at 1.
            Assert.Equal(new double[] { 1, 4, 8 }, PeakDetector.GetPeakIndexes(data, PeakDetector.AnalysisType.HighestPointAnalysis, 4, 1));
            Assert.Equal(new double[] { 4, 8 }, PeakDetector.GetPeakIndexes(data, PeakDetector.AnalysisType.HighestPointAnalysis, 4, 3));
            double[] ramp = { 0, 1, 2, 6, 2, 1, 0, 2, 0, 1, 3, 5, 3, 1 };
            // By first derivative the ramp yields only its tops, 6 at 3 and 5 at 11, not the small
            // 2 at 7.
            Assert.Equal(new double[] { 3, 11 }, PeakDetector.GetPeakIndexes(ramp, PeakDetector.AnalysisType.FIRST_DERIVATIVE, 3, 2));
        }

        [Fact]
        public void General_FileNameFromTimeEndsInDotAndFolderExists()
        {
            string dir = Temp("");
            // The prefix holds a folder that does not exist yet; with an empty extension the name
            // is expected to end in a dot and the folder to be created.
            string name = General.GetFileFromDateTime(new DateTime(2024, 5, 6, 7, 8, 9), Path.Combine(dir, "run "), "", "");
            Assert.EndsWith(".", name);
            Assert.True(Directory.Exists(dir));
            // Constant data has a delta of 0, and the root mean square of 1 and 7 is
            // sqrt((1+49)/2) = 5.
            Assert.Equal(0, General.ReadDelta(new double[] { 4, 4, 4 }));
            Assert.Equal(5, General.RootMeanSquared(new double[] { 1, 7 }));
        }
    }
}
