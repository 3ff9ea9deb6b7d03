/*
 * Abstract base of the data file classes: the file name, the creation date and time, the frame
 * rate and the number of frames that the last header read or write found.
 */
using System;
using System.IO;

namespace RALMENEX.Utility.Files
{
    /// <summary>
    /// Base class for files of data frames.
    /// </summary>
    public abstract class DataFile
    {
        protected DataFile(string File)
        {
            FileName = File;
        }

        public string FileName { get; protected set; }
        public string DateCreated { get; set; }
        public string TimeCreated { get; set; }
        public ushort FrameRate { get; set; }

        /// <summary>
        /// Number of whole frames in the file, set by ReadHeader and by writes.
        /// </summary>
        public uint FrameCount { get; protected set; }

        public abstract bool ReadHeader();
        public abstract bool WriteHeader(FileMode Mode);
    }
}
