/*
 * Switches the status light by sending the on or off command text over clsFTDI and expecting the
 * same text echoed back. Any send failure, or a missing connection, is thrown into the method's
 * own handler. That handler logs, reconnects on the first error, and leaves ledStat at LED_FAIL.
 * After that SetLed sends nothing more.
 */
using System;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    /// <summary>
    /// Controls the buffer LED
    /// </summary>
    public class clsLED_FTDI : clsLEDBase
    {
        #region Class Variables
        private clsFTDI FTDXX_Usb;
        private int errorCount;
        private const int MaxErrors = 2;
        private string ledOnCmd = "LED_ON";
        private string ledOffCmd = "LED_OFF";
        #endregion
        #region Constructors
        public clsLED_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
        }
        #endregion
        #region Accessors
        /// <summary>
        /// Each command is also its own expected reply, so a replacement must be echoed back
        /// exactly by the device.
        /// </summary>
        public string LedOnCmd
        {
            get { return ledOnCmd; }
            set { ledOnCmd = value; }
        }

        public string LedOffCmd
        {
            get { return ledOffCmd; }
            set { ledOffCmd = value; }
        }
        #endregion

        #region Class Methods
        public override void SetLed(TLEDStat stat)
        {
            if (FTDXX_Usb == null) { return; }
            // Any requested state other than LED_ON sends the off command.
            string cmdStr = ledOffCmd;
            bool sent = false;
            int attempts = 3;

            try
            {
                // Once ledStat is LED_FAIL the body is skipped and the call returns quietly, and
                // nothing in this class sets it back.
                if (ledStat != TLEDStat.LED_FAIL)
                {
                    if (this.FTDXX_Usb != null && FTDXX_Usb.Connected)
                    {
                        if (stat == TLEDStat.LED_ON)
                        {
                            cmdStr = ledOnCmd;
                        }
                        
                        // Sends up to three times. The third failure throws into the handler
                        // below.
                        while (!sent)
                        {
                            if (FTDXX_Usb.SendCommand(cmdStr, cmdStr))
                            {
                                ledStat = stat;
                                sent = true;
                            }
                            else
                            {
                                --attempts;
                                if (attempts < 1)
                                {
                                    throw new Exception("Error setting LED: " + cmdStr);
                                }
                            }
                        }

                    }
                    else
                    {
                        throw new Exception("LED USB Connection Error");
                    }
                }
            }
            catch (Exception ex)
            {
                // With errorCount 0 it logs and reconnects, with 1 it logs the message and the
                // full exception text, and with higher counts it logs nothing. In every case
                // ledStat becomes LED_FAIL.
                if (FTDXX_Usb != null && errorCount < (MaxErrors -1))
                {
                    clsLog.ErrorLog("Hardware", ex.Message + ", Resetting USB connection.");
                    FTDXX_Usb.Reconnect();
                }
                else if (errorCount < MaxErrors)
                {
                    clsLog.ErrorLog("Hardware", ex.Message);
                    clsLog.TxtLog(clsLog.FilePath, ex.ToString());
                }
                ++errorCount;
                ledStat = TLEDStat.LED_FAIL;
            }
        }
        #endregion
    }
}
