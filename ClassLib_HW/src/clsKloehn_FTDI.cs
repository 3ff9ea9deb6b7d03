/*
 * Drives the syringe pump and its selector valve by sending text commands over a shared clsFTDI
 * link and parsing the text replies. Command templates carry a '#' that is replaced just before
 * sending, by a 1-based valve number, a velocity in steps or a plunger step count. Replies are
 * read from the "/0" marker onward: the character two places after it packs an error code and a
 * ready bit, and the rest is a number. All methods share the consecErrors counter, which any
 * success clears; at MaxConsecErrors the link is closed, or reconnected and InitPump rerun, and
 * InitPump itself ends in CheckValveType. SetValvePos and SetSyringPos first wait in PumpReady,
 * which polls GetStatus, and the reads update the inherited valvePos, syringPos, status and error
 * fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    /// <summary>
    /// Hardware abstraction for the Kloehn syringe pump/valve controller
    /// </summary>
    public class clsKloehn_FTDI : clsKloehnBase
    {
        #region Defaults
        /// <summary>
        /// The default valve position to use
        /// </summary>
        private const int InitValveDefault = 0;
        #endregion
        #region Class Members
        /// <summary>
        /// USB interface for controlling devices present using the FTDI USB to serial converter chipset
        /// </summary>
        private clsFTDI FTDXX_Usb;
        /// <summary>
        /// Instrument software tracks number of consecutive errors to avoid spamming the error log and also
        /// know when to attempt rest connection with pump.
        /// </summary>
        private int consecErrors;
        /// <summary>
        /// Number of consecutive errors before connection with pump is re-established.
        /// </summary>
        private const int MaxConsecErrors = 2;

        #endregion
        #region Addressable motor commands

        #region Addressable command accessors

        /// <summary>
        /// Replacing a template that is used with Replace, such as CmdValvePos, CmdSetVelocity or
        /// CmdSetPlungerPos, needs a '#' in the new text, or the parameter is left out of what is
        /// sent.
        /// </summary>
        public string CmdValvePos
        {
            get { return cmdValvePos; }
            set { cmdValvePos = value; }
        }

        public string CmdGetValvePos
        {
            get { return cmdGetValvePos; }
            set { cmdGetValvePos = value; }
        }

        /// <summary>
        /// CheckValveType sends this template with "8" appended, so a replacement must still accept
        /// a trailing number; GetValveType sends it unchanged as a query.
        /// </summary>
        public string CmdGetValvesCount
        {
            get { return cmdGetValvesCount; }
            set { cmdGetValvesCount = value; }
        }

        public string CmdSetVelocity
        {
            get { return cmdSetVelocity; }
            set { cmdSetVelocity = value; }
        }
    
        public string CmdSetPlungerPos
        {
            get { return cmdSetPlungerPos; }
            set { cmdSetPlungerPos = value; }
        }

        public string CmdGetPlungerPos
        {
            get { return cmdGetPlungerPos; }
            set { cmdGetPlungerPos = value; }
        }

        public string CmdHalt
        {
            get { return cmdHalt; }
            set { cmdHalt = value; }
        }

        public string CmdStatus
        {
            get { return cmdStatus; }
            set { cmdStatus = value; }
        }
        #endregion

        /// <summary>
        /// Command to set the syringe pump position.
        /// </summary>
        /// <remarks>The symbol '#' in a text string, is an address for a variable parameter that 
        /// will be replaced by the actual parameter just prior to sending the message to the syringe pump.
        /// e.g. The position may be given by "A#R"  
        /// the '#' will be replaced by the position parameter.</remarks>
        private string cmdValvePos = "PUMP/1o#R";
        /// <summary>
        /// Query strings like this one are sent through GetString, and the reply is parsed from the
        /// "/0" marker onward instead of being checked by SendCommand.
        /// </summary>
        private string cmdGetValvePos = "PUMP/1?8";
        private string cmdGetValvesCount = "PUMP/1~V";
        /// <summary>
        /// '#' receives the step rate from SetFlowRate, already converted from the requested rate.
        /// </summary>
        private string cmdSetVelocity = "PUMP/1V#";
        /// <summary>
        /// '#' receives the plunger step count computed in SetSyringPos, not a volume.
        /// </summary>
        private string cmdSetPlungerPos = "PUMP/1A#R";
        private string cmdGetPlungerPos = "PUMP/1?";
        private string cmdHalt = "PUMP/1T";

        private string cmdStatus = "PUMP/1Q";
        /// <summary>
        /// Sent only from InitPump, after PumpConfig has succeeded and a 100 ms pause has passed.
        /// </summary>
        private string cmdInit = "PUMP/1Y4R";

        /// <summary>
        /// '#' receives posWaste + 1, so waste position 0 is sent as 1.
        /// </summary>
        private string cmdInitValvePos = "PUMP/1~Y#";
        /// <summary>
        /// Sent by PumpConfig before the valve command, and whether it succeeds is not checked.
        /// </summary>
        private string cmdValveHomeDisable = "PUMP/1~I1";
        #endregion
        #region Constructors 

        /// <summary>
        /// Constructor, uses the provided clsFTDI object for driving hardware
        /// </summary>
        /// <param name="usbCon">FTDI USB port driver object</param>
        public clsKloehn_FTDI(clsFTDI usbCon)
        {
            // usbCon may be null. Each public method then skips the hardware and returns success,
            // or in the read methods a cached or fixed value.
            FTDXX_Usb = usbCon;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Reports success only from the second command, the valve initialisation with the 1-based
        /// waste position. The homing setting sent before it is not checked.
        /// </summary>
        private bool PumpConfig(int posWaste)
        {
            bool res = false;
            string valveCmd = cmdInitValvePos.Replace("#", (posWaste + 1).ToString());
            FTDXX_Usb.SendCommand(cmdValveHomeDisable, "/0");
            if (FTDXX_Usb.SendCommand(valveCmd, "/0"))
            {
                res = true;
            }

            return res;
        }
        /// <summary>
        /// Initialize the pump
        /// </summary>
        /// <returns>True if successful</returns>
        public override bool InitPump(int posWaste)
        {
            bool res = false;
            // Without a connected link the method reports success at once, and it neither retries
            // nor checks the valve type.
            if (FTDXX_Usb != null && FTDXX_Usb.Connected)
            {
                // There are at most two passes, because attempts is decremented at the end of
                // every pass. A successful init sets it to 0 to stop early.
                int attempts = 2;
                do
                {
                    if (PumpConfig(posWaste))
                    {
                        //Allow configuration changes to take effect
                        Thread.Sleep(100);
                        if (FTDXX_Usb.SendCommand(cmdInit, "/0"))
                        {
                            res = true;
                            // Clearing consecErrors here gives the other methods their full error
                            // allowance again before they close or reconnect the link.
                            consecErrors = 0;
                            attempts = 0;
                        }
                        else if (attempts <= 1)
                        {
                            ++consecErrors;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                FTDXX_Usb.CloseConnection();
                                clsLog.ErrorLog("Pump Board", "Error initializing the pump.");
                                res = false;
                                attempts = 0;
                            }
                            else
                            {
                                // Reset the USB connection.
                                FTDXX_Usb.Reconnect();
                                clsLog.ErrorLog("Pump Board", "Error initializing, resetting the pump.");
                                if (FTDXX_Usb.Connected)
                                {
                                    if (InitPump(InitValveDefault))
                                    { attempts = 2; }
                                    else { attempts = 0; consecErrors = MaxConsecErrors; }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A failed configuration pass only counts the error. The loop tries again
                        // if a pass remains, without reconnecting.
                        ++consecErrors;
                    }
                    --attempts;
                } while (attempts > 0);
                // Runs after every loop outcome, including failure, so the valve type is checked
                // and may be rewritten even when init did not succeed.
                CheckValveType();
            }
            else
            {
                res = true;
            }

            return res;
        }
        /// <summary>
        /// Check the valve configuration
        /// Set to 7 port valve if 6 port valve is connected
        /// </summary>
        /// <returns>Success or failure</returns>
        private bool CheckValveType()
        {
            bool res = false;
            int attempts = 2;
            string valveCmd = cmdGetValvesCount + "8";

            do
            {
                // Any code other than 8 makes the method send cmdGetValvesCount with "8" appended
                // and set numValvePositions to 6. This includes the 0 returned when there is no
                // usable reply.
                int valSize = GetValveType();
                if (valSize != 8)
                {
                    if (FTDXX_Usb.SendCommand(valveCmd, "/0"))
                    {
                        res = true;
                        numValvePositions = 6;
                        attempts = 0;
                        consecErrors = 0;
                    }
                    else
                    {
                        // Each failed write costs one of two tries. Only after both fail is the
                        // error counted and the link closed or reset.
                        --attempts;
                        if (attempts <= 0)
                        {
                            ++consecErrors;
                            // If consecErrors was already 1, this second counted failure closes
                            // the link instead of reconnecting, and res stays false.
                            if (consecErrors >= MaxConsecErrors)
                            {
                                FTDXX_Usb.CloseConnection();
                                clsLog.ErrorLog("Pump Board", "Error setting valve configuration");
                                res = false;
                                attempts = 0;
                            }
                            else
                            {
                                //Reset the USB connection
                                FTDXX_Usb.Reconnect();
                                clsLog.ErrorLog("Pump Board", "Error setting valve configuration, resetting the pump.");
                                if (FTDXX_Usb.Connected)
                                {
                                    // InitPump ends by calling CheckValveType, so a successful
                                    // reinit repeats this check inside it before this loop retries
                                    // with two fresh tries. A failed reinit forces the counter to
                                    // the limit and ends the loop.
                                    if (InitPump(InitValveDefault)) { attempts = 2; }
                                    else { attempts = 0; consecErrors = MaxConsecErrors; }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Code 8 is already set, so nothing is written and the method succeeds.
                    res = true;
                    attempts = 0;
                    consecErrors = 0;
                }
            } while (attempts > 0);

            return res;
        }
        /// <summary>
        /// Check if the pump is ready
        /// </summary>
        /// <returns>True if ready.</returns>
        private bool PumpReady()
        {
            bool res = false;
            // Polls up to ten times, 100 ms apart, so a pump that never reports Ready holds the
            // caller for about one second.
            int delay = 10;

            if (FTDXX_Usb.Connected)
            {
                while (delay-- > 0)
                {
                    status = GetStatus();
                    if (status == KloehnStatus.Ready)
                    {
                        res = true;
                        // Setting delay to 0 ends the loop, but the Sleep below still runs once
                        // after Ready is seen.
                        delay = 0;
                        consecErrors = 0;
                    }
                    Thread.Sleep(100);
                }
            }
            else
            {
                // Raising the counter to the limit logs this connection error only once, until
                // some successful call clears consecErrors.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("Pump Board", "Connection Error, [PumpReady]");
                }
            }
            return res;
        }
        /// <summary>
        /// Set the valve to a new position 
        /// </summary>
        /// <param name="vPos">New valve position</param>
        /// <returns>True if successful</returns>
        public override bool SetValvePos(int vPos)
        {
            bool res = false;

            if (FTDXX_Usb != null)
            {

                // Only attempt communication if the USB device is connected
                if (FTDXX_Usb.Connected)
                {
                    // If the pump does not report Ready in time, the method returns false without
                    // logging or sending anything.
                    if (PumpReady())
                    {
                        // vPos is zero-based. With numValvePositions 6, values up to 5 are sent,
                        // and vPos 2 goes out with 3 in place of '#'.
                        if (vPos < numValvePositions)
                        {
                            string cmd = cmdValvePos.Replace("#", (vPos + 1).ToString());
                            int attempts = 2;

                            do
                            {
                                if (FTDXX_Usb.SendCommand(cmd, "/0"))
                                {
                                    res = true;
                                    // valvePos changes only after the command is accepted, so a
                                    // failed move leaves the cached position as it was.
                                    valvePos = vPos;
                                    consecErrors = 0;
                                    attempts = 0;
                                }
                                else
                                {
                                    attempts--;
                                    // An error text from the link that contains "FT_" gives up
                                    // without using the second try.
                                    if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                                    {
                                        attempts = 0;
                                    }
                                    if (attempts <= 0)
                                    {
                                        // After the last try fails the link is closed, so later
                                        // calls take the not-connected branch below.
                                        FTDXX_Usb.CloseConnection();
                                        clsLog.ErrorLog("Pump Board", "Error setting valve position, " + vPos.ToString());
                                    }
                                }
                            } while (attempts > 0);
                        }
                        else
                        {
                            clsLog.ErrorLog("Pump Board", "Invalid valve position request, " + vPos.ToString());
                        }
                    }
                }
                else
                {
                    // The increment happens after the comparison, so a reconnect and InitPump run
                    // only on calls that find consecErrors at 0 or 1. This call returns false even
                    // if the reconnect works.
                    if (consecErrors++ < MaxConsecErrors)
                    {
                        clsLog.ErrorLog("Pump Board", "Reinitializing the pump. [SetValvePos]");
                        FTDXX_Usb.Reconnect();
                        if (FTDXX_Usb.Connected)
                        {
                            InitPump(InitValveDefault);
                        }
                    }
                }
            }
            else
            {
                res = true;
            }

            return res;
        }
        /// <summary>
        /// Read the position of the currently active inlet from the pump.
        /// </summary>
        /// <returns>Actual inlet value.</returns>
        public override int GetValvePos()
        {
            // Without a link, the last position set by SetValvePos or read here is returned.
            if (FTDXX_Usb == null)
            {
                return valvePos;
            }
            int res = valvePos;
            // Only attempt communication if the USB device is connected
            if (FTDXX_Usb.Connected)
            {
                string str = FTDXX_Usb.GetString(cmdGetValvePos);
                int indx = str.IndexOf("/0");
                if (indx >= 0)
                {
                    // Requires at least the status character two places after "/0" before indexing
                    // it.
                    if (str.Length >= indx + 3)
                    {
                        Byte b = (Byte)str[indx + 2];

                        consecErrors = 0;
                        // A status character above 64 is split into two parts. The low five bits
                        // go to error and bit 0x20 selects Ready, so 0x62 gives error 2 and Ready,
                        // and 0x42 gives error 2 and Busy.
                        if (b > 64)
                        {
                            error = (short)(b & 0x1F);
                            if ((b & 0x20) > 0)
                            {
                                status = KloehnStatus.Ready;
                            }
                            else
                            {
                                status = KloehnStatus.Busy;
                            }
                            consecErrors = 0;
                        }
                        // Everything after the status character, trimmed, is the reported valve
                        // number.
                        String valveStr = str.Substring(indx + 3).Trim();
                        if (valveStr.Length > 0)
                        {
                            try
                            {
                                res = int.Parse(valveStr);
                                // The reply is 1-based and is converted to the zero-based index,
                                // so a reply of 3 caches 2, while 0 stays 0.
                                if (res > 0) { --res; }
                                valvePos = res;
                                consecErrors = 0;
                            }
                            catch (Exception ex)
                            {
                                // On a parse failure res keeps the cached valvePos, so the caller
                                // still gets a value.
                                clsLog.ErrorLog("Pump Board", "Error fetching valve position '" + valveStr + "' " + ex.Message);
                            }
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Returns the type of valve connected
        /// </summary>
        /// <returns>Value corresponding to the valve being set</returns>
        public override int GetValveType()
        {
            int res = 0;
            if (FTDXX_Usb == null)
            {
                // Without a link, the valve is treated as type 7 with six positions.
                numValvePositions = 6;
                return 7;
            }
            // Only attempt communication if the USB device is connected
            if (FTDXX_Usb.Connected)
            {
                string str = FTDXX_Usb.GetString(cmdGetValvesCount);
                int i = str.IndexOf("/0");
                if (i >= 0)
                {
                    if (str.Length >= i + 3)
                    {
                        Byte b = (Byte)str[i + 2];
                        if (b > 64)
                        {
                            error = (short)(b & 0x1F);
                            if ((b & 0x20) > 0)
                            {
                                status = KloehnStatus.Ready;
                            }
                            else
                            {
                                status = KloehnStatus.Busy;
                            }
                            consecErrors = 0;
                        }
                        String valveStr = str.Substring(i + 3).Trim();
                        if (valveStr.Length > 0)
                        {

                            int j = 0;
                            bool numDigits = false;
                            // Only the leading digits are kept. With the text "8abc", j ends at 1
                            // and "8" is parsed.
                            for (int indx = 0; indx < valveStr.Length && !numDigits; indx++)
                            {
                                if (valveStr[indx] >= '0' && valveStr[indx] <= '9')
                                {
                                    ++j;
                                }
                                else
                                {
                                    numDigits = true;
                                }
                            }
                            // If the text starts with a non-digit, j stays 0, nothing is parsed
                            // and 0 is returned, which CheckValveType treats as a type other than
                            // 8.
                            if (j > 0)
                            {
                                valveStr = valveStr.Substring(0, j);

                                try
                                {
                                    // Codes without a case below, such as 5 or anything above 11,
                                    // parse without error but leave numValvePositions unchanged.
                                    // The raw code is returned in every case.
                                    res = int.Parse(valveStr);
                                    // Set the number of valve positions depending on the valve type.

                                    // No valve - we are probably a syringe pump.
                                    if (res == 0) { numValvePositions = 0; }
                                    // 3 position valve
                                    if (res == 1 || res == 2) { numValvePositions = 3; }
                                    // 4 position valve
                                    if (res == 3 || res == 4) { numValvePositions = 4; }
                                    // 5 position valve
                                    if (res == 6) { numValvePositions = 5; }
                                    // 6 position.
                                    if (res == 7 || res == 8) { numValvePositions = 6; }
                                    // 8 position.
                                    if (res == 9 || res == 10) { numValvePositions = 8; }
                                    // 12 position.
                                    if (res == 11) { numValvePositions = 12; }

                                    consecErrors = 0;
                                }
                                catch (Exception ex)
                                {
                                    clsLog.ErrorLog("Pump Board", "Error fetching valve count '" + valveStr + "' " + ex.Message);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Forcing the counter to the limit logs this error once, until a success clears
                // consecErrors.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("Pump Board", "Connection Error, [GetValveType]");
                }
            }
            return res;
        }

        /// <summary>
        /// Sets the speed of the syringe pump.
        /// </summary>
        /// <param name="rate">Speed to rate</param>
        /// <returns>True if successful</returns>
        public override bool SetFlowRate(int rate)
        {
            if (FTDXX_Usb == null)
            {
                return true;
            }
            bool res = false;
            // The integer multiplication happens first. With maxSteps 3000 and syringeVol 250, a
            // rate of 10 gives 30000 / 250 = 120 steps, and any remainder is dropped.
            int flowSteps = rate * maxSteps / syringeVol;
            // Only attempt communication if the USB device is connected
            if (FTDXX_Usb.Connected)
            {
                string cmd = cmdSetVelocity.Replace("#", flowSteps.ToString());
                int attempts = 2;

                do
                {
                    if (FTDXX_Usb.SendCommand(cmd, "/0"))
                    {
                        res = true;
                        flowRate = rate;
                        // The accepted rate is stored locally and also copied to
                        // clsSimData.SetFlRate.
                        clsSimData.SetFlRate = rate;
                        consecErrors = 0;
                        attempts = 0;
                    }
                    else
                    {
                        // An "FT_" error stops further tries, but the error is still counted and
                        // may trigger the reconnect below.
                        if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                        {
                            attempts = 0;
                        }

                        ++consecErrors;
                        // attempts is decremented only on this reconnect path, and InitPump clears
                        // consecErrors when it succeeds. The number of resends therefore depends
                        // on the counter as well as on attempts.
                        if (consecErrors >= MaxConsecErrors)
                        {
                            FTDXX_Usb.Reconnect();
                            clsLog.ErrorLog("Pump Board", "Error setting flow rate, " + rate.ToString() + "uL/Sec");
                            --attempts;
                            if (FTDXX_Usb.Connected)
                            {
                                InitPump(InitValveDefault);
                            }
                            else
                            {
                                // If the reconnect leaves the link down, the loop ends and the
                                // method returns false.
                                attempts = 0;
                            }
                        }
                    }
                } while (attempts > 0);
            }
            else
            {
                // Reconnects and reinitialises once per streak of errors. This call still returns
                // false.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    FTDXX_Usb.Reconnect();
                    clsLog.ErrorLog("Pump Board", "Connection Error");
                    if (FTDXX_Usb.Connected)
                    {
                        InitPump(InitValveDefault);
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Sets the position of the syringe pump syringe.
        /// </summary>
        /// <param name="vPos">Syringe volume in uL.</param>
        /// <returns>True if the position was set sucessfully.</returns>
        public override bool SetSyringPos(double vPos)
        {
            if (FTDXX_Usb == null) { return true; }
            bool res = false;
            // Only attempt communication if the USB device is connected
            if (FTDXX_Usb.Connected)
            {
                // Moves only once the pump reports Ready. Otherwise it returns false and leaves
                // targetPos unchanged.
                if (PumpReady())
                {
                    // The cast applies after the scaling, so only a fraction of a step is
                    // dropped. 12.7 uL with maxSteps 3000 and syringeVol 250 gives
                    // 12.7 * 3000 / 250 = 152 steps.
                    int pos = (int)(vPos * maxSteps / syringeVol);
                    string cmd = cmdSetPlungerPos.Replace("#", pos.ToString());
                    int attempts = 2;
                    do
                    {
                        // This local string hides the inherited status field, so the assignment
                        // below does not touch the pump status.
                        string status = "";
                        // The reply is read with GetString so that its status character after "/0"
                        // can be examined.
                        string str = FTDXX_Usb.GetString(cmd);
                        int indx = str.IndexOf("/0");
                        if (indx >= 0 && str.Length > indx + 2)
                        {
                            status = str.Substring(indx + 2, 1);
                            // A status of "'" or "@" counts as accepted. "A" or "a" reinitialises
                            // the pump with InitPump(0) and uses up one try. Any other code uses up one try.
                            if (status == "'" || status == "@")
                            {
                                res = true;
                                attempts = 0;
                            }
                            else if (status == "A" || status == "a")
                            {
                                --attempts;
                                InitPump(InitValveDefault);
                            }
                            else
                            {
                                --attempts;
                            }
                        }
                        else
                        {

                            // With no "/0" in the reply the error is counted. Once consecErrors
                            // reaches the limit, the link is reconnected and reinitialised, which
                            // uses up one try.
                            ++consecErrors;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                FTDXX_Usb.Reconnect();
                                clsLog.ErrorLog("Pump Board", "Error setting syring position, " + vPos.ToString() + "uL");
                                --attempts;
                                if (FTDXX_Usb.Connected)
                                {
                                    InitPump(InitValveDefault);
                                }
                                else
                                {
                                    attempts = 0;
                                }
                            }
                        }
                    } while (attempts > 0);
                    // targetPos is recorded whenever the pump was ready, even if the move was not
                    // accepted, and GetStatus compares against it.
                    targetPos = vPos;
                }
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("Pump Board", "Connection Error, [SetSyringPos]");
                }
            }
            return res;
        }

        /// <summary>
        /// Get the current status of the pump.
        /// Also sets the current syringe position.
        /// </summary>
        /// <returns>The pump status</returns>
        public override KloehnStatus GetStatus()
        {
            // With no link, or the link down, the method reports Ready without querying and leaves
            // the clsSimData flags untouched.
            if (FTDXX_Usb == null || !FTDXX_Usb.Connected)
            {
                return KloehnStatus.Ready;
            }
            int pos = 0;
            // Only attempt communication if the USB device is connected
            string str = FTDXX_Usb.GetString(cmdGetPlungerPos);
            int indx = str.IndexOf("/0");
            if (indx >= 0)
            {
                if (str.Length >= indx + 3)
                {
                    Byte b = (Byte)str[indx + 2];
                    // The test is >= 64 here, so a status character of exactly 64 is also split,
                    // giving error 0 and Busy.
                    if (b >= 64)
                    {
                        error = (short)(b & 0x1F);
                        if ((b & 0x20) > 0)
                        {
                            status = KloehnStatus.Ready;
                        }
                        else
                        {
                            status = KloehnStatus.Busy;
                        }
                        consecErrors = 0;
                    }

                    String posStr = str.Substring(indx + 3).Trim();
                    if (posStr.Length > 0)
                    {
                        try
                        {
                            pos = int.Parse(posStr);
                            // Converts steps back to microlitres in floating point. 144 steps with
                            // syringeVol 250 and maxSteps 3000 give 12.0.
                            syringPos = (double)syringeVol * pos / maxSteps;
                        }
                        catch (Exception ex)
                        {
                            clsLog.ErrorLog("Pump Board", "Error fetching syringe position '" + posStr + "' " + ex.Message);
                        }
                    }
                }
            }
            // Both flags are written on every call, so they are false unless the pump is Busy,
            // away from targetPos and with the valve at reservoirPos.
            bool PumpOn = false;
            bool VacOn = false;
            if (status == KloehnStatus.Busy && syringPos != targetPos && valvePos == reservoirPos)
            {
                // A target above the current volume sets VacOn, and a lower target sets PumpOn.
                if (targetPos > syringPos)
                {
                    VacOn = true;
                    PumpOn = false;
                }
                else
                {
                    VacOn = false;
                    PumpOn = true;
                }
            }
            clsSimData.VacOn = VacOn;
            clsSimData.PumpOn = PumpOn;

            return status;
        }

        /// <summary>
        /// Sends a command to stop the syringe pump
        /// </summary>
        public override void Stop()
        {
            if (FTDXX_Usb != null && FTDXX_Usb.Connected)
            {
                // The send result is ignored and no state changes here.
                FTDXX_Usb.SendCommand(cmdHalt, "/0");
            }
        }
        #endregion
    }
}
