/*
 * Reads the main and low pressure sensors on demand over a shared clsFTDI link, with no background
 * thread. Each read sends a command and retries a few times until the link reports no error. The
 * raw value is stored in the base class fields and returned through the base PSI properties. A
 * read that keeps failing closes the link, and the next read while disconnected makes a single
 * reconnect attempt. Once the low-pressure command fails, ReadLowPress uses the main reading from
 * then on.
 */
using ClassLib_Utilities;
using FTD2XX_NET;


namespace ClassLib_HW
{
    public class clsPressure_FTDI : clsPressureBase
    {
        private clsFTDI FTDXX_Usb;
        private bool ErrorReported;
        private bool skipLowPress;



        public string ReadPressureCmd { get { return cmdReadPres; } set{cmdReadPres = value; } }
        private string cmdReadPres = "GETPRESSURE";
        private string cmdReadLowPres = "GETLOWPRESSURE";

        public clsPressure_FTDI(clsFTDI usbCon)
        {
            this.FTDXX_Usb = usbCon;
            // Stops the simulator loop started by the base constructor.
            this.threadDone = true;
        }

        public override bool ReadPressure(out double pres)
        {
            // Read pressure.
            bool posted = false;
            int tryCount = 4;
            int tempPres;

            if (FTDXX_Usb.Connected)
            {
                this.usePress_Offset = this.pressure_Offset;

                // Allows up to four sends; the first one with no USB error ends the loop, and
                // if all four fail the error is logged and the link closed.
                while ((tryCount > 0) && (!posted))
                {
                    FTDXX_Usb.ClearErrors();
                    tempPres = (int)FTDXX_Usb.GetInt(cmdReadPres);
                    if (FTDXX_Usb.Error == UsbErrors.No_Error)
                    {
                        this.pressure_mPSI = tempPres;
                        posted = true;
                        ErrorReported = false;
                    }
                    tryCount--;
                }
                if (!posted)
                {
                    clsLog.ErrorLog("Hardware", "Pressure : " + FTDXX_Usb.ErrorMsg);
                    FTDXX_Usb.CloseConnection();
                }
            }
            else
            {
                // ErrorReported is cleared only by a good reading, so only the first
                // read after each drop tries to reconnect. In that case pres reflects the last stored
                // reading and false is returned.
                if (!ErrorReported)
                {
                    FTDXX_Usb.Reconnect();
                    ErrorReported = true;
                    clsLog.ErrorLog("Hardware", "Attempt to read pressure with no connection");
                    if (FTDXX_Usb.Connected)
                    {
                        // Only a device with this description is switched to 115200 baud.
                        if (FTDXX_Usb.MyDescription == "RALMENEX Pressure")
                        {
                            FTDXX_Usb.SetBaud(115200);
                        }
                    }
                }
            }

            pres = this.Pressure_PSI;

            return posted;
        }

        public override bool ReadLowPress(out double pres)
        {
            // Read pressure.
            bool posted = false;
            int tryCount = 3;
            int tempPres;

            // Once three low reads fail, skipLowPress is set, and nothing here clears it. From
            // then on the main reading is copied into presLow_mPSI, and pres is the main
            // Pressure_PSI with its own offset and multiplier.
            if(skipLowPress)
            {
                posted = this.ReadPressure(out pres);
                this.presLow_mPSI = this.pressure_mPSI;
            }
            else
            {
                if (FTDXX_Usb.Connected)
                {
                    this.usePress_Offset = this.lowPress_Offset;

                    while ((tryCount > 0) && (!posted))
                    {
                        FTDXX_Usb.ClearErrors();
                        tempPres = (int)FTDXX_Usb.GetInt(cmdReadLowPres);
                        if (FTDXX_Usb.Error == UsbErrors.No_Error)
                        {
                            this.presLow_mPSI = tempPres;
                            posted = true;
                            ErrorReported = false;
                        }
                        tryCount--;
                    }
                    if (!posted)
                    {
                        skipLowPress = true;
                        clsLog.ErrorLog("Hardware", "Low Pressure : " + FTDXX_Usb.ErrorMsg);
                        FTDXX_Usb.CloseConnection();
                    }
                }
                else
                {
                    if (!ErrorReported)
                    {
                        FTDXX_Usb.Reconnect();
                        ErrorReported = true;
                        clsLog.ErrorLog("Hardware", "Attempt to read low pressure with no USB connection");
                        if (FTDXX_Usb.Connected)
                        {
                            if (FTDXX_Usb.MyDescription == "RALMENEX Pressure")
                            {
                                FTDXX_Usb.SetBaud(115200);
                            }
                        }
                    }
                }

                pres = this.PresLow_PSI;

            }
            return posted;
        }

    }
}
