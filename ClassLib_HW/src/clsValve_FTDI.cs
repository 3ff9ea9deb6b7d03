/*
 * Switches a valve on the pump board by sending CmdOpen or CmdClose over clsFTDI and expecting the
 * same text echoed back, up to three tries. A failed send, or a missing connection, is thrown into
 * the method's own handler, which logs and reconnects on the first error of a streak and leaves
 * ValveStat unchanged. A success records the state as the base class does.
 */
using System;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    /// <summary>
    /// Controls a valve on the pump board
    /// </summary>
    public class clsValve_FTDI : clsValveBase
    {
        #region Class Variables
        private clsFTDI FTDXX_Usb;
        private int errorCount;
        private const int MaxErrors = 2;
        #endregion
        #region Constructors
        public clsValve_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
        }
        #endregion

        #region Class Methods
        protected override bool SetValve(TValveStat stat)
        {
            // Without a link object the call reports success, although nothing is switched.
            if (FTDXX_Usb == null) { return true; }
            string cmdStr = (stat == TValveStat.OPEN) ? CmdOpen : CmdClose;
            int attempts = 3;

            try
            {
                if (!FTDXX_Usb.Connected)
                    throw new Exception("Valve " + Vname + " USB Connection Error");

                while (!FTDXX_Usb.SendCommand(cmdStr, cmdStr))
                {
                    if (--attempts < 1)
                        throw new Exception("Error setting valve " + Vname + ": " + cmdStr);
                }
                errorCount = 0;
                return base.SetValve(stat);
            }
            catch (Exception ex)
            {
                // The first error of a streak logs and reconnects, the second logs the full
                // exception text, and later ones log nothing until a send succeeds.
                if (errorCount < (MaxErrors - 1))
                {
                    clsLog.ErrorLog("Valve", ex.Message + ", Resetting USB connection.");
                    FTDXX_Usb.Reconnect();
                }
                else if (errorCount < MaxErrors)
                {
                    clsLog.ErrorLog("Valve", ex.Message);
                    clsLog.TxtLog(clsLog.FilePath, ex.ToString());
                }
                ++errorCount;
            }
            return false;
        }
        #endregion
    }
}
