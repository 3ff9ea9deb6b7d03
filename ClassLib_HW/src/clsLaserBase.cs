/*
 * Gives the laser its default behaviour without any hardware. SetPower stores the requested
 * percentage, ReadPower and LastReadPower echo that target, and TurnOn and TurnOff only record
 * LaserStatus. Derived drivers override these members to reach real hardware.
 */
namespace ClassLib_HW
{
    /// <summary>
    /// Base class for controlling the UV laser
    /// </summary>
    public class clsLaserBase
    {
        /// <summary>
        /// Target laser power
        /// </summary>
        protected int m_TargetPower;
        /// <summary>
        /// Gets the status of the laser
        /// </summary>
        public virtual TLaserStat LaserStatus
        {
            get;
            protected set;
        }
        /// <summary>
        /// Gets the target laser power
        /// </summary>
        public virtual int TargetPower
        {
            get { return m_TargetPower; }
        }
        /// <summary>
        /// gets the last read laser power, if able to read the power
        /// </summary>
        public virtual int LastReadPower
        {
            get { return TargetPower; }
            // The setter discards its value and the getter returns TargetPower, so a subclass must
            // override both to report a measured power.
            protected set { }
        }
        /// <summary>
        /// Sets the laser power
        /// </summary>
        /// <param name="percent">Desired laser power as a percentage [0..100]</param>
        /// <returns>true if new power was set</returns>
        public virtual bool SetPower(int percent)
        {
            bool res = true;
            // There is no range check and the result is always true, so any value, including 0 or
            // values over 100, becomes the target.
            m_TargetPower = percent;
            return res;
        }
        /// <summary>
        /// Reads the actual power output of the laser
        /// </summary>
        /// <param name="actualPower">Actual powe ras a percentage</param>
        /// <returns>true if the power was read successfully</returns>
        public virtual bool ReadPower(out int actualPower)
        {
            // Reports the target instead of a measured value, and never fails.
            actualPower = TargetPower;
            return true;
        }
        /// <summary>
        /// Command to turn off the laser
        /// </summary>
        public virtual void TurnOff()
        {
            LaserStatus = TLaserStat.OFF;
        }
        /// <summary>
        /// Command to turn the laser on
        /// </summary>
        public virtual void TurnOn()
        {
            LaserStatus = TLaserStat.ON;
        }
    }
}
