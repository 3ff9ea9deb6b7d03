/*
 * A method: a named list of task controls with the run settings that go with it. It is saved and
 * read as an INI file: [Method Summary] holds the name, type, task count and run settings, and
 * [Task1]..[TaskN] hold each task's class and parameters. The copy constructor clones the tasks,
 * because the run engine disposes each task once it has run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using ClassLib_Utilities;
using RALMENEX.Utility.Files;

namespace IxtaLin.MethodClasses
{
    public class clsMethod
    {
        public const string SectionSummary = "Method Summary";

        public string Name { get; set; } = "";
        public methodTypes MethodType { get; set; }
        public List<ctrlTaskBase> Tasks { get; set; } = new List<ctrlTaskBase>();
        /// <summary>
        /// File the method was last read from or written to.
        /// </summary>
        public string MethodFile { get; set; } = "";

        public string TrayName = "", RunPath = "", RunFolder = "", RunNotes = "", CopyPath = "", PathCalFile = "", GelType = "", CapLen = "";
        public bool CopyData, CreateCalFile, UseCalFile, MergeEnable;
        public long MergeID;
        public int MergeIndex;

        private FS10K_StagePositions selRow = FS10K_StagePositions.Last;
        private SampRec[] sampInfo;

        public FS10K_StagePositions SelRow { get { return selRow; } }
        public SampRec[] SampInfo { get { return sampInfo; } }

        public clsMethod(methodTypes type)
        {
            MethodType = type;
        }

        public clsMethod(clsMethod m)
        {
            MethodType = m.MethodType;
            MethodFile = m.MethodFile;
            Dictionary<string, string> d = new Dictionary<string, string>();
            m.Exchange((k, v) => { d[k] = v; return v; });
            Exchange((k, v) => d.ContainsKey(k) ? d[k] : v);
            sampInfo = m.sampInfo;
            foreach (ctrlTaskBase t in m.Tasks)
                Tasks.Add(t.Clone());
        }

        public void SetSelectedRow(FS10K_StagePositions pos)
        {
            selRow = pos;
        }

        public void SetSampInfo(SampRec[] s)
        {
            sampInfo = s;
        }

        /// <summary>
        /// Loads a method file as the class its Type names.
        /// </summary>
        public static clsMethod Load(string file)
        {
            string t = new CIniFile(file).IniReadStr(SectionSummary, "Type", "");
            if (t == methodTypes.SEPARATION.ToString())
                return new clsMethodSep(file);
            if (t == methodTypes.CONDITIONING.ToString())
                return new clsMethodCond(file);
            clsMethod m = new clsMethod(methodTypes.TALVEVIOD);
            m.Read(file);
            return m;
        }

        /// <summary>
        /// Passes each summary value through x as (key, current text) and takes back the result;
        /// writing, reading and copying all go through here.
        /// </summary>
        protected virtual void Exchange(Func<string, string, string> x)
        {
            Name = x("Name", Name);
            methodTypes mt;
            if (Enum.TryParse(x("Type", MethodType.ToString()), out mt)) MethodType = mt;
            TrayName = x("TrayName", TrayName);
            RunPath = x("RunPath", RunPath);
            RunFolder = x("RunFolder", RunFolder);
            RunNotes = x("RunNotes", RunNotes);
            CopyPath = x("CopyPath", CopyPath);
            PathCalFile = x("PathCalFile", PathCalFile);
            GelType = x("GelType", GelType);
            CapLen = x("CapLen", CapLen);
            CopyData = bool.Parse(x("CopyData", CopyData.ToString()));
            CreateCalFile = bool.Parse(x("CreateCalFile", CreateCalFile.ToString()));
            UseCalFile = bool.Parse(x("UseCalFile", UseCalFile.ToString()));
            MergeEnable = bool.Parse(x("MergeEnable", MergeEnable.ToString()));
            MergeID = long.Parse(x("MergeID", MergeID.ToString()));
            MergeIndex = int.Parse(x("MergeIndex", MergeIndex.ToString()));
            Enum.TryParse(x("SelRow", selRow.ToString()), out selRow);
        }

        protected static double Dbl(Func<string, string, string> x, string key, double v)
        {
            return double.Parse(x(key, v.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        }

        public void Read(string file)
        {
            if (!File.Exists(file))
                throw new FileNotFoundException("Method file not found: " + file);
            CIniFile ini = new CIniFile(file);
            MethodFile = file;
            Exchange((k, v) => ini.IniReadStr(SectionSummary, k, v));
            Tasks.Clear();
            int n = ini.IniReadInt(SectionSummary, "TaskCount", 0);
            for (int i = 1; i <= n; i++)
            {
                Type t = typeof(ctrlTaskBase).Assembly.GetType("IxtaLin.MethodClasses." + ini.IniReadStr("Task" + i, "Class", ""));
                if (t == null || !t.IsSubclassOf(typeof(ctrlTaskBase)))
                    throw new Exception("Unknown task in " + file + ", Task" + i);
                ctrlTaskBase task = (ctrlTaskBase)Activator.CreateInstance(t);
                task.ReadParams(ini, "Task" + i);
                Tasks.Add(task);
            }
        }

        /// <summary>
        /// Replaces the file. It never throws, because the run engine calls it with no try; a
        /// failure is logged and returns false.
        /// </summary>
        public bool Write(string file)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                if (File.Exists(file)) File.Delete(file);
                CIniFile ini = new CIniFile(file);
                Exchange((k, v) => { ini.IniWriteValue(SectionSummary, k, v); return v; });
                ini.IniWriteValue(SectionSummary, "TaskCount", Tasks.Count.ToString());
                for (int i = 0; i < Tasks.Count; i++)
                {
                    ini.IniWriteValue("Task" + (i + 1), "Class", Tasks[i].GetType().Name);
                    Tasks[i].WriteParams(ini, "Task" + (i + 1));
                }
                MethodFile = file;
                return true;
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Method", "Writing " + file + ": " + ex.Message);
                return false;
            }
        }
    }
}
