/*
 * Stores the last requested light state in ledStat. TurnOn and TurnOff both go through the virtual
 * SetLed, so a subclass override handles the hardware call and the state update for both. The base
 * SetLed only records the state.
 */
using System;

namespace ClassLib_HW
{
    /// <summary>
    /// Base class for controlling the Buffer LED
    /// </summary>
    public class clsLEDBase
    {
        /// <summary>
        /// Gets the LEDs status
        /// </summary>
        protected TLEDStat ledStat;
        /// <summary>
        /// Gets the LEDs status
        /// </summary>
        public TLEDStat LedStat { get { return ledStat; } }
        /// <summary>
        /// Sets the Buffer LED status
        /// </summary>
        /// <param name="stat">Desired LED status</param>
        public virtual void SetLed(TLEDStat stat)
        {
            ledStat = stat;
        }
        /// <summary>
        /// Convenience function to turn LED off
        /// </summary>
        public void TurnOff()
        {
            SetLed(TLEDStat.LED_OFF);
        }
        /// <summary>
        /// Convenience function to turn LED on
        /// </summary>
        public void TurnOn()
        {
            SetLed(TLEDStat.LED_ON);
        }
    }
}
