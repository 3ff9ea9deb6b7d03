/*
 * Overlays the bytes of one 8-byte value, so a number can be taken apart into bytes and put back
 * together in a chosen byte order; the raw file code uses it for big-endian header fields. Byte0
 * is the lowest byte on the little-endian hosts this runs on.
 */
using System;
using System.Runtime.InteropServices;

namespace RALMENEX.Utility.Files
{
    /// <summary>
    /// Byte view of a short, ushort, int, float or double.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct DataVariant
    {
        [FieldOffset(0)] public byte Byte0;
        [FieldOffset(1)] public byte Byte1;
        [FieldOffset(2)] public byte Byte2;
        [FieldOffset(3)] public byte Byte3;
        [FieldOffset(4)] public byte Byte4;
        [FieldOffset(5)] public byte Byte5;
        [FieldOffset(6)] public byte Byte6;
        [FieldOffset(7)] public byte Byte7;
        [FieldOffset(0)] public short Int160;
        [FieldOffset(0)] public ushort UInt160;
        [FieldOffset(0)] public int Int320;
        [FieldOffset(0)] public float Single0;
        [FieldOffset(0)] public double Double0;
    }
}
