/*
 * Controls a laser head through native CohrHOPS.dll calls. The constructor sets the default
 * command strings and runs Initialize. Initialize checks the library, lists the connected heads,
 * takes the first as the handle, initialises it, sends a mode command and switches the laser off.
 * After that, switching on or off and setting or reading power each send a text command on the
 * stored handle and check the integer status. getCohrLaserErrorDescription turns a failing status
 * into text. Power is passed to callers as a percentage of MAX_POWER. Failures are logged and
 * reflected in LaserStatus or return values; the methods do not rethrow them.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsLaser_Coherent : clsLaserBase
    {
        //Handle of the laser head used for all commands
        private int laserHandle;

        /// <summary>
        /// From COHR Simple_API_Software_Manual_FTCI2C.pdf:
        /// The Device Manager retrieves the following information from the firmware version:
        ///    the version of the firmware for the product
        ///    the serial number of the product
        ///    the part number for the product (appears as a suffix to the 8-digit part number)
        ///    the ID tag information for the optics (appears as a suffix to the 8-digit part number)
        ///    a unique ID number that identifies the head in cases when the same part number
        /// appears more than once in the system or to identify different heads in
        /// multiheaded lasers
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        [DllImport("CohrHOPS.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_GetDLLVersion(StringBuilder version);

        /// <summary>
        /// This program scans the USB ports for all their FTDI devices.  [FTDI USB interface board]
        /// Devices connected to the USB ports must be the only FTDI devices connected.
        /// </summary>
        /// <param name="devicesConnected">Array of size MAX_NO_OF_DEVICES - also, the result of calling the method: connected devices</param>
        /// <param name="numOfDevicesConnected">Returns the number of devices connected to the applications PC</param>
        /// <param name="devicesAdded">Array of size MAX_NO_OF_DEVICES - new devices</param>
        /// <param name="numOfDevicesAdded">Returns the number of devices addedd since last initiation</param>
        /// <param name="devicesRemoved">Array of size MAX_NO_OF_DEVICES - recently removed devices</param>
        /// <param name="numOfDevicesRemoves">Returns the number of devices removed since last initiation</param>
        /// <returns>0 on success and a device control handle for later communication
        /// Non-zero - the communication or internal error has occurred. If there is another Handle, the firmware is locked by the firmware monitoring task. </returns>
        [DllImport("CohrHOPS.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_CheckForDevices(int[] devicesConnected, ref int numOfDevicesConnected, int[] devicesAdded, ref int numOfDevicesAdded, int[] devicesRemoved, ref int numOfDevicesRemoves);

        [DllImport("CohrHOPS.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_OpenSerialPort(StringBuilder port, ref IntPtr handle);

        /// <summary>
        /// Prepares the given device handle for commands; the StringBuilder is passed to the
        /// library along with it. As with every import here, a zero return is treated as success.
        /// </summary>
        [DllImport("CohrHOPS.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_InitializeHandle(Int32 handle, StringBuilder headType);

        /// <summary>
        /// Sends one text command on a handle; the library writes any reply into the response
        /// StringBuilder, which ReadPower parses.
        /// </summary>
        [DllImport("CohrHOPS.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_SendCommand(Int32 handle, StringBuilder command, StringBuilder response);

        [DllImport("CohrHOPS.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_Close(Int32 handle);

        /// <summary>
        /// Building the object talks to the hardware at once, because Initialize runs at the end of
        /// the constructor.
        /// </summary>
        public clsLaser_Coherent()
        {
            LaserOnCmd = "KSWCMD=1";    //CmdPowSelect COHR965 v7 COHR 902
            LaserOffCmd = "KSWCMD=0";   //CmdTo965Off COHR965 v7 COHR 902
            ReadPwrCmd = "?P";          //To90524mA COHR965 v7 COHR 902

            // Initialize catches its own InvalidOperationExceptions, so a failed setup still
            // returns a constructed object, with LaserStatus set to LASER_FAIL.
            Initialize();
        }

        /// <summary>
        /// Holds the percentage from the last successful ReadPower; a failed read leaves it
        /// unchanged.
        /// </summary>
        public override int LastReadPower { get; protected set; }

        /// <summary>
        /// The command strings are public and settable, so a caller can change them between
        /// construction and TurnOn, TurnOff or ReadPower.
        /// </summary>
        public string LaserOnCmd { get; set; }
        public string LaserOffCmd { get; set; }
        public string ReadPwrCmd { get; set; }

        public void Initialize()
        {
            // Only InvalidOperationException is caught. Exceptions of other types, such as a
            // DllNotFoundException from the first P/Invoke call, propagate out of the constructor.
            try
            {
                //Variables needed by calls to Cohr laser DLL
                StringBuilder version = new StringBuilder();
                // The version builder is reused below as the response buffer for the mode command.
                int DLLstatus = CohrHOPS_GetDLLVersion(version);
                // LaserStatus is set before each throw, so the failure state survives the catch,
                // which only logs and shows the message.
                if (DLLstatus != 0)
                {
                    LaserStatus = TLaserStat.LASER_FAIL;
                    throw new InvalidOperationException("Checking the Coherent laser DLL failed: " + getCohrLaserErrorDescription(DLLstatus));
                }

                //Local variables needed by the next calls to Cohr laser DLL
                int numOfDevicesConnected = 0;
                int numOfDevicesAdded = 0;
                int numOfDevicesRemoved = 0;
                // Each array has 20 slots for the library to fill with device entries; the ref
                // counters receive how many entries it wrote.
                int[] devicesConnected = new int[20];
                int[] devicesAdded = new int[20];
                int[] devicesRemoved = new int[20];
                DLLstatus = CohrHOPS_CheckForDevices(devicesConnected, ref numOfDevicesConnected, devicesAdded, ref numOfDevicesAdded, devicesRemoved, ref numOfDevicesRemoved);
                if (DLLstatus != 0)
                {
                    LaserStatus = TLaserStat.LASER_FAIL;
                    throw new InvalidOperationException("Coherent laser: locating hardware failed: " + getCohrLaserErrorDescription(DLLstatus));
                }

                //Coherent laser head seems to be set to handle #[0] (the first element of the devicesConnected array)
                laserHandle = devicesConnected[0];
                
                // The first entry of devicesConnected becomes laserHandle, which every later
                // command uses.
                DLLstatus = CohrHOPS_InitializeHandle(devicesConnected[0], version);
                if (DLLstatus != 0)
                {
                    LaserStatus = TLaserStat.LASER_FAIL;
                    throw new InvalidOperationException("Coherent laser: initializing hardware handle failed: " + getCohrLaserErrorDescription(DLLstatus));
                }

                StringBuilder command = new StringBuilder("PCMD=0");
                DLLstatus = CohrHOPS_SendCommand(laserHandle, command, new StringBuilder());
                if (DLLstatus != 0)
                {
                    LaserStatus = TLaserStat.LASER_FAIL;
                    throw new InvalidOperationException("Coherent laser: setting output pover to 0 mW failed: " + getCohrLaserErrorDescription(DLLstatus));
                }

                // The reply to this mode command goes into the version builder.
                command = new StringBuilder("CMODECMD=0");
                DLLstatus = CohrHOPS_SendCommand(laserHandle, command, version);
                // A status of -4 ("Invalid data" in getCohrLaserErrorDescription) is accepted
                // along with 0; any other code aborts setup.
                if (DLLstatus != 0 && -4 != DLLstatus)
                {
                    LaserStatus = TLaserStat.LASER_FAIL;
                    throw new InvalidOperationException("Coherent laser: switching to photo mode failed: " + getCohrLaserErrorDescription(DLLstatus));
                }

                // Runs only when every step before it succeeded, leaving the laser off and
                // LaserStatus OFF.
                LaserStatus = TLaserStat.LASER_FAIL;
                TurnOff();  //It's always good to leave devices in a safe state after using them
            }
            catch (InvalidOperationException ex)
            {
                // Besides logging with a timestamp, the message is shown in a dialog, which blocks
                // until the user dismisses it.
                clsLog.ErrorLog("Hardware", ex.Message + " at " + DateTime.Now.ToString());
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// LaserStatus becomes OFF only when the library reports success; on failure the error is
        /// logged and the status keeps its previous value.
        /// </summary>
        public override void TurnOff()
        {
            try
            {
                StringBuilder command = new StringBuilder(LaserOffCmd);
                StringBuilder pcmdResponse = new StringBuilder();
                // The reply text is not used; only the status code decides success.
                int DLLstatus = CohrHOPS_SendCommand(laserHandle, command, pcmdResponse);

                if (DLLstatus != 0)
                {
                    throw new InvalidOperationException("Swiching off Cohr laser failed: " + getCohrLaserErrorDescription(DLLstatus));
                }

                //Set status
                LaserStatus = TLaserStat.OFF;
            }
            catch (InvalidOperationException ex)
            {
                clsLog.ErrorLog("Hardware", ex.Message + " at " + DateTime.Now.ToString());
            }
        }

        /// <summary>
        /// Mirrors TurnOff: LaserStatus becomes ON only when the send succeeds, and a failure is
        /// only logged.
        /// </summary>
        public override void TurnOn()
        {
            try
            {
                StringBuilder command = new StringBuilder(LaserOnCmd);
                StringBuilder pcmdResponse = new StringBuilder();
                int DLLstatus = CohrHOPS_SendCommand(laserHandle, command, pcmdResponse);

                if (DLLstatus != 0)
                {
                    throw new InvalidOperationException("Swiching on Coherent laser failed: " + getCohrLaserErrorDescription(DLLstatus));
                }

                //Set status
                LaserStatus = TLaserStat.ON;
            }
            catch (InvalidOperationException ex)
            {
                clsLog.ErrorLog("Hardware", ex.Message + " at " + DateTime.Now.ToString());
            }
        }

        public override bool SetPower(int percent)
        {
            bool success = false;
            try
            {
                // Both ends are inclusive; anything outside 0 to 100 raises ArgumentException,
                // which the catch below turns into a false return.
                if (0 <= percent && 100 >= percent)
                {
                    // Multiplying before dividing keeps small percentages from truncating to zero:
                    // 1% gives 1 × 1000 / 100 = 10, and 37% gives 370.
                    int power = (percent * MAX_POWER) / 100;
                    StringBuilder command = new StringBuilder("PCMD=" + power); //PCMD = P(ower)CoherentCoMmanD
                    StringBuilder commandResponse = new StringBuilder();
                    int DLLstatus = CohrHOPS_SendCommand(laserHandle, command, commandResponse);
                    if (DLLstatus != 0)
                    {
                        throw new InvalidOperationException("Changing Cohr laser output to " + power + "mW failed: " + getCohrLaserErrorDescription(DLLstatus));
                    }
                    // m_TargetPower holds the computed command value, not the percentage; it is
                    // updated only after the library accepts the command.
                    m_TargetPower = power;
                    success = true;
                }
                else throw new ArgumentException("Cohr laser target power must be non-negative and less than " + MAX_POWER + "mW!");
            }
            catch (ArgumentException ex)
            {
                // Both catch blocks only log, so every failure path returns false.
                clsLog.ErrorLog("Hardware", ex.Message + " at " + DateTime.Now.ToString());
            }
            catch (InvalidOperationException ex)
            {
                clsLog.ErrorLog("Hardware", ex.Message + " at " + DateTime.Now.ToString());
            }
            return success;
        }
        /// <summary>
        /// Returns true with a percentage of MAX_POWER, or false with -1 when the library reports
        /// an error.
        /// </summary>
        public override bool ReadPower(out int actualPower)
        {
            int levelMilliwatts = -1;
            try
            {
                StringBuilder command = new StringBuilder(ReadPwrCmd);
                StringBuilder commandResponse = new StringBuilder();
                int DLLstatus = CohrHOPS_SendCommand(laserHandle, command, commandResponse);
                if (DLLstatus != 0)
                {
                    throw new InvalidOperationException("Swiching on Cohr laser failed: " + getCohrLaserErrorDescription(DLLstatus));
                }
                // For example, a reply of "523.7" becomes 523. A reply that does not parse throws
                // InvalidOperationException, which the catch block below handles.
                double parsedMilliwatts;
                if (!double.TryParse(commandResponse.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out parsedMilliwatts))
                {
                    throw new InvalidOperationException("Reading Cohr laser power failed: unreadable reply");
                }
                levelMilliwatts = (int)parsedMilliwatts;

                // For example, 100.0 × 523 / 1000 = 52.3, which rounds to 52. Math.Round rounds
                // halves to even, so 52.5 would also give 52.
                actualPower = (int)(Math.Round(100.0 * levelMilliwatts / MAX_POWER));
                LastReadPower = actualPower;

                return true;
            }
            catch (InvalidOperationException ex)
            {
                clsLog.ErrorLog("Hardware", ex.Message + " at " + DateTime.Now.ToString());
                // The out parameter must be assigned on every return path, so a failure reports
                // -1.
                actualPower = -1;
                return false;
            }
        }


        /*
         * Maps the error codes returned by the Cohr laser DLL to descriptions
         */
        public static string getCohrLaserErrorDescription(int cohrLaserErrorCode)
        {
            // Every exception message in the class ends with this text, so any integer, including
            // undocumented ones, yields a readable string.
            string errorDescription = "Unspecified error";
            switch (cohrLaserErrorCode)
            {
                case 0:
                    errorDescription = "No error";
                    break;
                case -1:
                    errorDescription = "Invalid handle";
                    break;
                case -2:
                    errorDescription = "Invalid head";
                    break;
                case -3:
                    errorDescription = "Invalid command";
                    break;
                // Initialize accepts this code as non-fatal after the mode command.
                case -4:
                    errorDescription = "Invalid data";
                    break;
                case -5:
                    errorDescription = "FTDI error";
                    break;
                case -6:
                    errorDescription = "USB error";
                    break;
                case -100:
                    errorDescription = "CohrFTCI2C.DLL file not found";
                    break;
                case -101:
                    errorDescription = "CohrFTCI2C.DLL function not found";
                    break;
                case -200:
                    errorDescription = "NXP error";
                    break;
                case -300:
                    errorDescription = "RS-232 error";
                    break;
                case -999:
                    errorDescription = "Other error or unspecified error";
                    break;
                // Codes not listed above fall through to here rather than to the initial
                // "Unspecified error".
                default:
                    errorDescription = "This error code was not documented in the Cohr laser manual!";
                    break;
            }
            return errorDescription;
        }

        /// <summary>
        /// Full-scale value for both percentage conversions: SetPower multiplies by it, and
        /// ReadPower divides by it.
        /// </summary>
        static private readonly int MAX_POWER = 1000;
    }
}
