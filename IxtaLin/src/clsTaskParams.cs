/*
 * Shows and edits the parameters of method tasks in a three-column grid: task, parameter, value.
 * A task's parameters are read and set through its own method-file calls, WriteParams and
 * ReadParams, on a scratch INI file, so each task type brings its own parameter names and parsing.
 * The task name and step number are not offered for editing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using IxtaLin.MethodClasses;
using RALMENEX.Utility.Files;

namespace IxtaLin
{
    internal static class clsTaskParams
    {
        private static readonly string[] hidden = { "TaskName", "methodStep" };

        /// <summary>
        /// One row per parameter of each task, tagged with its task; the first column reads
        /// "n. TaskName".
        /// </summary>
        public static void Fill(DataGridView grid, IList<ctrlTaskBase> tasks)
        {
            grid.Rows.Clear();
            string tmp = Path.GetTempFileName();
            try
            {
                for (int i = 0; i < tasks.Count; i++)
                {
                    File.WriteAllText(tmp, "");
                    tasks[i].WriteParams(new CIniFile(tmp), "Task");
                    foreach (string line in File.ReadAllLines(tmp))
                    {
                        int eq = line.IndexOf('=');
                        if (eq <= 0 || Array.IndexOf(hidden, line.Substring(0, eq)) >= 0) continue;
                        int r = grid.Rows.Add((i + 1) + ". " + tasks[i].TaskName, line.Substring(0, eq), line.Substring(eq + 1));
                        grid.Rows[r].Tag = tasks[i];
                    }
                }
            }
            finally
            {
                File.Delete(tmp);
            }
        }

        /// <summary>
        /// Sets every task in the grid from its rows; a value the task cannot parse throws.
        /// </summary>
        public static void Apply(DataGridView grid)
        {
            grid.EndEdit();
            string tmp = Path.GetTempFileName();
            try
            {
                CIniFile ini = new CIniFile(tmp);
                List<ctrlTaskBase> tasks = new List<ctrlTaskBase>();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    ctrlTaskBase task = (ctrlTaskBase)row.Tag;
                    if (!tasks.Contains(task)) tasks.Add(task);
                    ini.IniWriteValue("Task" + tasks.IndexOf(task), (string)row.Cells[1].Value, Convert.ToString(row.Cells[2].Value));
                }
                for (int i = 0; i < tasks.Count; i++)
                    tasks[i].ReadParams(ini, "Task" + i);
            }
            finally
            {
                File.Delete(tmp);
            }
        }

        /// <summary>
        /// A read-only task and parameter grid with an editable value column.
        /// </summary>
        public static DataGridView NewGrid()
        {
            DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("colTask", "Task");
            grid.Columns.Add("colParam", "Parameter");
            grid.Columns.Add("colValue", "Value");
            grid.Columns[0].ReadOnly = true;
            grid.Columns[1].ReadOnly = true;
            return grid;
        }
    }
}
