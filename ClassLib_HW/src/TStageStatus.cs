/*
 * State of the last stage move. Complete comes first, so a new stage is idle.
 */
namespace ClassLib_HW
{
    /// <summary>
    /// Status of the motorized stage
    /// </summary>
    public enum TStageStatus { Complete, Moving, Timeout }
}
