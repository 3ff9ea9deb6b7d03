/*
 * State shared by the simulated devices. The pump classes publish the pump and vacuum flags and the
 * flow rate, the valves publish whether the waste and vent valves are open, and the pressure
 * simulator thread reads them all every 500 ms.
 */
namespace ClassLib_HW
{
    /// <summary>
    /// Shared state of the simulated hardware
    /// </summary>
    public static class clsSimData
    {
        /// <summary>
        /// The syringe pump is pushing (pressure rises).
        /// </summary>
        public static volatile bool PumpOn;
        /// <summary>
        /// The syringe pump is drawing (pressure falls).
        /// </summary>
        public static volatile bool VacOn;
        /// <summary>
        /// The waste valve is open.
        /// </summary>
        public static volatile bool WasteValve;
        /// <summary>
        /// The reservoir vent valve is open.
        /// </summary>
        public static volatile bool VentValve;
        /// <summary>
        /// Last flow rate set on the pump.
        /// </summary>
        public static double SetFlRate;
    }
}
