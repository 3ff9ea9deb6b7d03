/*
 * Bare 2D image file (.raw2D): ushort Width and Height (little-endian), then frames laid out as in
 * Data2DFile. With no signature, a file is accepted only when its length after the 4-byte header
 * is a whole number of frames, at least one.
 */
using System;
using System.IO;

namespace RALMENEX.Utility.Files
{
    /// <summary>
    /// Reads and writes bare 2D image files.
    /// </summary>
    public class Data2DRaw : Data2DFile
    {
        public Data2DRaw(string File)
            : base(File)
        { }

        protected override int HeaderSize
        {
            get { return 4; }
        }

        public override bool ReadHeader()
        {
            try
            {
                byte[] b = new byte[4];
                long len;
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    len = fs.Length - 4;
                    if (fs.Read(b, 0, 4) < 4)
                    {
                        return false;
                    }
                }
                Width = BitConverter.ToUInt16(b, 0);
                Height = BitConverter.ToUInt16(b, 2);
                long frame = 2L * Width * Height;
                if (frame == 0 || len < frame || len % frame != 0)
                {
                    return false;
                }
                CountFrames();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override bool WriteHeader(FileMode Mode)
        {
            try
            {
                using (FileStream fs = new FileStream(FileName, Mode, FileAccess.Write))
                {
                    fs.Write(BitConverter.GetBytes(Width), 0, 2);
                    fs.Write(BitConverter.GetBytes(Height), 0, 2);
                }
                CountFrames();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
