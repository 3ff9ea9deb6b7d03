/*
 * Details of the run in progress, shared by the run queue on the UI thread and the task worker
 * thread: the results folder and file name prefix, the selected stage row, the samples, and the
 * prerun and injection values that the separation task writes into the raw file header.
 */
using System;
using System.IO;

using ClassLib_Utilities;

namespace IxtaLin
{
    public static class RunInfo
    {
        public static string RunPath = "", RunFolderPref = "", RunNotes = "", Datapath = "";
        /// <summary>
        /// Full path prefix of the result files, ending in '.', so DataName + "raw" is the raw file.
        /// </summary>
        public static string DataName = "";
        public static FS10K_StagePositions SelPos = FS10K_StagePositions.Last;
        public static int PrerunTimeMin, InjTimeSec;
        public static double PrerunKV, InjKV;
        private static SampRec[] sampInfo;

        public static SampRec[] SampInfo { get { return sampInfo; } }

        public static void Clear()
        {
            RunPath = RunFolderPref = RunNotes = Datapath = DataName = "";
            SelPos = FS10K_StagePositions.Last;
            PrerunTimeMin = InjTimeSec = 0;
            PrerunKV = InjKV = 0;
            sampInfo = null;
        }

        /// <summary>
        /// s may be null for methods that have no samples.
        /// </summary>
        public static void SetSampInfo(SampRec[] s)
        {
            sampInfo = s;
        }

        /// <summary>
        /// Writes the sample file read with the raw file: operator and notes, a "=====" line, then
        /// the well and sample ID of each capillary.
        /// </summary>
        public static void WriteSampleFile(string path)
        {
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.WriteLine("Raw file: " + DataName + "raw");
                sw.WriteLine("Operator: " + (CurrentUser.UserName ?? ""));
                sw.WriteLine("Notes: " + RunNotes);
                sw.WriteLine("=====");
                for (int i = 0; sampInfo != null && i < sampInfo.Length; i++)
                {
                    SampRec s = sampInfo[i];
                    sw.WriteLine("Capillary #: " + (s != null && s.CapNum > 0 ? s.CapNum : i + 1));
                    sw.WriteLine("Well: " + (s != null ? s.Well : ""));
                    sw.WriteLine("Sample ID: " + (s != null ? s.sampID : ""));
                }
            }
        }
    }
}
