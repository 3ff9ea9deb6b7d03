/*
 * Holds the wave settings for the pulse-field generator. On its own the class acts as a simulator
 * that only records them. SetWaveParams stores the shape, peak voltages and frequency and derives
 * the offset, and getVDC and getModulation compute values from the stored voltages. Derived
 * classes override TurnOn and TurnOff to push the stored settings to hardware. SetWaveParams calls
 * TurnOn again while output is on, so new settings take effect at once.
 */
using System;
using System.IO;

namespace ClassLib_HW
{
    public class clsPF2_Base
    {
        public enum WaveShapes { Sin, Triangle, Square, SawTooth, Steady };
        protected WaveShapes waveShape = WaveShapes.Steady;

        protected int voltsPos = 0;
        protected int voltsNeg = 0;
        protected int voltsOffset = 0;

        protected int cps = 0;

        public int VoltsPos { get { return this.voltsPos; } }
        public int VoltsNeg { get { return this.voltsNeg; } }
        public int VoltsOffset { get { return this.voltsOffset; } }

        public int CyclesPerSec { get { return this.cps; } }


        protected bool hv_on = false;
        public bool Enabled { get { return this.hv_on; } }
        /// <summary>
        /// Full peak-to-peak range; MaxVoltage is half of it, so the default 30000 gives 15000.
        /// </summary>
        protected double maxAmpitude = 30000;
        
        public double MaxVoltage { get { return this.maxAmpitude / 2; } set { this.maxAmpitude = value * 2; } }

        protected StreamWriter sw = null;

        public void SetLog(string path) 
        {
            if (sw != null)
                sw.Dispose();
            sw = new StreamWriter(path);
            // AutoFlush writes each log line immediately instead of holding it in the writer's
            // buffer.
            sw.AutoFlush = true;
        }

        public virtual bool TurnOff()
        {
            bool posted = true;
            this.hv_on = false;
            return posted;
        }

        public virtual bool TurnOn()
        {
            bool posted = true;
            this.hv_on = true;

            return posted;
        }

        public virtual void SetWaveParams(WaveShapes ws, int vPos, int vNeg, int freq)
        {
            this.waveShape = ws;

            this.voltsPos = vPos;
            this.voltsNeg = vNeg;
            if (vNeg < -0.0001)
                this.voltsOffset = -vNeg;
            else
                this.voltsOffset = -vPos;
            // Shapes below index 4 (every shape except Steady) center the wave, using integer
            // division: vPos 1000 and vNeg -200 give offset -(1200 / 2 - 200) = -400.
            if (ws < WaveShapes.Steady)
                this.voltsOffset = -((vPos - vNeg) / 2 + vNeg);
            
            this.cps = freq;

            if(this.hv_on)
            {
                TurnOn();
            }

        }

        public virtual void SetFrequency(int freq)
        {
            this.cps = freq;
        }

        public virtual double getModulation()
        {

            double mod = 0;

            // Returns zero when vPos + vNeg is zero, which avoids dividing by zero; 1000 and -200
            // give -1200 / 800 = -1.5.
            if (Math.Abs(this.voltsNeg + this.voltsPos) > 0)
            {
                mod = (this.voltsNeg - this.voltsPos) / (double)(this.voltsNeg + this.voltsPos);
            }
            return mod;
        }

        public virtual double getVDC()
        {

            double dc = -this.voltsOffset;
            // Steady returns the offset negated, which is vNeg when vNeg is negative and vPos
            // otherwise; other shapes return the midpoint, 400 for 1000 and -200.
            if (this.waveShape != WaveShapes.Steady)
            {
                dc = (this.voltsNeg + this.voltsPos) / 2.0;
            }

            return dc;
        }

        public virtual string About() { return "Pulse Field simulator"; }
    }
}
