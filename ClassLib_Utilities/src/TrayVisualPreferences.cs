/*
 * How the sample selector shows its trays: whether tray tabs are drawn and coloured, and the three
 * tray colours. C_Config keeps one in the INI file and the selector edits it.
 */
using System.Drawing;

namespace ClassLib_Utilities
{
    public class TrayVisualPreferences
    {
        public TabPreferences TabPreference { get; set; } = TabPreferences.NoTabsNoColor;
        public Color CurrentTray1Color { get; set; } = Color.LightSkyBlue;
        public Color CurrentTray2Color { get; set; } = Color.LightGreen;
        public Color CurrentTray3Color { get; set; } = Color.Orange;
    }
}
