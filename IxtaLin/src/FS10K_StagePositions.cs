/*
 * Stage positions of the instrument. Each value is the index of the position in AppInfo's stage
 * name and command arrays, so a position can be passed to the stage as an int; Last marks an
 * invalid position.
 */
namespace IxtaLin
{
    public enum FS10K_StagePositions
    {
        Park = 0,
        Tray1A, Tray1B, Tray1C, Tray1D, Tray1E, Tray1F, Tray1G, Tray1H,
        Tray2A, Tray2B, Tray2C, Tray2D, Tray2E, Tray2F, Tray2G, Tray2H,
        Tray3A, Tray3B, Tray3C, Tray3D, Tray3E, Tray3F, Tray3G, Tray3H,
        Tray4A, Tray4B, Tray4C, Tray4D, Tray4E, Tray4F, Tray4G, Tray4H,
        Tray5A, Tray5B, Tray5C, Tray5D, Tray5E, Tray5F, Tray5G, Tray5H,
        Out, Out1, Out2, Out3, Out4, Out5, In,
        Last
    }
}
