/*
 * Keeps configuration parameters in a static table of trimmed name and value strings, loaded from
 * the ParamsConfigs rows of CurrentUser.dbDatabase when the class is first used. GetParam returns
 * values converted to a requested type and adds missing names with their defaults, while
 * UpdateParam changes only the cached text. Nothing reaches the database until WriteParams updates
 * or inserts a row for every cached entry. Failures go to clsLog.ErrorLog and a message box rather
 * than being thrown.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Data.Linq;

namespace ClassLib_Utilities
{
    public static class ConfigTable
    {
        private const string ExceptionCode = "Exception";
        /// <summary>
        /// Maps trimmed name to trimmed value; every entry, including defaults added by GetParam,
        /// is written back by WriteParams.
        /// </summary>
        private static Hashtable confgTable;

        static ConfigTable()
        {
            confgTable = new Hashtable();
            ConfigTable.ReadParams();
        }

        /// <summary>
        /// Clears and reloads the cache, dropping any entries not yet saved by WriteParams.
        /// </summary>
        public static void ReadParams()
        {
            string PM = "ConfigTable:ReadParams";

            try
            {
                var configParams = from p in CurrentUser.dbDatabase.ParamsConfigs
                                   orderby p.ParamName
                                   select p;

                confgTable.Clear();
                foreach (ParamsConfig p in configParams)
                {
                    // Hashtable.Add throws on a repeated key, so of two rows whose names trim to
                    // the same text only the first in name order is kept. A row with a null name
                    // or value also throws here and is skipped silently.
                    try
                    {
                        confgTable.Add(p.ParamName.Trim(), p.txtValue.Trim());
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(ExceptionCode, PM + ", " + ex.Message);
                MessageBox.Show(PM + ": " + ex.Message, "Exception Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each entry is matched by exact name, updated or inserted with type 'T', and submitted on
        /// its own, so an exception stops the loop with the earlier entries already saved.
        /// </summary>
        public static void WriteParams()
        {
            string PM = "ConfigTable:WriteParams";

            try
            {
                IDictionaryEnumerator en = confgTable.GetEnumerator();
                while (en.MoveNext())
                {
                    DictionaryEntry de = (DictionaryEntry)en.Current;
                    var configParams = from p in CurrentUser.dbDatabase.ParamsConfigs
                                       orderby p.ParamName
                                       where p.ParamName == de.Key.ToString()
                                       select p;

                    if (configParams.Count() > 0)
                    {
                        ParamsConfig cp = configParams.First();
                        cp.txtValue = de.Value.ToString().Trim();
                        // KeepChanges reloads the row while keeping the new txtValue, which the
                        // SubmitChanges below then stores.
                        CurrentUser.dbDatabase.Refresh(RefreshMode.KeepChanges, cp);
                    }
                    else
                    {
                        ParamsConfig newRec = new ParamsConfig()
                        {
                            ParamName = de.Key.ToString().Trim(),
                            txtValue = de.Value.ToString().Trim(),
                            type = 'T'
                        };
                        CurrentUser.dbDatabase.ParamsConfigs.InsertOnSubmit(newRec);
                    }
                    CurrentUser.dbDatabase.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(ExceptionCode, PM + ", " + ex.Message);
                MessageBox.Show(PM + ": " + ex.Message, "Exception Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only the cache changes; WriteParams must run afterwards for the value to be stored.
        /// </summary>
        public static void UpdateParam(string Name, object Val, char valType)
        {
            string PM = "ConfigTable:UpdateParam";

            if (confgTable.ContainsKey(Name))
            {
                confgTable[Name] = Val.ToString();
                return;
            }

            try
            {
                confgTable.Add(Name, Val.ToString());
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(ExceptionCode, PM + ", " + ex.Message);
                MessageBox.Show(PM + ": " + ex.Message, "Exception Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Converts the cached text by valType, case-insensitively: L gives an Int32, D or F a
        /// Double, S or T the trimmed string, so a cached "30" read with 'l' returns 30. A missing
        /// name is cached with DefaultVal's text and DefaultVal is returned unconverted.
        /// </summary>
        public static object GetParam(string Name, object DefaultVal, char valType)
        {
            string PM = "ConfigTable:GetParam";

            string ctVal = DefaultVal.ToString();
            string valTp;
            object result = DefaultVal;

            bool inTable = true;
            if (confgTable.ContainsKey(Name))
            {
                ctVal = confgTable[Name].ToString();
            }
            else
            {
                try
                {
                    inTable = false;
                    confgTable.Add(Name, DefaultVal.ToString());
                }
                catch { }
            }

            if (inTable)
            {
                valTp = valType.ToString();

                try
                {
                    switch (valTp.ToUpper())
                    {
                        case "L":
                            result = Convert.ToInt32(ctVal.Trim());
                            break;
                        case "D":
                        case "F":
                            result = Convert.ToDouble(ctVal.Trim());
                            break;
                        case "S":
                        case "T":
                            result = ctVal.Trim();
                            break;
                        default:
                            throw new Exception("Illegal parameter type");
                    }
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(ExceptionCode, PM + ", " + ex.Message);
                    MessageBox.Show(PM + ": " + ex.Message, "Invalid Config Parameter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = DefaultVal;
                }
            }
            return result;

        }
    }
}
