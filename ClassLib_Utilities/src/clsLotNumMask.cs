/*
 * Holds the rules for tray names, diluent, ladder and lot numbers as one shared instance: which
 * entries are required, minimum lengths and lists of mask strings. XmlSerializer stores these
 * rules in a file. Read copies values from the file into that instance. When the file is missing
 * or cannot be parsed, Read writes the instance's current values back out, so afterwards a file
 * exists whenever that save succeeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    [Serializable]
    public class clsLotNumMask
    {
        public bool TrayNameReq { get; set; }
        public bool DiluentLotReq { get; set; }
        public bool LadderLotReq { get; set; }
        public int TrayNameMinLen { get; set; }
        public int LotNumMinLen { get; set; }
        public List<string> TrayNameMasks { get; set; }
        public List<string> LotNumMasks { get; set; }

        public int LadNumMinLen { get; set; }
        public List<string> LadNumMasks { get; set; }

        public static clsLotNumMask Instance
        {
            get { return instance; }
        }
        
        private static readonly clsLotNumMask instance = new clsLotNumMask();

        /// <summary>
        /// Defaults: nothing required, minimum lengths zero and empty mask lists. Save writes these
        /// when no file exists yet.
        /// </summary>
        private clsLotNumMask()
        {
            TrayNameReq = false;
            DiluentLotReq = false;
            LadderLotReq = false;
            TrayNameMinLen = 0;
            LotNumMinLen = 0;
            LadNumMinLen = 0;
            TrayNameMasks = new List<string>();
            LotNumMasks = new List<string>();
            LadNumMasks = new List<string>();
        }

        /// <summary>
        /// Returns true only when an existing file was read. A newly written or rewritten file
        /// still gives false. The deserializer returns a separate object, so each field is copied
        /// into the shared instance, and ToList gives the instance its own lists.
        /// </summary>
        public bool Read(string fname)
        {
            bool ok = false;
            if (File.Exists(fname))
            {
                try
                {
                    XmlSerializer reader = new XmlSerializer(typeof(clsLotNumMask));

                    using (TextReader readin = new StreamReader(fname))
                    {
                        clsLotNumMask data = reader.Deserialize(readin) as clsLotNumMask;
                        TrayNameReq = data.TrayNameReq;
                        DiluentLotReq = data.DiluentLotReq;
                        LadderLotReq = data.LadderLotReq;

                        TrayNameMinLen = data.TrayNameMinLen;
                        LotNumMinLen = data.LotNumMinLen;
                        TrayNameMasks = data.TrayNameMasks.ToList();
                        LotNumMasks = data.LotNumMasks.ToList();

                        LadNumMinLen = data.LadNumMinLen;
                        LadNumMasks = data.LadNumMasks.ToList();

                        readin.Close();
                    }
                    ok = true;
                }
                catch (Exception eX)
                {
                    MessageBox.Show("Lot Number Configuration file unreadble. Configuration will be reset to default.\n\nContact your RALMENEX service representative to set configurations.", "Read lot number configuration failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    clsLog.ErrorLog("clsLotNumMask.Read", eX.ToString());
                    // Overwrites the file with whatever the instance holds now, including any
                    // fields already copied before the failure.
                    Save(fname);
                }
            }
            else
            {
                Save(fname);
            }
            return ok;
        }

        /// <summary>
        /// Replaces the whole file. Any failure is logged and returns false.
        /// </summary>
        public bool Save(string fname)
        {
            bool ok = false;
            try
            {
                XmlSerializer reader = new XmlSerializer(typeof(clsLotNumMask));
                TextWriter writer = new StreamWriter(fname);
                reader.Serialize(writer, this);
                writer.Close();
                ok = true;
            }
            catch(Exception eX)
            {
                clsLog.ErrorLog("clsLotNumMask.Save", eX.ToString());
            }
            return ok;
        }
    }
}
