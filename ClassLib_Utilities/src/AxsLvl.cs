/*
 * Integer ranks let access checks compare levels numerically; default(AxsLvl) is 0, which names no
 * member.
 */
namespace ClassLib_Utilities
{
    /// <summary>
    /// This enum provides an easy way to know what access level to check for a given function. 1 is default, increase to restrict.
    /// </summary>
    public enum AxsLvl
    {
        User = 1,
        Administrator = 2,
        Service = 3,
        RALMENEX = 4
    }
}
