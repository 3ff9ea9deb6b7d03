/*
 * Tracks a motorised stage as an index into two index-aligned tables, one of display names and one
 * of command strings. Each move records the previous and new index and a status. SetPosition
 * starts a background thread running threadFunc, which in this class waits SimTime seconds,
 * checking every half second, and then marks the move Complete. SimDone ends the wait early by
 * setting status directly. The two Translate methods turn enum values into text from clsLanguage
 * and fall back to an empty string.
 */
using System;
using System.Linq;
using System.Threading;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    /// <summary>
    /// Base class for abstraction of motors and motorized stages.
    /// 
    /// <para>Keeps track of position and communication with the virtual instrument to determine
    /// success or failure of travel from one place to another.</para>
    /// </summary>
    public class clsMotorsBase
    {
        #region Class Variable Declarations
        /// <summary>
        /// The last known position of the stage.
        /// </summary>
        protected int lastPos;
        /// <summary>
        /// The previous position of the stage
        /// </summary>
        protected int prevPos;
        /// <summary>
        /// The last known status of the stage
        /// </summary>
        protected TStageStatus status;
        /// <summary>
        /// Thread that actively tracks the stage to determine if it has timed out
        /// </summary>
        protected Thread thrStatChk;
        /// <summary>
        /// Maximum time that can elapse before a move is considered failed.
        /// </summary>
        protected int timeoutSecs = 60;
        /// <summary>
        /// Guards the handover between one move's status thread and the next.
        /// </summary>
        private readonly object moveLock = new object();
        #endregion
        #region Class Variable Accessors
        /// <summary>
        /// The last known position of the stage.
        /// </summary>
        public int LastPos { get { return lastPos; } set { lastPos = value; } }
        /// <summary>
        /// The previous position of the stage
        /// </summary>
        public int PrevPos { get { return prevPos; } }
        /// <summary>
        /// Maximum time that can elapse before a move is considered failed.
        /// </summary>
        public int TimeoutSecs { get { return timeoutSecs; } set { timeoutSecs = value; } }

        /// <summary>
        /// Empty unless a derived class fills lastErrorMsg, because nothing in this class writes
        /// it.
        /// </summary>
        public string LastErrorMsg
        {
            get { return lastErrorMsg; }
        }
        /// <summary>
        /// The last known status of the stage
        /// </summary>
        public TStageStatus Status
        {
            get { return status; }
        }
        /// <summary>
        /// Human readable strings that represent the stage's known positions
        /// </summary>
        protected string[] posNames = new string[] 
        {
            "Home",
            "Buffer",
            "Waste",
            "Vial 1",
            "Vial 2",
            "Tray A",
            "Tray B",
            "Tray C",
            "Tray D",
            "Tray E",
            "Tray F",
            "Tray G",
            "Tray H",
            "Marker 1",
            "Marker 2",
            "Selected Row"
        };
        /// <summary>
        /// Command strings to set the stage to known locations
        /// </summary>
        protected string[] posCommands = new string[] 
        {
            "HOME", "BUFFERPOS", "WASTEPOS", "VIALPOS1", "VIALPOS2", "TRAYPOS1",
            "TRAYPOS2", "TRAYPOS3", "TRAYPOS4", "TRAYPOS5", "TRAYPOS6",
            "TRAYPOS7", "TRAYPOS8", "MARKERPOS1", "MARKERPOS2", ""
        };
        /// <summary>
        /// Holds the text for the last error encounted
        /// </summary>
        protected string lastErrorMsg = "";
        /// <summary>
        /// Simulated move time in seconds
        /// </summary>
        private int simTime = 40;  //Simulation of stage moves
        /// <summary>
        /// Read when a move thread starts, so a change affects only later moves.
        /// </summary>
        public int SimTime { get { return simTime; } set { simTime = value; } }
        /// <summary>
        /// Readdonly accessor to our list of the available stage positions.
        /// </summary>
        public string[] PosNames { get { return posNames; } }
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public clsMotorsBase()
        {
        }

        #endregion
        #region Class Methods
        /// <summary>
        /// Sets the position names and motor commands used by the classs
        /// to travel throughout the instrument.
        /// </summary>
        /// <param name="names">Array holding the position names.</param>
        /// <param name="cmds">Array holding the command strings.</param>
        public void SetupStageCommands(string[] names, string[] cmds)
        {
            // The arrays are copied, so later changes to the caller's arrays have no effect. A
            // null names throws before anything changes, while a null cmds throws after posNames
            // is already replaced. SetPosition bounds-checks only against the command table.
            posNames = new string[names.Length];
            posCommands = new string[cmds.Length];
            Array.Copy(names, posNames, names.Length);
            Array.Copy(cmds, posCommands, cmds.Length);
        }
        /// <summary>
        /// Records the move and starts a new status thread, but sends no command in this class.
        /// With the default 16 commands, SetPosition(2) from lastPos 1 gives prevPos 1, lastPos 2
        /// and Moving, while SetPosition(16) returns false and changes nothing.
        /// </summary>
        public virtual bool SetPosition(int PosIndex)
        {
            bool res = false;
            if (PosIndex < posCommands.Length)
            {
                prevPos = lastPos;
                lastPos = PosIndex;
                // Must be Moving before the thread starts, because threadFunc keeps looping only
                // while status is Moving.
                lock (moveLock)
                {
                    status = TStageStatus.Moving;
                    thrStatChk = new Thread(threadFunc);
                    thrStatChk.Start();
                }
                res = true;
            }
            return res;
        }
        /// <summary>
        /// Returns the last known tray the robot is holding
        /// </summary>
        /// <returns>Last known tray the robot is holding</returns>
        public virtual int GetHoldingTray() { return lastPos; }
        /// <summary>
        /// Sets the tray that the robot is holding
        /// </summary>
        public virtual int SetHoldingTray(int tray) { return tray; }

        /// <summary>
        /// Terminates the simulation thread and sets the status to complete
        /// </summary>
        public void SimDone()
        {
            // The waiting loop in threadFunc sees Complete on its next check, within about half a
            // second. lastPos is not changed.
            status = TStageStatus.Complete;
        }
        /// <summary>
        /// Translates from the class representation status to Language
        /// strings used to display the current stage status to the user
        /// </summary>
        /// <param name="Status">Status as an enumeration</param>
        /// <returns>Human readable string suitable for oaohon displays.</returns>
        public string TranslateTStagePositions(TStagePositions Status)
        {
            // Each case looks up one or two language keys. Numbered positions join the two texts
            // with no separator, and an empty lookup returns an empty string instead of partial
            // text.
            String res;
            String temp;
            switch (Status)
            {
                // Single-key cases return the looked-up text directly, or fall through to the
                // empty result.
                case TStagePositions.Buffer:
                    res = clsLanguage.GetText("Buffer");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        return res;
                    }
                    break;
                case TStagePositions.Home:
                    res = clsLanguage.GetText("Home");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        return res;
                    }
                    break;
                case TStagePositions.Waste:
                    res = clsLanguage.GetText("Waste");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        return res;
                    }
                    break;
                case TStagePositions.Vial1:
                    // Vial1 returns the text for "Vial" followed by the text for "1". If either
                    // lookup is empty, the break leads to the final empty return.
                    res = clsLanguage.GetText("Vial");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("1");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.Vial2:
                    res = clsLanguage.GetText("Vial");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("2");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.TrayPos1:
                    // The tray cases all use the "TrayPos" key plus the number key, so TrayPos3
                    // becomes the "TrayPos" text joined to the "3" text.
                    res = clsLanguage.GetText("TrayPos");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("1");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.TrayPos2:
                    res = clsLanguage.GetText("TrayPos");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("2");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.TrayPos3:
                    res = clsLanguage.GetText("TrayPos");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("3");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.TrayPos4:
                    res = clsLanguage.GetText("TrayPos");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("4");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.TrayPos5:
                    res = clsLanguage.GetText("TrayPos");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("5");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.TrayPos6:
                    res = clsLanguage.GetText("TrayPos");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("6");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.TrayPos7:
                    res = clsLanguage.GetText("TrayPos");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("7");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.TrayPos8:
                    res = clsLanguage.GetText("TrayPos");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("8");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.Marker1:
                    // The marker cases follow the same two-key pattern as the vials.
                    res = clsLanguage.GetText("Marker");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("1");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.Marker2:
                    res = clsLanguage.GetText("Marker");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        temp = clsLanguage.GetText("2");
                        if (String.Compare(temp, String.Empty) != 0)
                        {
                            return res + temp;
                        }
                    }
                    break;
                case TStagePositions.SelectedRow:
                    // The key contains a space and must match the language table exactly.
                    res = clsLanguage.GetText("Selected Row");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        return res;
                    }
                    break;
                case TStagePositions.Last:
                    res = clsLanguage.GetText("Last");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        return res;
                    }
                    break;
            }
            // Reached for enum values without a case and for any case whose lookup came back
            // empty.
            return String.Empty;
        }
        /// <summary>
        /// Translate from Status representation enumeration to a string
        /// 
        /// Used to display human readable strings on maintenance page
        /// </summary>
        /// <param name="Status">One of the enumerations representing the status of the
        /// connected motorized stage.</param>
        /// <returns>The status string as read from the language
        /// database</returns>
        public String TranslateTStageStatus(TStageStatus Status)
        {
            // Only Complete, Moving and Timeout have texts. Any other value, or an empty lookup,
            // yields an empty string.
            String res;
            switch (Status)
            {
                case TStageStatus.Complete:
                    res = clsLanguage.GetText("Complete");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        return res;
                    }
                    break;
                case TStageStatus.Moving:
                    res = clsLanguage.GetText("Moving");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        return res;
                    }
                    break;
                case TStageStatus.Timeout:
                    res = clsLanguage.GetText("Timeout");
                    if (String.Compare(res, String.Empty) != 0)
                    {
                        return res;
                    }
                    break;
            }
            return String.Empty;
        }
        /// <summary>
        /// Simulating delays in the instrument.  This is used to help simulate
        /// delays as the stage pretends to move from place to place.
        /// </summary>
        protected virtual void threadFunc()
        {
            // The deadline is fixed from simTime once, when the thread starts.
            DateTime endTime = DateTime.Now.AddSeconds(simTime);
            do
            {
                // If the deadline has passed, status is set to Complete, which ends the loop,
                // unless a newer move has started its own thread, in which case this one leaves.
                // Otherwise the thread sleeps 500 ms and checks again, so a Complete from SimDone
                // is noticed within that interval.
                if (thrStatChk != Thread.CurrentThread)
                {
                    break;
                }
                if (endTime < DateTime.Now)
                {
                    lock (moveLock)
                    {
                        if (thrStatChk == Thread.CurrentThread)
                        {
                            status = TStageStatus.Complete;
                        }
                    }
                }
                else
                { Thread.Sleep(500); }
            } while (TStageStatus.Moving == status);
        }
    }

    #endregion
}
