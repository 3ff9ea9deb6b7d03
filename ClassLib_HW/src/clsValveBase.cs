/*
 * A two-way valve, and its simulator on its own. ValveOpen and ValveClose both go through the
 * virtual SetValve, so a subclass override drives the hardware for both. The base SetValve records
 * the state and mirrors it into clsSimData by Vname ("Waste" or "ResVent"), so the simulated
 * pressure follows the valve.
 */

namespace ClassLib_HW
{
    /// <summary>
    /// Base class for controlling a valve
    /// </summary>
    public class clsValveBase
    {
        /// <summary>
        /// Gets the valve status
        /// </summary>
        protected TValveStat valveStat;
        /// <summary>
        /// Command sent by the board valve to open it; it must be echoed back by the device.
        /// </summary>
        public string CmdOpen { get; set; }
        /// <summary>
        /// Command sent by the board valve to close it; it must be echoed back by the device.
        /// </summary>
        public string CmdClose { get; set; }
        /// <summary>
        /// Valve name, "Waste" or "ResVent", which selects the clsSimData flag it drives.
        /// </summary>
        public string Vname { get; set; }
        /// <summary>
        /// Gets the valve status
        /// </summary>
        public TValveStat ValveStat { get { return valveStat; } }
        /// <summary>
        /// Sets the valve status and mirrors it into the simulator data
        /// </summary>
        /// <param name="stat">Desired valve status</param>
        /// <returns>True if the valve was set</returns>
        protected virtual bool SetValve(TValveStat stat)
        {
            valveStat = stat;
            if (Vname == "Waste")
                clsSimData.WasteValve = (stat == TValveStat.OPEN);
            else if (Vname == "ResVent")
                clsSimData.VentValve = (stat == TValveStat.OPEN);
            return true;
        }
        /// <summary>
        /// Convenience function to open the valve
        /// </summary>
        public bool ValveOpen()
        {
            return SetValve(TValveStat.OPEN);
        }
        /// <summary>
        /// Convenience function to close the valve
        /// </summary>
        public bool ValveClose()
        {
            return SetValve(TValveStat.CLOSED);
        }
    }
}
