/*
 * Stand-in for the camera maker's USB wrapper (sxUSBcam), which needs a Windows driver. Only the
 * members CameraStarlight and CameraStarlight2 call. sxOpen finds no camera (returns 0, handle
 * stays zero), so the camera reads as not connected; the other calls do nothing and reads return
 * 0, which the callers treat as a failed read.
 */
using System;

public enum SX_READ_FLAGS
{
    SXCCD_EXP_FLAGS_FIELD_ODD = 1,
    SXCCD_EXP_FLAGS_FIELD_EVEN = 2,
    SXCCD_EXP_FLAGS_FIELD_BOTH = 3
}

public static class sxUSBcam
{
    public struct t_sxccd_params
    {
        public ushort width, height;
    }

    public static int sxOpen(ref IntPtr handle) { handle = IntPtr.Zero; return 0; }
    public static ushort sxGetCameraModel(IntPtr handle) { return 0; }
    public static void sxGetCameraParams(IntPtr handle, int camIdx, ref t_sxccd_params pa) { }
    public static void sxClearPixels(IntPtr handle, int flags, int camIdx) { }
    public static void sxLatchPixels(IntPtr handle, int flags, int camIdx, ushort x, ushort y, ushort w, ushort h, ushort binX, ushort binY) { }
    public static uint sxReadPixels(IntPtr handle, ushort[] pixels, ulong count) { return 0; }
    public static void sxClose(IntPtr handle) { }
}
