/*
 * Stops the display and system from idling off while the program runs, and can send a synthetic
 * input to reset the idle timer. Disable and Enable switch the thread's execution state through
 * SetThreadExecutionState. PokeDeviceToKeepAwake injects a zero-distance mouse move.
 */
using System;
using System.Runtime.InteropServices;


namespace ClassLib_Utilities
{
    /// <summary>
    /// This class is used for disabling/enabling screen saver on a Windows Embedded CE device.
    /// </summary>
    public static class clsScreenSaver
    {
        [Flags]
        private enum EXECUTION_STATE : uint
        {
            ES_AWAYMODE_REQUIRED = 0x00000040,
            ES_CONTINUOUS = 0x80000000,
            ES_DISPLAY_REQUIRED = 0x00000002,
            ES_SYSTEM_REQUIRED = 0x00000001
        }

        [Flags]
        public enum MouseEventFlags : uint
        {
            LEFTDOWN = 0x00000002,
            LEFTUP = 0x00000004,
            MIDDLEDOWN = 0x00000020,
            MIDDLEUP = 0x00000040,
            MOVE = 0x00000001,
            ABSOLUTE = 0x00008000,
            RIGHTDOWN = 0x00000008,
            RIGHTUP = 0x00000010,
            WHEEL = 0x00000800,
            XDOWN = 0x00000080,
            XUP = 0x00000100
        }

        public enum MouseEventDataXButtons : uint
        {
            XBUTTON1 = 0x00000001,
            XBUTTON2 = 0x00000002
        }

        /// <summary>
        /// With ES_CONTINUOUS the flags persist until the next call from the same thread, so Enable
        /// must run on the thread that called Disable.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

        [DllImport("CoreDll.dll")]
        public extern static void SystemIdleTimerReset();

        [DllImport("user32.dll")]
        private static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);


        /// <summary>
        /// This function disables the screen saver on Windows Embedded CE device
        /// </summary>
        public static void Disable()
        {
            //full keep system running seems to have problems when using the debugger
            SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS | EXECUTION_STATE.ES_DISPLAY_REQUIRED | EXECUTION_STATE.ES_SYSTEM_REQUIRED);
        }

        /// <summary>
        /// This function enables the screen saver on Windows Embedded CE device
        /// </summary>
        public static void Enable()
        {
            //this sets the state back to default values, thus enabling screen saver (and suspend)
            SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS);
        }

        /// <summary>
        /// This function pokes the device by pretending that the mouse has moved one. 
        /// This is due to the fact that ES-ContinuousMode with bit ES-SystemRequired 
        /// doesn't seem to work. 
        /// </summary>
        public static void PokeDeviceToKeepAwake()
        {
            //moving mouse
            try
            {
                // A relative move of 0, 0 counts as input without moving the pointer. Any
                // exception, such as a missing user32 entry point, is ignored.
                mouse_event((int)MouseEventFlags.MOVE, 0, 0, 0, 0);
            }
            catch (Exception) { }
        }
    }
}
