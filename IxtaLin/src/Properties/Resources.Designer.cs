/*
 * Images of the main window, the run panel and the configuration dialog, read from
 * Properties/Resources.resx.
 */
namespace IxtaLin.Properties
{
    /// <summary>
    /// Strongly-typed access to the images of the resource file.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("IxtaLin.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        private static System.Drawing.Bitmap Get(string name)
        {
            return (System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        internal static System.Drawing.Bitmap Cancel2 { get { return Get("Cancel2"); } }
        internal static System.Drawing.Bitmap CancelMethod { get { return Get("CancelMethod"); } }
        internal static System.Drawing.Bitmap CancelTask { get { return Get("CancelTask"); } }
        internal static System.Drawing.Bitmap GoIcon { get { return Get("GoIcon"); } }
        internal static System.Drawing.Bitmap Led_None { get { return Get("Led_None"); } }
        internal static System.Drawing.Bitmap Led_Off { get { return Get("Led_Off"); } }
        internal static System.Drawing.Bitmap Led_On { get { return Get("Led_On"); } }
        internal static System.Drawing.Bitmap Samp { get { return Get("Samp"); } }
        internal static System.Drawing.Bitmap Save { get { return Get("Save"); } }
        internal static System.Drawing.Bitmap Valve_Closed { get { return Get("Valve_Closed"); } }
        internal static System.Drawing.Bitmap Valve_Open { get { return Get("Valve_Open"); } }
        internal static System.Drawing.Bitmap _ButtonMax { get { return Get("_ButtonMax"); } }
        internal static System.Drawing.Bitmap _ButtonMin { get { return Get("_ButtonMin"); } }
        internal static System.Drawing.Bitmap Actions_media_eject_25 { get { return Get("Actions_media_eject_25"); } }
        internal static System.Drawing.Bitmap BtnClearList_B { get { return Get("BtnClearList_B"); } }
        internal static System.Drawing.Bitmap BtnPause_B { get { return Get("BtnPause_B"); } }
        internal static System.Drawing.Bitmap BtnRun_B { get { return Get("BtnRun_B"); } }
        internal static System.Drawing.Bitmap Buffer { get { return Get("Buffer"); } }
        internal static System.Drawing.Bitmap Home { get { return Get("Home"); } }
        internal static System.Drawing.Bitmap StopIcon { get { return Get("StopIcon"); } }
        internal static System.Drawing.Bitmap Stow { get { return Get("Stow"); } }
        internal static System.Drawing.Bitmap _ButtonRun1 { get { return Get("_ButtonRun1"); } }
        internal static System.Drawing.Bitmap Fragment_Analyzer_DSC_00722 { get { return Get("IdlePhoto"); } }
    }
}
