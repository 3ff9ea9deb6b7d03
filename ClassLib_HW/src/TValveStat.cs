/*
 * Valve state as clsValveBase reports it. CLOSED comes first, so a new valve is closed.
 */
namespace ClassLib_HW
{
    /// <summary>
    /// Valve status
    /// </summary>
    public enum TValveStat { CLOSED, OPEN }
}
