/*
 * Laser state as the laser classes report it. OFF comes first, so a new laser is off.
 */
namespace ClassLib_HW
{
    /// <summary>
    /// Laser status
    /// </summary>
    public enum TLaserStat { OFF, ON, LASER_FAIL }
}
