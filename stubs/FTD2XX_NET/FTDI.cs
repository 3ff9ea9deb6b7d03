/*
 * Stand-in for the FTDI D2XX .NET wrapper (FTD2XX_NET.dll), which needs the Windows FTD2XX driver.
 * Only the members clsFTDI calls. No device is ever found: counting gives 0, opening gives
 * FT_DEVICE_NOT_FOUND and I/O on the unopened handle gives FT_INVALID_HANDLE, so every board
 * reads as not connected. Construction never throws.
 */
namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK = 0, FT_INVALID_HANDLE, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED, FT_IO_ERROR,
            FT_INSUFFICIENT_RESOURCES, FT_INVALID_PARAMETER, FT_INVALID_BAUD_RATE, FT_OTHER_ERROR
        }

        public class FT_PURGE
        {
            public const byte FT_PURGE_RX = 1;
            public const byte FT_PURGE_TX = 2;
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount) { devcount = 0; return FT_STATUS.FT_OK; }
        public FT_STATUS OpenByDescription(string description) { return FT_STATUS.FT_DEVICE_NOT_FOUND; }
        public FT_STATUS OpenByIndex(uint index) { return FT_STATUS.FT_DEVICE_NOT_FOUND; }
        public FT_STATUS Close() { return FT_STATUS.FT_OK; }
        public FT_STATUS SetBaudRate(uint baud) { return FT_STATUS.FT_INVALID_HANDLE; }
        public FT_STATUS Purge(uint mask) { return FT_STATUS.FT_INVALID_HANDLE; }

        public FT_STATUS Write(string data, int numBytesToWrite, ref uint written)
        {
            written = 0;
            return FT_STATUS.FT_INVALID_HANDLE;
        }

        public FT_STATUS Read(out string data, uint numBytesToRead, ref uint read)
        {
            data = "";
            read = 0;
            return FT_STATUS.FT_INVALID_HANDLE;
        }

        public FT_STATUS GetRxBytesAvailable(ref uint rxQueue) { rxQueue = 0; return FT_STATUS.FT_INVALID_HANDLE; }
    }
}
