/*
 * Base class for pressure sensors, and a working simulator on its own. Readings are kept as
 * integer thousandths of PSI in pressure_mPSI and presLow_mPSI. The properties turn them into PSI
 * with the configured offset and, for the main reading, the multiplier. The constructor starts
 * SimulatorThread, which every 500 ms moves simPress according to the pump, vacuum and valve flags
 * in clsSimData, and ReadPressure copies that value into pressure_mPSI. Derived classes that read
 * hardware set threadDone to stop the simulator, and Cleanup stops it before the application
 * exits.
 */
using System.Threading;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsPressureBase
    {
        protected int pressure_mPSI;
        protected int presLow_mPSI;

        /// <summary>
        /// Default limits are 500 PSI and -10 PSI, stored in thousandths.
        /// </summary>
        protected int maxPres_mPSI = 500000;
        protected int minPres_mPSI = -10000;

        private double simPress = 0;
        private Thread thrdUpdate;
        private object lockPress = new object();

        protected double pressure_Offset = 0;
        protected double lowPress_Offset = 0;
        protected double usePress_Offset = 0;

        protected bool threadDone;

        private double pressure_Mult = 1.0;
        
        public double Pressure_PSI
        {
            get
            {
                // The offset is added in PSI before the multiplier is applied: 12345 with offset
                // 0.5 and multiplier 2 gives (12.345 + 0.5) × 2 = 25.69.
                return ((this.pressure_mPSI / 1000.0) + this.pressure_Offset) * this.pressure_Mult;
            }
        }

        public double PresLow_PSI
        {
            get
            {
                // The low reading gets its own offset and no multiplier.
                return (this.presLow_mPSI / 1000.0) + this.lowPress_Offset;
            }
        }

        public double Raw_PSI
        {
            get
            {
                return this.pressure_mPSI / 1000.0;
            }
        }

        public double MaxPres_PSI
        {
            get
            {
                return this.maxPres_mPSI / 1000.0;
            }

            set
            {
                // Values are truncated to whole thousandths, so 1.2345 is stored as 1234 and read
                // back as 1.234.
                this.maxPres_mPSI = (int)(value * 1000);
            }
        }

        public double MinPres_PSI
        {
            get
            {
                return this.minPres_mPSI / 1000.0;
            }

            set
            {
                this.minPres_mPSI = (int)(value * 1000);
            }
        }

        public double Pressure_Offset
        {
            get
            {
                return this.pressure_Offset;
            }

            set
            {
                this.pressure_Offset = value;
            }
        }

        public double LowPress_Offset
        {
            get
            {
                return this.lowPress_Offset;
            }

            set
            {
                this.lowPress_Offset = value;
            }
        }


        public double Pressure_Mult
        {
            get
            {
                return this.pressure_Mult;
            }

            set
            {
                this.pressure_Mult = value;
            }
        }

        public clsPressureBase()
        {
            thrdUpdate = new Thread(new ThreadStart(SimulatorThread));
            thrdUpdate.Start();
        }

        ~clsPressureBase()
        {
            this.threadDone = true;
        }

        /// <summary>
        /// Used to cleanup anything before the app closes.
        /// </summary>
        public virtual void Cleanup()
        {
            int tries = 5;

            // Shut down thread
            threadDone = true;
            // Waits up to five 100 ms intervals for the loop to notice threadDone, then aborts the
            // thread.
            while (thrdUpdate.IsAlive && tries-- > 0)
            {
                Thread.Sleep(100);
            }

            if (thrdUpdate.IsAlive)
            {
                thrdUpdate.Abort();
            }
        }

        public virtual bool ReadPressure(out double pres)
        {
            bool posted = true;
            // Copies the simulated value into pressure_mPSI so that Pressure_PSI and Raw_PSI
            // follow the simulator; pres itself is the plain simulated PSI, without offset or
            // multiplier.
            this.pressure_mPSI = (int)(this.simPress * 1000);

            lock (lockPress)
            {
                pres = simPress;
            }
            return posted;
        }

        public virtual bool ReadLowPress(out double pres)
        {
            // The simulator has a single pressure, so the low reading is the same value.
            return ReadPressure(out pres);
        }

        private void SimulatorThread()
        {
            while (!threadDone)
            {
                lock (lockPress)
                {
                    // With the pump on and a flow rate above 0.01, an open waste or vent valve
                    // raises pressure by rate × 0.001 per tick. With both valves closed, pressure
                    // grows by 0.8% of itself per unit of rate, starting from at least 1, so rate
                    // 1 takes 10 to 10.08.
                    if ((clsSimData.PumpOn) && (clsSimData.SetFlRate > 0.01))
                    {
                        if (clsSimData.WasteValve || clsSimData.VentValve)
                        {
                            simPress += (clsSimData.SetFlRate * 0.001); // Pressure increases linearly.
                        }
                        else
                        {
                            if (this.simPress < 1)
                            {
                                this.simPress = 1.0;
                            }
                            simPress += (simPress * (clsSimData.SetFlRate * 0.008)); // Pressue increases exponentally.
                        }
                    }
                    else if (clsSimData.VacOn)
                    {
                        // With the vacuum on, pressure falls by rate × 0.001 per tick when a valve
                        // is open, or by rate × 0.2 when both are closed.
                        if (clsSimData.WasteValve || clsSimData.VentValve)
                        {
                            simPress -= (clsSimData.SetFlRate * 0.001); // Pressure decreaes linear.
                        }
                        else
                        {
                            simPress -= (clsSimData.SetFlRate * 0.2); // Pressure decreases linearly.
                        }
                    }
                    else if (simPress > 0.0)
                    {
                        if (clsSimData.WasteValve || clsSimData.VentValve)
                        {
                            // An open valve halves pressures above 10 each tick, then subtracts 2
                            // per tick, so 40 goes to 20, 10, 8, 6 and so on down to 0.
                            if (simPress > 10)
                            {
                                simPress -= (simPress / 2);
                            }
                            else
                            {
                                simPress -= 2.0;
                            }
                        }
                        else
                        {
                            // With both valves closed, the leak is 0.01 plus 1/1500 of the
                            // pressure, so 150 drops to 149.89.
                            simPress -= (0.01 + simPress / 1500.0);
                        }

                        if (simPress < 0.0)
                            simPress = 0.0;
                    }
                    else if (simPress < 0.0)
                    {
                        // Negative pressure returns toward 0 by 0.5 per tick with a valve open or
                        // 0.05 with both closed, and stops at 0.
                        if (clsSimData.WasteValve || clsSimData.VentValve)
                        {
                            simPress += 0.5;
                        }
                        else
                        {
                            simPress += 0.05;
                        }
                        if (simPress > 0.0)
                            simPress = 0.0;
                    }

                    // The simulated value is held between one PSI below the minimum and ten above
                    // the maximum, which is -11 to 510 with the defaults.
                    if (simPress < this.MinPres_PSI-1)
                    {
                        simPress = this.MinPres_PSI-1;
                    }

                    if (simPress > (this.MaxPres_PSI+10))
                    {
                        simPress = this.MaxPres_PSI + 10;
                    }
                }
                Thread.Sleep(500);
            }
        }
    }
}
