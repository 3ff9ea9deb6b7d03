/*
 * Tests of 005's device modules: each simulated module as AppInfo builds it with the simulator
 * flags on, and the board classes with no FTDI device attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClassLib_HW;
using ClassLib_HW.Camera;
using RALMENEX.Utility.Files;
using Xunit;

namespace IxtaLin.Tests
{
    /// <summary>
    /// Shares clsSimData with the run-engine tests, so they do not run at the same time.
    /// </summary>
    [Collection("Simulator")]
    public class HardwareTests
    {
        /// <summary>
        /// Polls done every 20 ms until it returns true or ms milliseconds of wall-clock time pass,
        /// and returns the result of one more call, so a condition met right at the deadline still
        /// passes. The extra call matters where done has side effects: the pressure test's lambda
        /// also calls pump.GetStatus, which advances the simulated pump.
        /// </summary>
        private static bool WaitFor(Func<bool> done, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end)
                Thread.Sleep(20);
            return done();
        }

        /// <summary>
        /// Runs f while a timer closes the message boxes clsLog.ErrorLog opens when it has no
        /// database.
        /// </summary>
        private static void Closing(Action f)
        {
            // A Windows Forms timer ticks only while a message loop runs on this thread. A message
            // box opened inside f runs a modal loop, so the tick can fire and close it, and f then
            // resumes. The using block stops and disposes the timer once f returns.
            using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 })
            {
                t.Tick += delegate
                {
                    // ToList takes a copy first, because closing a form removes it from
                    // Application.OpenForms, and that would break an enumeration of the live
                    // collection.
                    foreach (Form w in Application.OpenForms.Cast<Form>().Where(w => w.Modal).ToList())
                        w.Close();
                };
                t.Start();
                f();
            }
        }

        /// <summary>
        /// Turning the simulated supply on sets the interlock reading from false to true. The
        /// current is checked against a range tied to the voltage: at v = 8000 it must fall between
        /// about 571.4 and 579.4. TurnOff zeroes the last readings but keeps the last set voltage.
        /// </summary>
        [Fact]
        public void HVSupply_SetOnReadOff()
        {
            clsHVBase hv = new clsHVBase();
            Assert.False(hv.ReadInterloc());
            Assert.True(hv.SetVoltage(8000));
            hv.TurnOn();
            Assert.Equal(THVEnables.Enabled, hv.HVEnable);
            double v, uA;
            Assert.True(hv.ReadVoltage(out v));
            Assert.InRange(v, 8000, 8001);
            Assert.True(hv.ReadCurrent(out uA));
            Assert.InRange(uA, v / 14, v / 14 + 8);
            Assert.True(hv.ReadInterloc());
            hv.TurnOff();
            Assert.Equal(0, hv.LastVRead);
            Assert.Equal(0, hv.LastCurrent);
            Assert.Equal(8000, hv.LastVSet);
        }

        /// <summary>
        /// SimTime controls how long the simulated move takes. The status is polled for Complete
        /// within 3 s.
        /// </summary>
        [Fact]
        public void Stage_SetPositionReachesComplete()
        {
            clsMotorsBase stage = new clsMotorsBase();
            stage.SimTime = 1;
            Assert.True(stage.SetPosition(2));
            Assert.Equal(TStageStatus.Moving, stage.Status);
            Assert.Equal(2, stage.LastPos);
            Assert.True(WaitFor(() => stage.Status == TStageStatus.Complete, 3000));
            // PosNames.Length is one past the last valid index, so the move is refused and LastPos
            // keeps the value of the last accepted move.
            Assert.False(stage.SetPosition(stage.PosNames.Length));
            Assert.Equal(2, stage.LastPos);
            // A move started while another runs keeps its own deadline.
            Assert.True(stage.SetPosition(2));
            Thread.Sleep(300);
            stage.SimTime = 5;
            Assert.True(stage.SetPosition(3));
            // At this point about 2.1 s have passed since the first of these two moves started
            // with SimTime 1. The stage still reports Moving because the second move, started with
            // SimTime 5, sets the deadline.
            Thread.Sleep(1800);
            Assert.Equal(TStageStatus.Moving, stage.Status);
            stage.SimDone();
        }

        [Fact]
        public void SyringePump_MovesAndReports()
        {
            // The simulated pump moves one step on each GetStatus call, so the assertions below
            // count calls rather than wait for time to pass.
            clsKloehnBase pump = new clsKloehnBase();
            pump.InitPump(0);
            pump.ReservoirPos = 1;
            pump.SetFlowRate(100);
            // The flow rate is recorded in the static clsSimData, the shared state that puts this
            // class in the "Simulator" collection.
            Assert.Equal(100, clsSimData.SetFlRate);
            pump.SetValvePos(1);
            Assert.True(pump.SetSyringPos(25));
            // One GetStatus into the move to 25, the pump is Busy at position 10 and
            // clsSimData.VacOn is true. After two more calls it is Ready at 25, and the following
            // call clears VacOn.
            Assert.Equal(KloehnStatus.Busy, pump.GetStatus());
            Assert.Equal(10, pump.SyringePos);
            Assert.True(clsSimData.VacOn);
            pump.GetStatus();
            Assert.Equal(KloehnStatus.Ready, pump.GetStatus());
            Assert.Equal(25, pump.SyringePos);
            pump.GetStatus();
            Assert.False(clsSimData.VacOn);
            // A target just above SyringeVol is refused.
            Assert.False(pump.SetSyringPos(pump.SyringeVol + 0.1));
        }

        [Fact]
        public void Pressure_FollowsPumpAndValves()
        {
            // Cleanup is called in the finally block, so it runs even when an assertion fails.
            clsPressureBase press = new clsPressureBase();
            try
            {
                clsValveBase waste = new clsValveBase { Vname = "Waste" };
                // Both the Waste and ResVent valves are closed before pumping starts, which is the
                // "closed valves" case named in the assertion message below.
                new clsValveBase { Vname = "ResVent" }.ValveClose();
                waste.ValveClose();
                clsKloehnBase pump = new clsKloehnBase { ReservoirPos = 1 };
                pump.SetValvePos(1);
                pump.SetFlowRate(10000);
                pump.SetSyringPos(100);
                pump.GetStatus();
                pump.GetStatus();
                // Emptying toward the reservoir at rate 10 pumps for 100 GetStatus steps.
                pump.SetFlowRate(10);
                pump.SetSyringPos(0);
                double p = 0;
                // Each poll calls GetStatus so the pump keeps stepping toward 0, then reads the
                // pressure. The condition passes once the pressure goes above 1.
                Assert.True(WaitFor(() => { pump.GetStatus(); press.ReadPressure(out p); return p > 1; }, 3000),
                    "closed valves: pressure rises while pumping");
                pump.Stop();
                pump.GetStatus();
                // The pump is stopped and stepped once first, so the pressure drop to 0 after the
                // waste valve opens is not hidden by further pumping.
                waste.ValveOpen();
                Assert.True(WaitFor(() => { press.ReadPressure(out p); return p == 0; }, 3000));
            }
            finally
            {
                press.Cleanup();
            }
        }

        [Fact]
        public void CameraSimulate_ReplaysFileFrameByFrame()
        {
            // A unique file name in the temp folder keeps parallel or repeated runs apart. The
            // finally block deletes the file.
            string path = Path.Combine(Path.GetTempPath(), "HardwareTests_" + Guid.NewGuid() + ".raw2d");
            try
            {
                Data2D.CreateSim2DFile(path);
                Data2D file;
                // The file is read back on its own to get the size and frames that the camera
                // should report.
                Assert.True(Data2D.From(path, out file));
                CameraSimulate cam = new CameraSimulate(path);
                Assert.True(cam.Connect());
                Assert.Equal(new Rectangle(0, 0, file.Width, file.Height), cam.WindowMax);
                // This frame starts 50 rows above the bottom edge and is 100 rows high, so it runs
                // past the image. The next assertion shows that Window stays at the full frame.
                cam.SetFrame(new Rectangle(0, file.Height - 50, file.Width, 100));
                Assert.Equal(cam.WindowMax, cam.Window);
                cam.ExposureSec = 0.01;
                Assert.True(cam.StartExposure());
                Assert.True(WaitFor(() => cam.IsImageReady, 2000));
                ushort[][] frame;
                // The loop makes FrameCount + 1 reads, so the last read must wrap back to the
                // first frame. For FrameCount = 3, it compares frames 0, 1, 2 and then 0 again.
                for (uint i = 0; i <= file.FrameCount; i++)
                {
                    cam.ReadImage();
                    Assert.False(cam.Error);
                    Assert.True(file.Get2D(i % file.FrameCount, out frame));
                    // Frames are indexed by column first, so the middle column of the file's frame
                    // is compared with the camera's.
                    Assert.Equal(frame[file.Width / 2], cam.Image2DArr[file.Width / 2]);
                }
                cam.Disconnect();
                // After Disconnect, StartExposure fails.
                Assert.False(cam.StartExposure());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CameraReaders_KeepToTheBufferAndClampBrightPixels()
        {
            CameraStarlight unopened = new CameraStarlight();
            // A camera that was never connected has no image, so each reader returns null.
            Assert.Null(unopened.GetImage(0, 255, false));
            Assert.Null(unopened.GetData(new Rectangle(0, 0, 1, 1)));
            Assert.Null(unopened.GetAvgOfColmns(new Rectangle(0, 0, 1, 1)));
            string path = Path.Combine(Path.GetTempPath(), "HardwareTests_" + Guid.NewGuid() + ".icf");
            try
            {
                Data2DFile file = new Data2DFile(path) { Width = 20, Height = 10, FrameRate = 1 };
                file.WriteHeader(FileMode.Create);
                // Twenty columns of ten pixels each, all 100 except column 5, which is 40000, well
                // above the 0..255 display range.
                file.Write2D(Enumerable.Range(0, 20).Select(x => Enumerable.Repeat((ushort)(x == 5 ? 40000 : 100), 10).ToArray()).ToArray());
                CameraSimulate cam = new CameraSimulate(path);
                Assert.True(cam.Connect());
                cam.ExposureSec = 0.01;
                Assert.True(cam.StartExposure());
                Assert.True(WaitFor(() => cam.IsImageReady, 2000));
                cam.ReadImage();
                // GetData fixes the scaling range at 0..255, so a 16-bit pixel is at full white.
                Assert.Equal(40000, cam.GetData()[5, 0]);
                Assert.Equal(Color.White.ToArgb(), ((Bitmap)cam.GetImage(0, 255, false)).GetPixel(5, 0).ToArgb());
                cam.SetFrame(new Rectangle(0, 0, 10, 10));
                Closing(() =>
                {
                    // With the frame cut to 10×10, a rectangle from x = 5 that is 10 wide runs
                    // past the edge, so both readers return null. Any message boxes opened on this
                    // path are closed by Closing.
                    Assert.Null(cam.GetData(new Rectangle(5, 0, 10, 10)));
                    Assert.Null(cam.GetAvgOfColmns(new Rectangle(5, 0, 10, 10)));
                });
                cam.Disconnect();
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Boards_NoDeviceReadNotConnected()
        {
            // Each call runs inside Closing so that failure paths which open message boxes do not
            // block the test.
            Closing(() =>
            {
                Assert.Equal("No FTDI Device detected", new clsFTDI(0u).ErrorMsg);
                clsFTDI board = new clsFTDI("RALMENEX HV");
                // With no device present, a board opened by description reports Connect_Error.
                // Commands and Reconnect then fail.
                Assert.Equal(UsbErrors.Connect_Error, board.Error);
                Assert.False(board.SendCommand("BADCMD", "!"));
                Assert.False(board.Reconnect());

                // Each module wrapper over the unconnected board falls back to an off or failed
                // state: HV stays HV_OFF, the LED reports LED_FAIL, the valve stays CLOSED, and
                // the stage reports "Connection Error". The pump wrapper's GetStatus still returns
                // Ready.
                clsHV_FTDI hv = new clsHV_FTDI(board);
                hv.TurnOn();
                Assert.Equal(THVEnables.HV_OFF, hv.HVEnable);
                Assert.False(hv.SetVoltage(1000));
                clsLED_FTDI led = new clsLED_FTDI(board);
                led.TurnOn();
                Assert.Equal(TLEDStat.LED_FAIL, led.LedStat);
                clsValve_FTDI valve = new clsValve_FTDI(board) { CmdOpen = "MAINVENTOPEN", CmdClose = "MAINVENTCLOSE", Vname = "Waste" };
                Assert.False(valve.ValveOpen());
                Assert.Equal(TValveStat.CLOSED, valve.ValveStat);
                clsMotor_FTDI stage = new clsMotor_FTDI(board);
                Assert.False(stage.SetPosition(1));
                Assert.Equal("Connection Error", stage.LastErrorMsg);
                Assert.Equal(KloehnStatus.Ready, new clsKloehn_FTDI(board).GetStatus());
            });
        }

        [Fact]
        public void AppInfoTestConnect_ReportsBoardNotConnected()
        {
            Type app = typeof(IxtaLin.AppInfo);
            // TestConnect and connectErrors are private static members of AppInfo, so they are
            // reached through reflection.
            MethodInfo test = app.GetMethod("TestConnect", BindingFlags.NonPublic | BindingFlags.Static);
            List<string> errors = (List<string>)app.GetField("connectErrors", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.False((bool)test.Invoke(null, new object[] { new clsFTDI("RALMENEX Stage"), "Stage Board" }));
            // connectErrors is static and may already hold entries, so the test checks whether an
            // entry is present rather than counting entries.
            Assert.Contains("Stage Board connection failed", errors);
            // A null board returns false, but it adds no "HV Board" entry to connectErrors.
            Assert.False((bool)test.Invoke(null, new object[] { null, "HV Board" }));
            Assert.DoesNotContain(errors, e => e.StartsWith("HV Board"));
        }
    }
}
