/*
 * Drives the tray stage over a shared clsFTDI USB link. SetPosition sends one of the base class's
 * position commands, then starts a background thread that polls replies until the move completes,
 * fails or times out. That thread leaves the result in status and lastErrorMsg. GetHoldingTray
 * asks the board for its settings text and parses the tray number out of it, and SetHoldingTray
 * sends the tray-select command. With no link object every method returns as if it succeeded, so
 * the class also runs without hardware. consecErrors carries over between calls, so a reconnect
 * and error log happen only after repeated failures.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsMotor_FTDI : clsMotorsBase
    {
        /// <summary>
        /// A reply that contains this text after upper-casing marks the move as finished; a reply
        /// that contains cmdFailed marks it as failed.
        /// </summary>
        private const string cmdComplete = "*C";
        private const string cmdFailed = "!" ;

        private const string cmdSettings = "ReadSettings";

        /// <summary>
        /// The # is replaced by the tray number, so tray 2 gives "SetLiftTray2".
        /// </summary>
        private const string cmdSetHolding = "SetLiftTray#";

        private clsFTDI FTDXX_Usb;

        /// <summary>
        /// Counts SetPosition calls whose three send attempts all failed; any successful send
        /// resets it to zero.
        /// </summary>
        private int consecErrors = 0;
        private const int MaxConsecErrors = 4;
        

        public clsMotor_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
            // Starts as Complete, since no move is in progress until SetPosition succeeds.
            this.status = TStageStatus.Complete;
        }

        public override bool SetPosition(int PosIndex)
        {
            // Without a link object the call reports success, although nothing moves and no status
            // thread starts.
            if (this.FTDXX_Usb == null)
            {
                return true;
            }

            bool sent = false;
            bool done = false;

            // Allows up to three send attempts per call; the loop ends on the first success or
            // when tries reaches zero.
            int tries = 3;

            if (FTDXX_Usb.Connected)
            {
                // An index past the end of posCommands sends nothing and returns false.
                if (PosIndex < this.posCommands.Length)
                {
                    do
                    {
                        // Try to send command.
                        if (FTDXX_Usb.SendCommand(this.posCommands[PosIndex], this.posCommands[PosIndex]))
                        {
                            lastErrorMsg = "";
                            lastPos = PosIndex;
                            this.status = TStageStatus.Moving;
                            // status must be Moving before the thread starts, because threadFunc
                            // loops only while it stays Moving.
                            this.thrStatChk = new Thread(new ThreadStart(this.threadFunc));
                            this.thrStatChk.Start();
                            consecErrors = 0;
                            sent = true;
                            done = true;
                        }
                        else
                        {
                            // Only the last failed attempt counts toward consecErrors. With
                            // MaxConsecErrors of 4, the reconnect and log happen on the fourth
                            // call in a row that fails all three tries, and again on every failing
                            // call after that until a send succeeds.
                            if (tries <= 1)
                            {
                                consecErrors++;

                                if (consecErrors >= MaxConsecErrors)
                                {
                                    FTDXX_Usb.Reconnect();
                                    this.lastErrorMsg = "Error setting position, " + this.posCommands[PosIndex];
                                    clsLog.ErrorLog("Stage Board", "Error setting position, " + this.posCommands[PosIndex]);
                                }
                            }
                        }
                        tries--;
                        if (tries < 1)
                        {
                            done = true;
                        }
                    } while (!done);
                }
            }
            else
            {
                // Raising consecErrors straight to the limit logs the connection error only once.
                // Later calls made while disconnected skip the log until a successful send resets
                // the count.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    this.lastErrorMsg = "Connection Error";
                    clsLog.ErrorLog("Stage Board", "Connection Error");
                }
            }

            return sent;
        }

        /// <summary>
        /// Attempt to determine what the last tray selected was.
        /// </summary>
        /// <returns>Last value determined, -1 if unable to determine.</returns>
        public override int GetHoldingTray()
        {
            int retValue = -1, foundPos = -1;
            if (this.FTDXX_Usb == null)
            {
                // Without a link object the last position index is returned instead of a tray read
                // from the board.
                return this.LastPos;
            }

            if (FTDXX_Usb.Connected)
            {
                int trayHold;
                bool done = false;
                // For a reply such as "Holding tray =0: 2\r\n", the two characters after the
                // marker are " 2", which trim and parse to 2; if only one character follows the
                // marker, it is used alone.
                const string holdStrStart = "Holding tray =0:";
                int loopRetry = 3;

                String response = FTDXX_Usb.GetString(cmdSettings);

                do
                {
                    // IndexOf on a null response throws, which is treated the same as the marker
                    // not being found.
                    try
                    {
                        foundPos = response.IndexOf(holdStrStart);
                    }
                    catch
                    {
                        foundPos = -1;
                    }

                    if (foundPos >= 0)
                    {
                        int trayLength = response.Length - (foundPos + holdStrStart.Length);
                        if (trayLength > 2)
                        {
                            trayLength = 2;
                        }

                        String trayStr = "-1"; 

                        if( trayLength > 0)
                        {
                            trayStr = response.Substring(foundPos + holdStrStart.Length, trayLength).Trim() ;
                        }

                        // A tray string that does not parse leaves the result at -1, but the loop
                        // still ends because the marker was found.
                        if (int.TryParse(trayStr, out trayHold))
                        {
                            retValue = trayHold;
                        }
                        done = true;
                    }
                    else if (loopRetry-- < 1)
                    {
                        done = true;
                    }
                    else
                    {
                        // While the marker is missing, up to three further replies are read with
                        // CheckAck before giving up with -1.
                        response = FTDXX_Usb.CheckAck();
                    }
                } while (!done);

                // The pause gives the rest of the settings text time to arrive before ClearBuf
                // empties the buffer.
                System.Threading.Thread.Sleep(150);
                FTDXX_Usb.ClearBuf();

            }
            return retValue;
        }

        /// <summary>
        /// Attempt to set the tray to the requeseted tray.
        /// </summary>
        /// <param name="tray">Tray location 0,1,2,...</param>
        /// <returns>If succesfully sent, return tray, else -1 </returns>
        public override int SetHoldingTray(int tray)
        {
            if (this.FTDXX_Usb == null)
            {
                return tray;
            }

            int rValue = -1;
            string cmdStr = cmdSetHolding.Replace("#", tray.ToString());
            if (FTDXX_Usb.Connected)
            {
                // Returns -1 when disconnected or when SendCommand reports failure; nothing is
                // retried here.
                if (FTDXX_Usb.SendCommand(cmdStr, "*"))
                {
                    rValue = tray;
                }
            }

            return rValue;
        }


        protected override void threadFunc()
        {
            if (FTDXX_Usb == null)
            {
                return;
            } 
                
            if(!FTDXX_Usb.Connected)
            {
                return;
            }

            string response;

            // The deadline is fixed once, when polling starts, from the base class's timeoutSecs.
            DateTime timeoutTime = DateTime.Now.AddSeconds(this.timeoutSecs);

            while (status == TStageStatus.Moving && thrStatChk == Thread.CurrentThread)
            {
                // Check response.
                if (FTDXX_Usb.Connected)
                {
                    response = FTDXX_Usb.CheckAck();

                    // Completion is tested before failure, so a reply containing both markers
                    // counts as complete. A failure reply is stored whole in lastErrorMsg and
                    // reported as Timeout status, the same as an expired deadline.
                    if (response.ToUpper().Contains(cmdComplete))
                    {
                        status = TStageStatus.Complete;
                    }
                    else if (response.Contains(cmdFailed))
                    {
                        lastErrorMsg = response;
                        status = TStageStatus.Timeout;
                    }
                    else if (DateTime.Now > timeoutTime)
                    {
                        lastErrorMsg = "Timeout";
                        status = TStageStatus.Timeout;
                    }
                    else
                    {
                        Thread.Sleep(250);
                    }
                }
                else
                {
                    // A dropped link also ends the loop with Timeout status.
                    lastErrorMsg = "Stage Connection Error";
                    status = TStageStatus.Timeout;
                }

            }
        }
    }
}
