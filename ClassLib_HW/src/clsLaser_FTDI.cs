/*
 * Controls laser power over the shared clsFTDI link by sending "setp" followed by the percentage
 * scaled to 0..MAX_VOLTAGE. TurnOn and TurnOff go through SetLaserEnable to SetPower, which sends
 * the remembered m_TargetPower for on and 0 for off. A request of zero is never stored as the
 * target, so switching back on restores the last non-zero power. Failed calls raise consecErrors,
 * and past MaxConsecErrors the link is reconnected, at most MaxResets times, and otherwise closed.
 */
using System.Linq;
using ClassLib_Utilities;
using System.Threading;

namespace ClassLib_HW
{
    /// <summary>
    /// Controls the UV LASER
    /// </summary>
    public class clsLaser_FTDI : clsLaserBase
    {
        #region Class/Instance Variables
        /// <summary>
        /// Interface to the USB
        /// </summary>
        private clsFTDI FTDXX_Usb;
        /// <summary>
        /// The full-scale value sent for 100 percent, set to 5000 in the constructor.
        /// </summary>
        private readonly int MAX_VOLTAGE;
        /// <summary>
        /// Counts the consecutive errors (for comm errors and USB resets)
        /// </summary>
        private int consecErrors;
        /// <summary>
        /// Tracks the number of USB resets
        /// </summary>
        private int resetCount;
        /// <summary>
        /// The maximum number of consecutive errors reading/writing the USB device
        /// before resetting the USB interface
        /// </summary>
        private const int MaxConsecErrors = 4;
        /// <summary>
        /// Count of the number of times we reset the USB interface.
        /// </summary>
        private const int MaxResets = 4;
        /// <summary>
        /// Command string to set laser power
        /// </summary>
        private string setVoltageCmd;
        #endregion
        #region Constructors   
        /// <summary>
        /// Constructor for objects instantiated using an existing clsFTDI object.
        /// </summary>
        /// <param name="usbCon">An interface pointer to a clsFTDI object 
        /// maintaining an open connection to a new hardware device.</param>
        public clsLaser_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
            LaserOnCmd = "setp5000";
            LaserOffCmd = "setp0";
            setVoltageCmd = "setp";
            MAX_VOLTAGE = 5000;
        }
        #endregion
        /// <summary>
        /// Command to turn on laser
        /// </summary>
        public string LaserOnCmd { get; set; }
        /// <summary>
        /// Command to turn the laser off
        /// </summary>
        public string LaserOffCmd { get; set; }
        /// <summary>
        /// Turn off UV Laser
        /// </summary>
        public override void TurnOff()
        {
            SetLaserEnable(TLaserStat.OFF);
        }
        /// <summary>
        /// Turns on UV Laser
        /// </summary>
        public override void TurnOn()
        {
            SetLaserEnable(TLaserStat.ON);
        }
        /// <summary>
        /// Enable/Disable the Laser.  Uses the last commanded power setting to determine
        /// the current.
        /// </summary>
        /// <param name="laserStat">The status of the laser.</param>
        private void SetLaserEnable(TLaserStat laserStat)
        {
            string sent = string.Empty;

            //Only try to send a message to the hardware if we are connected to a device.
            if (FTDXX_Usb.Connected)
            {
                // Nothing is sent and no reconnect is tried while the link is down, so SetPower's
                // own disconnected handling is not reached from here.
                if (TLaserStat.ON == laserStat)
                {
                    // Reuses the remembered target, so TurnOn after TurnOff restores the previous
                    // power.
                    SetPower(this.m_TargetPower); 
                }
                else if (TLaserStat.OFF == laserStat)
                {
                    SetPower(0); 
                }
            }
        }

        /// <summary>
        /// Sets the UV laser power [0..100%]
        /// </summary>
        /// <param name="percent">% Power desired</param>
        /// <returns>True if the power was set.</returns>
        public override bool SetPower(int percent)
        {
            bool res = false;
            //Make sure we are within range
            if ((percent < 0) || (percent > 100))
            {
                // Out-of-range values return false without touching the target or the hardware.
                return false;
            }

            //Maintain our target power setting
            if (percent > 0)
            {
                m_TargetPower = percent;
            }

            //Issue the command to set the power to the selected value
            int attempts = 2;
            bool success = false;
            // The multiplication happens before the division to keep integer precision. 40 percent
            // gives 40 * 5000 / 100 = 2000 and the command "setp2000".
            int desiredVoltage = (percent * MAX_VOLTAGE / 100);
            string cmd = string.Concat(setVoltageCmd, desiredVoltage);

            //Only try to send a message to the hardware if we are connected to a device.
            if (FTDXX_Usb.Connected)
            {
                while (attempts > 0 && !success)
                {
                    // The command itself is the expected reply. On success LaserStatus follows the
                    // percentage: OFF for 0 and ON otherwise.
                    if (FTDXX_Usb.SendCommand(cmd, cmd))
                    {
                        if (percent == 0)
                        { LaserStatus = TLaserStat.OFF; }
                        else
                        { LaserStatus = TLaserStat.ON; }
                        success = true;
                        consecErrors = 0;
                        res = true;
                    }
                    else
                    {
                        // Pauses before the second and last try.
                        Thread.Sleep(100);
                    }
                    attempts--;
                }
            

                if (!success)
                {
                    // consecErrors counts failed calls, not tries, so the first four failures only
                    // log. After that, each failure reconnects while resetCount is below MaxResets
                    // and Reconnect reports success, and otherwise closes the link.
                    if (consecErrors < MaxConsecErrors)
                    {
                        ++consecErrors;
                        clsLog.ErrorLog("FTDI LASER", "Error sending command: " + cmd);
                    }
                    else if (resetCount < MaxResets && FTDXX_Usb.Reconnect())
                    {
                        // resetCount is never cleared in this class, so one object reconnects at
                        // most MaxResets times. consecErrors is not cleared by a reconnect either.
                        ++resetCount;
                        clsLog.ErrorLog("FTDI Laser", "Reset Laser Connection");
                    }
                    else { FTDXX_Usb.CloseConnection(); }
                }
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    // Forcing the counter to the limit makes this log and reconnect happen once,
                    // until a successful send clears it. The call still returns false.
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("FTDI Laser", "Connection Error");
                    FTDXX_Usb.Reconnect();
                }
            }

            return res;
        }
    }
}
