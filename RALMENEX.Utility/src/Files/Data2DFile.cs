/*
 * 2D image file (.icf): a 512-byte header, then frames of Width x Height little-endian ushort
 * pixels, stored x-major (all of column 0, then column 1, ...). Header: "ICF1" at 0, then ushort
 * Width, Height, BinX, BinY and FrameRate at 4 to 12, the creation date at 16 (64 bytes) and time
 * at 80 (32 bytes) as zero-padded ASCII. WriteHeader starts a file and Write2D appends one frame.
 */
using System;
using System.IO;
using System.Text;

namespace RALMENEX.Utility.Files
{
    /// <summary>
    /// Reads and writes .icf 2D image files.
    /// </summary>
    public class Data2DFile : Data2D
    {
        private const string _Magic = "ICF1";

        public Data2DFile(string File)
            : base(File)
        {
            BinX = 1;
            BinY = 1;
        }

        public override ushort Height { get; set; }
        public override ushort Width { get; set; }
        public override ushort BinX { get; set; }
        public override ushort BinY { get; set; }
        public override ushort[] Frame { get; set; }

        /// <summary>
        /// Bytes before the first frame.
        /// </summary>
        protected virtual int HeaderSize
        {
            get { return 512; }
        }

        /// <summary>
        /// Sets FrameCount from the file length; a trailing partial frame is ignored.
        /// </summary>
        protected void CountFrames()
        {
            long frame = 2L * Width * Height;
            FrameCount = frame > 0 ? (uint)((new FileInfo(FileName).Length - HeaderSize) / frame) : 0;
        }

        private static string Text(byte[] b, int offset, int len)
        {
            return Encoding.ASCII.GetString(b, offset, len).Split('\0')[0];
        }

        /// <summary>
        /// False, without throwing, when the file is missing or is not an .icf file.
        /// </summary>
        public override bool ReadHeader()
        {
            try
            {
                byte[] b = new byte[512];
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    if (fs.Read(b, 0, 512) < 512 || Text(b, 0, 4) != _Magic)
                    {
                        return false;
                    }
                }
                Width = BitConverter.ToUInt16(b, 4);
                Height = BitConverter.ToUInt16(b, 6);
                BinX = BitConverter.ToUInt16(b, 8);
                BinY = BitConverter.ToUInt16(b, 10);
                FrameRate = BitConverter.ToUInt16(b, 12);
                DateCreated = Text(b, 16, 64);
                TimeCreated = Text(b, 80, 32);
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
                byte[] b = new byte[512];
                Encoding.ASCII.GetBytes(_Magic).CopyTo(b, 0);
                ushort[] fields = { Width, Height, BinX, BinY, FrameRate };
                for (int i = 0; i < fields.Length; i++)
                {
                    BitConverter.GetBytes(fields[i]).CopyTo(b, 4 + 2 * i);
                }
                byte[] date = Encoding.ASCII.GetBytes(DateCreated ?? "");
                byte[] time = Encoding.ASCII.GetBytes(TimeCreated ?? "");
                Array.Copy(date, 0, b, 16, Math.Min(date.Length, 63));
                Array.Copy(time, 0, b, 80, Math.Min(time.Length, 31));
                using (FileStream fs = new FileStream(FileName, Mode, FileAccess.Write))
                {
                    fs.Write(b, 0, b.Length);
                }
                CountFrames();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads frame FrameIndex into Image[x][y] and into Frame (same x-major order).
        /// </summary>
        public override bool Get2D(uint frameIndex, out ushort[][] Image)
        {
            Image = null;
            try
            {
                if (frameIndex >= FrameCount)
                {
                    return false;
                }
                byte[] b = new byte[2 * Width * Height];
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    fs.Seek(HeaderSize + (long)frameIndex * b.Length, SeekOrigin.Begin);
                    if (fs.Read(b, 0, b.Length) < b.Length)
                    {
                        return false;
                    }
                }
                Frame = new ushort[Width * Height];
                Buffer.BlockCopy(b, 0, Frame, 0, b.Length);
                Image = new ushort[Width][];
                for (int x = 0; x < Width; x++)
                {
                    Image[x] = new ushort[Height];
                    Array.Copy(Frame, x * Height, Image[x], 0, Height);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Appends Image[x][y] (Width x Height) as a new frame.
        /// </summary>
        public override bool Write2D(ushort[][] Image)
        {
            try
            {
                byte[] b = new byte[2 * Width * Height];
                for (int x = 0; x < Width; x++)
                {
                    Buffer.BlockCopy(Image[x], 0, b, 2 * x * Height, 2 * Height);
                }
                using (FileStream fs = new FileStream(FileName, FileMode.Append, FileAccess.Write))
                {
                    fs.Write(b, 0, b.Length);
                }
                FrameCount++;
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
