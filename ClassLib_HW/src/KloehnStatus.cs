/*
 * State of the syringe pump as clsKloehnBase and clsKloehn_FTDI report it. Ready comes first, so a
 * new pump is idle.
 */
namespace ClassLib_HW
{
    /// <summary>
    /// Syringe pump status
    /// </summary>
    public enum KloehnStatus { Ready, Busy }
}
