/*
 * The stage's known positions, in the order of clsMotorsBase's default posNames and posCommands,
 * so a value is also the index into those tables.
 */
namespace ClassLib_HW
{
    /// <summary>
    /// Known positions of the motorized stage
    /// </summary>
    public enum TStagePositions
    {
        Home, Buffer, Waste, Vial1, Vial2,
        TrayPos1, TrayPos2, TrayPos3, TrayPos4, TrayPos5, TrayPos6, TrayPos7, TrayPos8,
        Marker1, Marker2, SelectedRow, Last
    }
}
