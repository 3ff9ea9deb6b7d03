/*
 * Simulates a bipolar high-voltage pulse supply. The setters only store the requested shape,
 * frequency and voltages. While enabled, the read methods make up values near the set voltages
 * with random noise; while disabled they return zeros. Voltages are kept in millivolts, and the
 * Last properties report the most recent simulated or set values in volts, microamps or whole
 * volts.
 */
using System;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsHVPulseBase
    {
        public enum WaveShapes { Square, Steady };
        protected bool enabled = false;
        protected int curVolts_mv;
        protected int posVolts;
        protected int negVolts;
        protected int pos_uA;
        protected int neg_uA;
        protected int maxHV = 5000;
        protected int setCurVolts_mv;
        protected int setPVolts_mv;
        protected int setNVolts_mv;
        protected double uAmps;
        protected bool interlock;
        protected double freq_HZ=20.0;
        protected WaveShapes shape;
        protected int divInc;
        protected double drem_mv;

        public bool Enabled { get { return this.enabled; } }

        public double Freq_HZ{ get { return this.freq_HZ; } }
        public WaveShapes Shape{ get { return this.shape; } }
        /// <summary>
        /// Both properties report 0 while disabled, even if an earlier read stored a value.
        /// </summary>
        public double LastCurrent { get { double curVal = this.uAmps; if (!this.Enabled) curVal = 0; return curVal; } }
        public double LastVRead { get { double curVal = curVolts_mv / 1000.0; if (!this.Enabled) curVal = 0; return curVal; } }
        public double LastPosVSet { get { return this.setPVolts_mv / 1000.0; } }
        public double LastNegVSet { get { return this.setNVolts_mv / 1000.0; } }
        public int LastPosVolts { get { return this.posVolts; } }
        public int LastNegVolts{ get { return this.negVolts; } }
        public int LastPos_uA{ get { return this.pos_uA; } }
        public int LastNeg_uA{ get { return this.neg_uA; } }
        public int MaxHv { get { return this.maxHV; } set { this.maxHV = value; } }
        public bool Interlock { get { return this.interlock; } }

        public virtual void SetEnable(bool enable)
        {
            this.enabled = enable;
        }

        public void TurnOff()
        {
            SetEnable(false);
        }
        public void TurnOn()
        {
            SetEnable(true);
        }

        public virtual bool ReadCurrent(out double Value)
        {
            bool posted = true;

            Random rnd = new Random();

            if (this.Enabled)
            {
                // Enabled readings fall between 160 and 168 microamps, regardless of the set
                // voltage.
                uAmps = (160 + rnd.NextDouble() * 8);
            }
            else
            {
                uAmps = 0.0;
            }

            Value = this.uAmps;

            return posted;
        }
        public virtual bool ReadVoltage(out double Volts)
        {
            bool posted = true;

            Random rnd = new Random();

            if (this.Enabled)
            {
                // Adds 0 to 499 mV of noise to the net set voltage from SetVoltage.
                curVolts_mv = this.setCurVolts_mv + rnd.Next(500);
            }
            else
            {
                curVolts_mv = 0;
            }

            Volts = this.LastVRead;

            return posted;
        }

        public virtual bool ReadValues(out int voltsPos, out int voltsNeg, out int curPos, out int curNeg)
        {
            bool posted = true;

            Random rnd = new Random();

            if (this.enabled)
            {
                // Each side gets up to ±5 V of noise and is truncated to whole volts, and current
                // is volts / 20: a 100 V setting reads 95 to 104 V and 4 or 5 uA.
                this.posVolts = ( this.setPVolts_mv + rnd.Next(5000) - rnd.Next(5000))/1000;
                this.negVolts = ( this.setNVolts_mv + rnd.Next(5000) - rnd.Next(5000)) / 1000;
                this.pos_uA = this.posVolts / 20;
                this.neg_uA = this.negVolts / 20;
            }
            else
            {
                this.posVolts = 0;
                this.negVolts = 0;
                this.pos_uA = 0;
                this.neg_uA = 0;
            }
            voltsPos = this.posVolts;
            voltsNeg = this.negVolts;
            curPos = this.pos_uA;
            curNeg = this.neg_uA;

            return posted;
        }

        public virtual bool SetShape(WaveShapes pshape)
        {
            bool posted = true;
            this.shape = pshape;
            return posted;
        }

        public virtual bool SetFreq(double freq)
        {
            bool posted = true;
            freq_HZ = freq;
            return posted;
        }

        public virtual bool SetVoltage(double posVolts, double negVolts)
        {
            bool posted = true;
            // curVolts_mv, and with it LastVRead, holds the positive setting until the next
            // ReadVoltage replaces it.
            curVolts_mv = (int)(posVolts*1000);
            setPVolts_mv = (int)(posVolts*1000);
            setNVolts_mv = (int)(negVolts*1000);
            // The net voltage is the positive setting minus the size of the negative one, so 100 V
            // and -40 V give 60000 mV.
            setCurVolts_mv = setPVolts_mv-Math.Abs(setNVolts_mv);
            return posted;
        }


        public virtual bool ReadInterloc()
        {
            // Returns the stored flag; nothing in this class sets it, so here it stays false.
            return this.interlock;
        }


    }
}
