/*
 * Reads and writes the kit reference file, which lists the gel kits the instrument knows. Each
 * line holds one kit as tab-separated fields: kit type (the barcode's first two characters), kit
 * name, gel name and the kit's volume in mL. The file sits beside the program as Kits.krf.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ClassLib_Utilities
{
    public static class cls_RALMENEX_KRF
    {
        public static string GetKitReferenceFileName()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Kits.krf");
        }

        /// <summary>
        /// Returns the kits keyed by kit type, empty when the file is missing. Lines with fewer
        /// than four fields or a volume that is not a number are skipped; a repeated kit type keeps
        /// its last line.
        /// </summary>
        public static Dictionary<string, KitProperties> ReadFile(string fileName)
        {
            Dictionary<string, KitProperties> kits = new Dictionary<string, KitProperties>();
            if (!File.Exists(fileName))
                return kits;
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] f = line.Split('\t');
                int ml;
                if (f.Length < 4 || !int.TryParse(f[3].Trim(), out ml))
                    continue;
                kits[f[0].Trim()] = new KitProperties { KitType = f[0].Trim(), KitName = f[1], GelName = f[2], UsedML = ml };
            }
            return kits;
        }

        /// <summary>
        /// Replaces the file with one line per kit, in the dictionary's order.
        /// </summary>
        public static void WriteFile(string fileName, Dictionary<string, KitProperties> kits)
        {
            List<string> lines = new List<string>();
            foreach (KitProperties kp in kits.Values)
                lines.Add(kp.KitType + "\t" + kp.KitName + "\t" + kp.GelName + "\t" + kp.UsedML);
            File.WriteAllLines(fileName, lines);
        }
    }
}
