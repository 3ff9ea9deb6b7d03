/*
 * Joins two to eight run files into one wider run by laying the sources' frames side by side. The
 * merged frame width is the sum of theirs, and each later source's capillaries are shifted by its
 * offset. mergeRawFiles loads the first source, ReadRawFiles loads and checks all of them,
 * GetNewInfo builds the combined header and pixel matrix, and WriteMergedRawFile writes it through
 * the first source's file object. The method file and sample text files are merged next, and for
 * .sdf sources the result and logs go back into a database. is21CFRPart11, set from the first
 * path, steers every step between database and file system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using ClassLib_Utilities;
using System.Data.SqlServerCe;

namespace ClassLib_Utilities
{
    public class clsRawFileMerge
    {
        /// <summary>
        /// Single shared instance. Per-merge state lives in instance fields, so every call through
        /// Instance shares it.
        /// </summary>
        private static clsRawFileMerge myself = new clsRawFileMerge();

        private string errorMsg = "";
        private bool is21CFRPart11;
        private byte[] methodCopy;

        private clsRawFileMerge()
        {
            errorMsg = "";
        }

        public static clsRawFileMerge Instance
        {
            get { return myself; }
        }

        public string ErrorMsg
        {
            get { return errorMsg; }
        }

        /// <summary>
        /// Returns true on success, and false with ErrorMsg set on failure, including an
        /// SqlCeException from any step. targetPath names the merged raw
        /// file, and the .txt, .sdf and method file are placed beside it.
        /// </summary>
        public bool mergeRawFiles(string[] rawFilePaths, string targetPath)
        {
            bool ret = false;
            errorMsg = "";

            try
            {
                if (rawFilePaths.Length > 1 && rawFilePaths.Length < 9)
                {
                    string dirTarget = Path.GetDirectoryName(targetPath);

                    if (!Directory.Exists(dirTarget))
                    {
                        Directory.CreateDirectory(dirTarget);
                    }

                    List<RawFileInfo> rawInfoList = new List<RawFileInfo>();
                    clsRALMENEXRawFile rawFile;

                    // Only the first path decides the mode, and the comparison is case-sensitive,
                    // so .SDF is handled as a raw file. In database mode the raw data is the
                    // ResultsInfo row whose FileName is the .sdf path with its extension changed
                    // to raw.
                    if (Path.GetExtension(rawFilePaths[0]).Equals(".sdf"))
                    {
                        is21CFRPart11 = true;

                        string sdfPath = rawFilePaths[0];
                        string rawPath = Path.ChangeExtension(sdfPath, "raw");
                        string cmdStr = "SELECT FileData FROM ResultsInfo WHERE FileName = @FileName";

                        using (SqlCeConnection cnn = new SqlCeConnection("Data Source = " + sdfPath + "; Password = 'YOUR_DB_PASSWORD'"))
                        {
                            using (SqlCeCommand cmd = new SqlCeCommand(cmdStr, cnn))
                            {
                                cmd.Parameters.AddWithValue("@FileName", rawPath);
                                cmd.Connection.Open();

                                rawFile = new clsRALMENEXRawFile((byte[])cmd.ExecuteScalar());

                                cmd.Connection.Close();
                            }
                        }
                    }
                    else
                    {
                        is21CFRPart11 = false;
                        rawFile = new clsRALMENEXRawFile(rawFilePaths[0]);
                    }

                    int frameWidth = 0;
                    int numFrames = 0;
                    int TotFrameWidth = 0;
                    int capCount = 0;
                    int totCapCount = 0;

                    RawFileInfo info = ReadRawFiles(rawFilePaths, rawInfoList, ref frameWidth, ref numFrames,
                                                    ref TotFrameWidth, ref capCount, ref totCapCount);

                    info = GetNewInfo(info, rawInfoList, frameWidth, numFrames,
                                      TotFrameWidth, capCount, totCapCount);

                    // The first source's object writes the merged file; its RawInfo is replaced by
                    // the combined info before the header goes out.
                    WriteMergedRawFile(targetPath, info, rawFile, numFrames, TotFrameWidth);

                    CheckMethods(rawFilePaths, targetPath);

                    MergeSampDataFiles(rawFilePaths, targetPath);

                    // RawtoDB receives the target folder. The ErrorLog and EventLog tables of
                    // every source database are then merged into the target's .sdf.
                    if (is21CFRPart11)
                    {
                        clsResultsDB.RawtoDB(Path.GetDirectoryName(targetPath));
                        string targetPathSDF = Path.ChangeExtension(targetPath, "sdf");
                        string targetStr = "DataSource=" + targetPathSDF + ";Password='YOUR_DB_PASSWORD'";

                        for (int i = 0; i < rawFilePaths.Length; i++)
                        {                            
                            string sourceStr = "DataSource=" + rawFilePaths[i] + ";Password='YOUR_DB_PASSWORD'";
                            clsResultsDB.mergeLog(targetStr, sourceStr, "ErrorLog");
                            clsResultsDB.mergeLog(targetStr, sourceStr, "EventLog");
                        }
                    }
                }
                else
                {
                    throw new Exception("Can not merge " + rawFilePaths.Length.ToString() + "files. File count should be from 2 to 8 files.");
                }

                ret = true;
            }
            catch (Exception ex)
            {
                if (!ex.GetType().ToString().Equals("System.Data.SqlServerCe.SqlCeException"))
                {
                    errorMsg = ex.Message;
                    ret = false;
                }
                else
                {
                    errorMsg = ex.Message;
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes the header, overwriting any existing target, then numFrames frames of
        /// TotFrameWidth pixels each, taken row by row from info.RawData.
        /// </summary>
        private void WriteMergedRawFile(string targetPath, RawFileInfo info, clsRALMENEXRawFile target, 
                                        int numFrames, int TotFrameWidth)
        {
            ushort point = 0;
            target.RawInfo = info;

            target.WriteHeader(FileMode.Create, targetPath);

            ushort[] outputFrame = new ushort[TotFrameWidth];

            for (int i = 0; i < numFrames; i++)
            {
                for (int j = 0; j < TotFrameWidth; j++)
                {
                    if (i < info.RawData.GetLength(0))
                    {
                        point = info.RawData[i, j];
                    }

                    outputFrame[j] = point;
                }

                target.WriteFrame(outputFrame);
            }
        }

        /// <summary>
        /// Builds the merged header from the first file's info: capillary position arrays sized to
        /// totCapCount and a numFrames x TotFrameWidth pixel matrix. Source i keeps its capillary
        /// order and lands at offset frameWidth * i, so with 512-pixel frames a capillary at 100 in
        /// the second source moves to 612. Positions are cast to ushort, so one above 65535 wraps.
        /// </summary>
        private RawFileInfo GetNewInfo(RawFileInfo info, List<RawFileInfo> rawInfoList, int frameWidth, int numFrames,
                                       int TotFrameWidth, int capCount, int totCapCount)
        {
            info.initCapPoss = new ushort[totCapCount];
            info.relocatedCapPos = new ushort[totCapCount];
            info.RawData = new ushort[numFrames, TotFrameWidth];
            info.PixelsPerFrame = (ushort)TotFrameWidth;

            int index = 0;
            int displace = 0;

            for (int i = 0; i < rawInfoList.Count; i++)
            {
                displace = frameWidth * i;

                for (int j = 0; j < capCount; j++)
                {
                    // A source array shorter than capCount leaves its slot at 0, but index still
                    // talvevios, which keeps later sources aligned.
                    if (j < rawInfoList[i].initCapPoss.Length)
                    {
                        info.initCapPoss[index] = (ushort)(rawInfoList[i].initCapPoss[j] + displace);
                    }

                    if (j < rawInfoList[i].relocatedCapPos.Length)
                    {
                        info.relocatedCapPos[index] = (ushort)(rawInfoList[i].relocatedCapPos[j] + displace);
                    }

                    ++index;
                }

                // point carries the last value read, so a source with fewer frames than numFrames
                // fills the missing frames with the last pixel of its last frame. Frames beyond
                // numFrames are dropped. With numFrames 1000 and a 998-frame source, frames 998
                // and 999 repeat that value.
                ushort point = 0;

                for (int j = 0; j < numFrames; j++)
                {
                    for (int k = 0; k < frameWidth; k++)
                    {
                        if (j < rawInfoList[i].RawData.GetLength(0))
                        {
                            point = rawInfoList[i].RawData[j, k];
                        }

                        info.RawData[j, k + displace] = point;
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Loads the sources in path order, which fixes each one's offset, and checks each against
        /// the first. Each must match its pixels per frame and capillary count, and its frame count
        /// must be within 5: with 1000 frames, 1005 passes and 1006 throws. Sums widths and
        /// capillary counts into the ref totals, throws once more than 96 capillaries are reached,
        /// and returns the first source's info.
        /// </summary>
        private RawFileInfo ReadRawFiles(string[] rawFilePaths, List<RawFileInfo> rawInfoList, ref int frameWidth,
                                         ref int numFrames, ref int TotFrameWidth, ref int capCount, ref int totCapCount)
        {
            RawFileInfo ret = new RawFileInfo();

            for (int i = 0; i < rawFilePaths.Length; i++)
            {
                clsRALMENEXRawFile rawFile = null;

                if (is21CFRPart11)
                {
                    string sdfPath = rawFilePaths[i];
                    string rawPath = Path.ChangeExtension(sdfPath, "raw");
                    string cmdStr = "SELECT FileData FROM ResultsInfo WHERE FileName = @FileName";

                    using (SqlCeConnection cnn = new SqlCeConnection("DataSource=" + sdfPath + ";Password='YOUR_DB_PASSWORD'"))
                    {
                        using (SqlCeCommand cmd = new SqlCeCommand(cmdStr, cnn))
                        {
                            cmd.Parameters.AddWithValue("@FileName", rawPath);
                            cmd.Connection.Open();

                            rawFile = new clsRALMENEXRawFile((byte[])cmd.ExecuteScalar());

                            cmd.Connection.Close();
                        }
                    }
                }
                else
                {
                    rawFile = new clsRALMENEXRawFile(rawFilePaths[i]);
                }

                if (i == 0)
                {
                    ret = rawFile.RawInfo;
                    frameWidth = rawFile.RawInfo.PixelsPerFrame;
                    numFrames = rawFile.RawInfo.RawData.GetLength(0);
                    capCount = rawFile.RawInfo.initCapPoss.Length;
                }

                if (frameWidth != rawFile.RawInfo.PixelsPerFrame)
                {
                    throw new Exception("Raw file #" + (i + 1).ToString() + " has incompatible frame width");
                }

                if (numFrames != rawFile.RawInfo.RawData.GetLength(0) &&
                    Math.Abs(numFrames - rawFile.RawInfo.RawData.GetLength(0)) > 5) // Some auto Exposure Labfiles are found one frame short or long for some reason
                {
                    throw new Exception("Raw file #" + (i + 1).ToString() + " has incompatible number of frames");
                }

                if (capCount != rawFile.RawInfo.initCapPoss.Length)
                {
                    throw new Exception("Raw file #" + (i + 1).ToString() + " has incompatible capillary count");
                }

                rawInfoList.Add(rawFile.RawInfo);
                totCapCount += capCount;
                TotFrameWidth += frameWidth;

                if (totCapCount > 96)
                {
                    throw new Exception("Selected Raw files have more than 96 capillaries.");
                }
            }

            return ret;
        }

        /// <summary>
        /// Copies method.mthd from the first source's folder into the target folder, replacing any
        /// existing copy. In database mode the bytes come from the first .sdf's ResultsInfo row
        /// named by that method path. Returns false only when a file-system source has no method
        /// file, in which case nothing is copied.
        /// </summary>
        private bool CheckMethods(string[] rawFilePaths, string targetPath)
        {
            int hasMethodCount = 0;
            string targetMethod = Path.Combine(Path.GetDirectoryName(targetPath), "method.mthd");

            if (is21CFRPart11)
            {
                string sourcePath = Path.Combine(Path.GetDirectoryName(rawFilePaths[0]), "method.mthd");
                string cmdStr = "SELECT FileData FROM ResultsInfo WHERE FileName = @FileName";

                using (SqlCeConnection cnn = new SqlCeConnection("Data Source = " + rawFilePaths[0] + "; Password = 'YOUR_DB_PASSWORD'"))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(cmdStr, cnn))
                    {
                        cmd.Parameters.AddWithValue("@FileName", sourcePath);
                        cmd.Connection.Open();

                        methodCopy = (byte[])cmd.ExecuteScalar();
                        
                        cmd.Connection.Close();
                    }
                }

                if (File.Exists(targetMethod))
                {
                    File.Delete(targetMethod);
                }

                File.Create(targetMethod).Close();
                File.WriteAllBytes(targetMethod, methodCopy);
            }
            else
            {
                string sourceMethod = Path.Combine(Path.GetDirectoryName(rawFilePaths[0]), "method.mthd");

                if (File.Exists(sourceMethod))
                {
                    if (File.Exists(targetMethod))
                    {
                        File.Delete(targetMethod);
                    }

                    File.Copy(sourceMethod, targetMethod);
                }
                else
                {
                    ++hasMethodCount;
                }
            }

            return (hasMethodCount == 0);
        }

        /// <summary>
        /// Writes the target's .txt from the sources' .txt files, in path order. Each source's
        /// header runs up to and including the first line containing ===. Only the first source's
        /// header is kept, with its first line replaced by Raw file: followed by targetPath. Every
        /// later line containing Capillary #: gets a running number, so two 48-capillary sources
        /// are numbered 1 to 96.
        /// </summary>
        private void MergeSampDataFiles(string[] rawFilePaths, string targetPath)
        {
            StringBuilder text = new StringBuilder();
            StreamReader sr = null;

            StreamWriter sw = new StreamWriter(Path.ChangeExtension(targetPath, "txt"));

            string str = "";
            int capCount = 1;

            try
            {

            for (int i = 0; i < rawFilePaths.Length; i++)
            {
                text.Clear();

                if (is21CFRPart11)
                {
                    string sourcePath = Path.ChangeExtension(rawFilePaths[i], "txt");
                    string cmdStr = "SELECT FileData FROM ResultsInfo WHERE FileName = @FileName";
                    byte[] txtCopy;

                    using (SqlCeConnection cnn = new SqlCeConnection("Data Source = " + rawFilePaths[i] + "; Password = 'YOUR_DB_PASSWORD'"))
                    {
                        using (SqlCeCommand cmd = new SqlCeCommand(cmdStr, cnn))
                        {
                            cmd.Parameters.AddWithValue("@FileName", sourcePath);
                            cmd.Connection.Open();

                            txtCopy = (byte[])cmd.ExecuteScalar();

                            cmd.Connection.Close();
                        }
                    }

                    // In database mode the .txt content is the ResultsInfo row named by the source
                    // path with a .txt extension.
                    sr = new StreamReader(new MemoryStream(txtCopy));
                }
                else
                {
                    sr = new StreamReader(Path.ChangeExtension(rawFilePaths[i], "txt"));
                }

                bool loopBreaker = false;
                bool ifFirst = false;

                while (!loopBreaker && !sr.EndOfStream)
                {
                    str = sr.ReadLine();

                    if (str == null)
                    {
                        loopBreaker = true;
                    }
                    else
                    {
                        if (ifFirst)
                        {
                            text.AppendLine(str);
                        }
                        else
                        {
                            text.AppendLine("Raw file: " + targetPath);
                            ifFirst = true;
                        }

                        if (str.Contains("==="))
                        {
                            loopBreaker = true;
                        }
                    }
                }

                if (i == 0)
                {
                    sw.Write(text.ToString());
                }

                // Everything after each source's header, from every source, is appended to the one
                // output.
                while (!sr.EndOfStream)
                {
                    str = sr.ReadLine();

                    if (str.Contains("Capillary #: "))
                    {
                        str = "Capillary #: " + capCount.ToString();
                        ++capCount;
                    }

                    sw.WriteLine(str);
                }

                sr.Close();
            }

            sw.Flush();
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }

                sw.Close();
            }
        }
    }
}
