/*
 * High voltage output state. HV_OFF comes first, so a new supply is off. Enabled is the name the
 * application uses for HV_ON.
 */
namespace ClassLib_HW
{
    /// <summary>
    /// High voltage enable state
    /// </summary>
    public enum THVEnables { HV_OFF, HV_ON, Enabled = HV_ON }
}
