/*
 * UserFlags uses powers of two, so its values can be OR-ed together; TrayColorScheme and
 * TabPreferences share member names but are separate types.
 */
namespace ClassLib_Utilities
{
    #region DataRecords
    public enum TrayColorScheme { NoTabsNoColor, INIColorsA, INIColorsB, INIColorsC };
    public enum UserFlags { Alerts = 1, MyStatus = 2, AllStatus = 4};
    #endregion DataRecords

    #region SettingsInformation
    public enum TabPreferences { NoTabsNoColor, INIColorsA, INIColorsB, INIColorsC };
    #endregion SettingsInformation
}
