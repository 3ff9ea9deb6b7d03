/*
 * Reads the main pressure sensor over a shared clsFTDI link on its own background thread. The
 * constructor starts the thread, and it runs until running is cleared. Each pass locks the link
 * object, sends the pressure command and keeps a rolling average of the last ten good readings in
 * pressure_mPSI. ReadPressure only checks that stored value against the configured range and
 * converts it through the base class properties. Repeated failures in either place close the link,
 * and the thread's next pass tries one reconnect. Cleanup stops the thread, waiting briefly before
 * aborting it.
 */
using System;
using System.Linq;

using ClassLib_Utilities;
using FTD2XX_NET;

using System.Threading;

namespace ClassLib_HW
{
    public class clsPressure2_FTDI : clsPressureBase
    {
        private clsFTDI FTDXX_Usb;
        private bool ErrorReported;
        private bool skipLowPress;
        private Thread threadReading;
        private bool running = false;

        private int consecErrors = 0;
        private const int MaxConsecErrors = 3;

        /// <summary>
        /// Margins in PSI added above MaxPres_PSI and below MinPres_PSI before a reading counts as
        /// out of range; with the base defaults, that means above 800 or below -110.
        /// </summary>
        private const int ErrorOver = 300;
        private const int ErrorUnder = 100;


        public string ReadPressureCmd { get { return cmdReadPres; } set{cmdReadPres = value; } }
        private string cmdReadPres = "GETPRESSURE";
        private string cmdReadLowPres = "GETLOWPRESSURE";


        public clsPressure2_FTDI(clsFTDI usbCon)
        {
            this.FTDXX_Usb = usbCon;
            // Setting threadDone stops the simulator loop started by the base constructor, since
            // readings here come from the device.
            this.threadDone = true;
            
            this.threadReading = new Thread(new ThreadStart(this.threadFunc));
            this.running = true;
            this.threadReading.Start();

            consecErrors = 0;
        }

        ~clsPressure2_FTDI()
        {
            this.running = false;            
        }

        public override void Cleanup()
        {
            if (this.FTDXX_Usb == null)
            {
                return;
            }

            // With no connected link, the method clears running so the reading thread ends, then returns.
            if (!this.FTDXX_Usb.Connected)
            {
                this.threadDone = true;
                this.running = false;
                return;
            }

            int tries = 5;

            this.threadDone = true;
            this.running = false;
            

            // Waits at most five 100 ms intervals for threadFunc to see running as false and exit,
            // then aborts the thread.
            while (this.threadReading.IsAlive && tries-- > 0)
            {
                Thread.Sleep(ErrorUnder);
            }

            if (this.threadReading.IsAlive)
            {
                this.threadReading.Abort();
            }

        }

        public override bool ReadPressure(out double pres)
        {
            // Read pressure.
            bool posted = false;

            // pres is assigned again below from Pressure_PSI, so the 0 set here never reaches the
            // caller.
            if (this.FTDXX_Usb == null)
            {
                pres = 0;
                this.running = false;
            }
            else if (FTDXX_Usb.Connected)
            {
                double tempPress = this.Raw_PSI;
                // Only the value stored by the reading thread is checked; no device read happens
                // here.
                if (tempPress > (MaxPres_PSI + ErrorOver) || (tempPress < (MinPres_PSI - ErrorUnder)))
                {
                    clsLog.ErrorLog("Hardware", "Pressure out of range. Raw pressure=" + tempPress.ToString("####0.00"));
                    // Counts bad readings: the first four in a row are ignored and the fifth
                    // closes the link; a single in-range reading resets the count.
                    if (consecErrors > MaxConsecErrors) // Close when too many errors.
                    {
                        lock (FTDXX_Usb)
                        {
                            FTDXX_Usb.CloseConnection();
                        }
                    }
                    else
                    {
                        consecErrors++; // Ignore the reading.
                    }
                }
                else
                {
                    consecErrors = 0;
                    // A good reading is reported only while the reading thread is still meant to
                    // run.
                    posted = running;
                }
            }

            pres = this.Pressure_PSI;

            return posted;
        }

        private void threadFunc()
        {

            if (FTDXX_Usb == null)
            {
                return;
            }

            if (!FTDXX_Usb.Connected)
            {
                return;
            }


            // Ring buffer of the last ten raw readings in thousandths of PSI, written at index i,
            // which wraps back to 0.
            int[] pres = new int[10];
            int i = 0;
            int n = 0;
            int curPres = 0;

            int loopCnt = 4; // Loop 4 times thru to attempt a good reading.


            // Run a separate thread to read the pressure.
            while (running)
            {
                bool posted = false;
                // Lock to keep access to the FTDIUsb obj to only one thread at a time.
                lock (FTDXX_Usb)
                {
                    try
                    {
                        // Read pressure.
                        if (FTDXX_Usb.Connected)
                        {
                            this.usePress_Offset = this.pressure_Offset;

                            FTDXX_Usb.ClearErrors();
                            curPres = (int)FTDXX_Usb.GetInt(cmdReadPres);
                            if (FTDXX_Usb.Error == UsbErrors.No_Error)
                            {
                                pres[i++] = curPres;
                                if (i >= 10)
                                {
                                    i = 0; // Restart i for the pres array.
                                }

                                // Until more than ten good readings have arrived, the latest value
                                // is used alone, so the average never includes unfilled zero
                                // slots.
                                if (n > 10)
                                {
                                    pressure_mPSI = (int)pres.Average();
                                }
                                else
                                {
                                    n++;
                                    pressure_mPSI = curPres;
                                }
                                posted = true;
                                ErrorReported = false;
                                loopCnt = 4;
                            }

                            // Check to see if it was an error and terminate the loop.
                            loopCnt--;
                            // loopCnt returns to 4 after each good reading and drops by one per
                            // pass. So three failed passes in a row after a success, or four at
                            // the start, close the link.
                            if(!posted && (loopCnt < 1))
                            {
                                clsLog.ErrorLog("Hardware", "Pressure : " + FTDXX_Usb.ErrorMsg);
                                FTDXX_Usb.CloseConnection();
                            }

                        }
                        else
                        {
                            // A good reading clears ErrorReported, so each lost connection gets
                            // one reconnect attempt; the next pass that still finds the link down
                            // stops the thread.
                            if (!ErrorReported)
                            {
                                FTDXX_Usb.Reconnect();
                                if (FTDXX_Usb.Connected)
                                {
                                    // Only a device with this exact description is switched to
                                    // 115200 baud after reconnecting.
                                    if (FTDXX_Usb.MyDescription == "RALMENEX Pressure")
                                    {
                                        FTDXX_Usb.SetBaud(115200);
                                    }
                                }
                                ErrorReported = true;
                                clsLog.ErrorLog("Hardware", "Attempt to read pressure with no connection, Resetting.");
                            }
                            else
                            {
                                running = false;
                            }
                        }
                    }
                    catch (Exception expt)
                    {
                        // Before any reconnect attempt, an exception is logged and closes the
                        // link, which sends the next pass into the reconnect branch; after that
                        // attempt, an exception stops the thread.
                        if (!ErrorReported)
                        {
                            clsLog.ErrorLog("Hardware", "Pressure thread exception: " + expt.Message);
                            clsLog.TxtLog(clsLog.FilePath, "Pressure thread exception: " + expt);
                            FTDXX_Usb.CloseConnection();
                        }
                        else
                        {
                            running = false;
                        }            
                    }
                   
                }
               
                Thread.Sleep(1);  // Sleep to free up threads for other processors.
            }
        }

        
    }
}
