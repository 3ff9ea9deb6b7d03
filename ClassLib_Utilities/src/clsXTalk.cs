/*
 * Declares P/Invoke entry points into XTalk.dll. The library is resolved on first call, so a
 * missing DLL surfaces then as DllNotFoundException, not when the class loads.
 */
using System;
using System.Runtime.InteropServices;

namespace ClassLib_Utilities
{
    /// <summary>
    /// This is just a quick wrapper for the functions in the XTalk.dll file. Use at your own risk! It can easily be ignored and a try/catch loop added around XTalk to handle possible exceptions - it's unclear as to whether or not it was written with those in mind.
    /// </summary>
    public static class clsXTalk
    {
        [DllImport("XTalk.dll")]
        public static extern int RemoveXTalk(double[] ECDATA, int NumCaps, int NumElement, int Range, double stopPcnt);
        /// <summary>
        /// ListOut is passed as a pointer to the caller's array, so it has to be allocated before
        /// the call.
        /// </summary>
        [DllImport("XTalk.dll")]
        public static extern int CalcBaseline(double[] ListIn, int pListInSize, double[] ListOut, int resolution, int SkipPoints);
        [DllImport("XTalk.dll")]
        public static extern void About();
        /// <summary>
        /// Only this import declares Cdecl; the others use the platform default, StdCall on
        /// Windows.
        /// </summary>
        [DllImport("XTalk.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetStartPcnt(double val);
        [DllImport("XTalk.dll")]
        public static extern void SetFakeNoise(int val);
    }
}
