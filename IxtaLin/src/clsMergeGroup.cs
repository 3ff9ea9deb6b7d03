/*
 * The runs of one tray queued with row merging: their raw files are collected with their merge
 * index and, once the group is complete, merged in index order into one raw file (with its sample
 * sheet and method) in a "Merged" folder beside the runs' date folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ClassLib_Utilities;
using IxtaLin.MethodClasses;

namespace IxtaLin
{
    public class clsMergeGroup
    {
        private List<KeyValuePair<int, string>> items = new List<KeyValuePair<int, string>>();

        public long MergeID { get; private set; }
        public clsMethod Method { get; set; }
        public string MergedFile { get; private set; } = "";
        public string ErrorMsg { get; private set; } = "";

        public int ItemCount { get { return items.Count; } }

        public clsMergeGroup(long mergeID)
        {
            MergeID = mergeID;
        }

        public void AddItem(string rawFile, int mergeIndex)
        {
            items.Add(new KeyValuePair<int, string>(mergeIndex, rawFile));
        }

        /// <summary>
        /// Merges the raw files that exist, in merge index order; false with ErrorMsg on failure.
        /// </summary>
        public bool DoMerge()
        {
            string[] files = items.OrderBy(i => i.Key).Select(i => i.Value).Where(File.Exists).ToArray();
            DateTime now = DateTime.Now;
            string name = Method.TrayName.Trim().Length > 0 ? Method.TrayName.Trim() : "Merged";
            MergedFile = Path.Combine(Method.RunPath, now.ToString("yyyy MM dd"), "Merged " + now.ToString("HH-mm-ss"), name + ".raw");
            if (!clsRawFileMerge.Instance.mergeRawFiles(files, MergedFile))
            {
                ErrorMsg = clsRawFileMerge.Instance.ErrorMsg.Length > 0 ? clsRawFileMerge.Instance.ErrorMsg : "Merging needs 2 to 8 raw files, found " + files.Length;
                return false;
            }
            return true;
        }
    }
}
