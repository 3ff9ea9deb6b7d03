/*
 * Validates 16-character gel kit barcodes, splits them into kit type, lot and serial, and tracks
 * the millilitres each barcode has consumed in the tbl_Kit_ID table. UpdateOrInsertBarcode is the
 * main path: SanityCheckBarcode validates, Get_ml_usedByBarcode reads the current total and
 * creates the table when its query fails, GetKitVolume looks up the kit's volume in the kit
 * reference file, and one of the SQL builders gives the insert or update. Kit types and their
 * volumes come from the reference file through cls_RALMENEX_KRF, which WriteKitToFile extends. All
 * members are static and share only the constants and the DEBUG_ON switch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    public class clsBarcodeProcessor
    {
        /// <summary>
        /// Table name used in every SQL statement here; the table is created on demand by
        /// Get_ml_usedByBarcode and removed by DeleteBarcodeDatabaseTable.
        /// </summary>
        private static readonly string KIT_ID_TABLE_key = "tbl_Kit_ID";
        /// <summary>
        /// Barcode layout is 2 kit-type characters, 8 lot characters, 5 serial characters and 1
        /// check character, 16 in all; these lengths also size the table columns.
        /// </summary>
        private static readonly int VALID_BARCODE_LENGTH = 16;
        private static readonly int VALID_KID_TYPE_LENGTH = 2;
        private static readonly int VALID_LOT_NUMBER_LENGTH = 8;
        private static readonly int VALID_SERIAL_LENGTH = 5;
        /// <summary>
        /// When true, query results, built SQL and known kit codes are shown in message boxes,
        /// which block until dismissed.
        /// </summary>
        public static bool DEBUG_ON = false;

        #region Public Functions
        /// <summary>
        /// Inserts or Updates a Barcode in the Database
        /// </summary>
        /// <param name="barcode">Barcode</param>
        /// <param name="ml">volume to be added or subtracted</param>
        /// <returns></returns>
        public static BarcodeOutcome UpdateOrInsertBarcode(string barcode, int ml)
        {
            BarcodeOutcome bcOutcome = BarcodeOutcome.DEFAULT_FAIL;
            try
            {
                // Update the barcode in the database (insert if it isn't there already)
                if (SanityCheckBarcode(barcode))
                {
                    int usedVolume = Get_ml_usedByBarcode(barcode);
                    KitProperties kp = GetBarcodeElements(barcode);
                    // A kit may be used up to 1.5 times its listed volume: a kit volume of 100
                    // gives max_Volume 150.
                    float max_Volume = 1.5f * (GetKitVolume(kp.KitType));
                    // -1 means no row for this barcode, or the lookup failed and the table was
                    // just created, so the barcode is inserted with ml as its starting total.
                    if (usedVolume == -1)
                    {
                        // The arguments fill {0} to {3} in column order KitType, LotNumber,
                        // Serial, then barcode, while ml is already written into the SQL text.
                        CurrentUser.dbDatabase.ExecuteCommand(CreateSQLString_InsertNewBarcode(barcode, ml), kp.KitType, kp.LotNumber, kp.Serial, kp.Barcode);
                        bcOutcome = BarcodeOutcome.NEW_BARCODE;
                    }
                    else if (usedVolume + ml <= max_Volume)
                    {
                        // Reached when the new total stays within the limit, e.g. used 140 plus ml
                        // 10 gives 150 <= 150; a negative ml takes volume back off the total.
                        bcOutcome = BarcodeOutcome.KNOWN_BARCODE;
                        CurrentUser.dbDatabase.ExecuteCommand(CreateSQLString_AddOrSubtractConsumedVolume(barcode, ml), barcode);
                    }
                    else if (usedVolume >= max_Volume)
                    { 
                        // Already at or past the limit with a total that would exceed it, e.g.
                        // used 150 with ml 5; nothing is written.
                        bcOutcome = BarcodeOutcome.EXPIRED_BARCODE;
                    }
                    else if (usedVolume < max_Volume && (usedVolume + ml) > max_Volume)
                    {
                        // Under the limit before but over it after, e.g. used 140 with ml 20 gives
                        // 160 > 150; the stored total is left unchanged.
                        bcOutcome = BarcodeOutcome.KNOWN_BARCODE_TOO_MUCH_VOLUME_ADDED;
                    }
                    else
                    {
                        MessageBox.Show("");
                    }
                }
                else
                {
                    // Wrong length, wrong check character, or a kit type with no positive volume
                    // in the reference file.
                    bcOutcome = BarcodeOutcome.INVALID_BARCODE;
                }
            }
            catch (Exception e)
            {
                // Any exception ends here as DATABASE_FAIL, including a null barcode failing on
                // its Length inside SanityCheckBarcode.
                clsLog.ErrorLog("Gel Barcode Database", "Could not insert barcode " + barcode + " into the database: " + e.ToString());
                bcOutcome = BarcodeOutcome.DATABASE_FAIL;
            }
            return bcOutcome;
        }

        /// <summary>
        /// Deletes the table built in by this class
        /// </summary>
        /// <returns></returns>
        public static bool DeleteBarcodeDatabaseTable()
        {
            bool success = true;
            try
            {
                // Once dropped, the next Get_ml_usedByBarcode call fails its query and recreates
                // an empty table.
                CurrentUser.dbDatabase.ExecuteCommand("DROP TABLE " + KIT_ID_TABLE_key);
            }
            catch (Exception e1)
            {
                ClassLib_Utilities.clsLog.ErrorLog("Gel Barcode Database", "Could not delete the barcode table due to exception: " + e1.ToString());
                success = false;
            }
            return success;
        }

        #endregion

        #region Private Functions

        public static int Get_ml_usedByBarcode(string barcode)
        {
            // -1 is returned both when no row matches and when the query throws;
            // UpdateOrInsertBarcode treats it as an unknown barcode.
            int usedVolume = -1;
            try
            {
                // The barcode is passed as the argument for the {0} placeholder; barcode is the
                // primary key, so at most one row is expected and only the first is read.
                KitProperties[] results = CurrentUser.dbDatabase.ExecuteQuery<KitProperties>("SELECT * FROM "+ KIT_ID_TABLE_key +" WHERE Barcode = {0}", barcode).ToArray();
                if(DEBUG_ON)
                {
                    foreach(KitProperties kp in results)
                    {
                        MessageBox.Show("KitType: " + kp.KitType + " Serial: " + kp.Serial + " UsedVolume: " + kp.UsedML);
                    }
                }
                if (results.Length != 0)
                {
                    usedVolume = results[0].UsedML;
                }
            }
            catch (Exception qe)
            {
                // Any query failure is taken to mean the table is missing, so CREATE TABLE is
                // attempted; if the table does exist that command fails, is logged, and the
                // query error is rethrown.
                clsLog.EventLog("Gel Barcode Database", "Barcode table not found.  Creating new barcode table.");
                // Columns are declared in the order the positional VALUES list of
                // CreateSQLString_InsertNewBarcode relies on: KitType, LotNumber, Serial, UsedML,
                // barcode.
                string cmd = "CREATE TABLE " + KIT_ID_TABLE_key + "( KitType nchar(" + VALID_KID_TYPE_LENGTH +
                            ") NOT NULL, LotNumber nchar(" + VALID_LOT_NUMBER_LENGTH +
                            ") NOT NULL,Serial nchar(" + VALID_SERIAL_LENGTH +
                            ") NOT NULL, UsedML int NOT NULL, barcode nchar(" + VALID_BARCODE_LENGTH + ") PRIMARY KEY)";
                try
                {
                    CurrentUser.dbDatabase.ExecuteCommand(cmd);
                }
                catch (Exception e)
                {
                    clsLog.ErrorLog("Gel Barcode Database", "Couldn't create table: " + e.ToString());
                    throw qe;
                }
            }
            return usedVolume;
        }

        public static KitProperties GetKitProperties(string barcode)
        {
            KitProperties kitProps = null;
            // Null for a barcode that is not 16 characters; otherwise its first two characters
            // select the reference file entry, and the dictionary indexer throws
            // KeyNotFoundException when that kit type is absent.
            KitProperties kp = GetBarcodeElements(barcode);
            if (kp != null)
            {
                string kitID = kp.KitType;
                kitProps = cls_RALMENEX_KRF.ReadFile(cls_RALMENEX_KRF.GetKitReferenceFileName())[kitID];
            }
            return kitProps;
        }

        public static bool WriteKitToFile(string fileName, string kitType, string kitName, string gelName, int kitVolume)
        {
            bool success = true;
            Dictionary<string, KitProperties> krf = null;
            // Existing kits are loaded first so the new entry is added to them rather than
            // replacing the file's contents.
            krf = cls_RALMENEX_KRF.ReadFile(fileName);
            if (krf == null)
            {
                krf = new Dictionary<string, KitProperties>();
            }
            KitProperties kp = new KitProperties();
            kp.KitType = kitType;
            kp.KitName = kitName;
            kp.GelName = gelName;
            // In the reference file UsedML stores the kit's full volume, which GetKitVolume reads
            // back.
            kp.UsedML = kitVolume;

            try
            {
                // Dictionary.Add throws ArgumentException on a duplicate kit type, so an existing
                // entry is never overwritten and nothing is written.
                krf.Add(kp.KitType, kp);
            }
            catch (ArgumentException)
            {
                clsLog.EventLog("Kit Reference File", "Kit type is already known.");
                success = false;
            }
            if (success)
            {
                // The merged dictionary is saved back to the file it was read from.
                cls_RALMENEX_KRF.WriteFile(fileName, krf);
            } 
            return success;
        }

        private static Dictionary<string, KitProperties> ReadKnownKits(string kitReferenceFile)
        {
            Dictionary<string, KitProperties> krf = null;
            krf = cls_RALMENEX_KRF.ReadFile(cls_RALMENEX_KRF.GetKitReferenceFileName());

            // Debug output shows the number of kits read and then every kit type key.
            if (DEBUG_ON)
            {
                MessageBox.Show(krf.Count.ToString());
                string knownCodes = "Read krf kit codes: ";

                foreach (KeyValuePair<string, KitProperties> pair in krf)
                {
                    knownCodes += " " + pair.Key;
                }
                MessageBox.Show(knownCodes);
            }
            return krf;
        }

        public static bool SanityCheckBarcode(string barcode)
        {
            bool isValid = false;

            // Wa or Na barcodes of the right length pass without a checksum test or kit lookup.
            if (VALID_BARCODE_LENGTH == barcode.Length && BarcodeAllowsUnlimitedUse(barcode))
            {
                isValid = true;
            }
            else if (VALID_BARCODE_LENGTH == barcode.Length && ChecksumIsCorrect(barcode))
            {
                // A correct check character is not enough: the kit type must also have a positive
                // volume, and GetKitVolume returns -1 for types missing from the reference file.
                KitProperties kp = GetBarcodeElements(barcode);
                if (0 < GetKitVolume(kp.KitType))
                {
                    isValid = true;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Checks to see if a barcode will allow separations to be attempted using this kit.
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public static bool BarcodeCannotRunSeparations(string barcode)
        {
            // True exactly for the unlimited-use Wa or Na barcodes of length 16.
            return BarcodeAllowsUnlimitedUse(barcode);
        }

        /// <summary>
        /// Checks to see if the barcode is a manually entered barcode which allows
        /// the barcode to be used an unlimited number of times.
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public static bool BarcodeAllowsUnlimitedUse(string barcode)
        {
            bool AllowsUnlimitedUse = false;
            if (VALID_BARCODE_LENGTH == barcode.Length)
            {
                // Only length and prefix are tested here; the check character is not.
                if (barcode.StartsWith("Wa") || barcode.StartsWith("Na"))
                {
                    AllowsUnlimitedUse = true;
                }
            }
            return AllowsUnlimitedUse;
        }

        #region clsMetricsDB Functions

        /// <summary>
        /// This function computes a one character hexadecimal checksum from the input data.
        /// </summary>
        /// <param name="barcodeData"> String passed into this function is assumed to be the
        /// KIT_TYPE, LOT_NUMBER, and SERIAL_NUMBER in that order.  All other data computes 
        /// to the incorrect checksum.</param>
        /// <returns></returns>
        public static string ComputeChecksum(string barcodeData)
        {
            // Expects the 15 characters before the check character; any other length gives "-1",
            // which never equals a single check character, so ChecksumIsCorrect fails.
            if (barcodeData.Length != (VALID_BARCODE_LENGTH - 1))
            {
                return "-1";
            }
            int chksum_1 = 0;
            foreach (char c in barcodeData)
            {
                // Adds each character's code: fifteen '0' characters at 48 each sum to 720.
                chksum_1 += c;
            }
            // Keeps the remainder mod 16: 720 % 16 = 0 gives "0"; "AB" followed by thirteen '0's
            // sums to 755, and 755 % 16 = 3 gives "3".
            chksum_1 %= 0x10;
            // X formats one uppercase hex digit from 0 to F, so a lowercase check character never
            // matches.
            return string.Format("{0:X}", chksum_1);
        }

        #endregion

        #region Database Functions

        private static int GetKitVolume(string KitTypeCode)
        {
            // -1 when the kit type has no entry; otherwise the volume stored in that entry's
            // UsedML.
            int kitVolume = -1;
            KitProperties kp = null;
            // The reference file is read again on every call.
            if (cls_RALMENEX_KRF.ReadFile(cls_RALMENEX_KRF.GetKitReferenceFileName()).TryGetValue(KitTypeCode, out kp))
            {
                kitVolume = kp.UsedML;
            }
            return kitVolume;
        }

        private static string CreateSQLString_InsertNewBarcode(string barcode, int ml)
        {
            KitProperties kp = null;
            string cmdStr = null;
            kp = GetBarcodeElements(barcode);
            // A negative starting volume is refused: null is returned and the problem is only
            // logged.
            if (kp != null && ml >= 0)
            {
                // ml goes into the SQL text; the four barcode parts stay as {0} to {3} for the
                // caller's arguments.
                cmdStr = "INSERT INTO " + KIT_ID_TABLE_key + " VALUES ({0}, {1}, {2}," + ml + ", {3})";
                if (DEBUG_ON) { MessageBox.Show(cmdStr); }
            }
            else
            {
                clsLog.ErrorLog("Gel Barcode Database", "Invalid barcode and/or volume specified: " + barcode + " " + ml + " ml.");
            }
            return cmdStr;
        }

        private static string CreateSQLString_AddOrSubtractConsumedVolume(string barcode, int ml)
        {
            KitProperties kp = null;
            string cmdStr = null;
            kp = GetBarcodeElements(barcode);
            if (kp != null)
            {
                // Adds ml to the stored total in one statement, so a negative ml subtracts; the
                // caller supplies the barcode for {0}.
                cmdStr = "UPDATE " + KIT_ID_TABLE_key + " SET UsedML = UsedML + "+ml+" WHERE barcode = {0}";
                if (DEBUG_ON) { MessageBox.Show(cmdStr); }
            }
            else
            {
                clsLog.ErrorLog("Gel Barcode Database", "Invalid barcode and/or volume specified: " + barcode + " " + ml + " ml.");
            }
            return cmdStr;
        }



        /// <summary>
        /// Determines Kit Type, Lot, and Serial number from the Barcode provided.
        /// </summary>
        /// <param name="barcode">Barcode in properly formatted version</param>
        /// <returns></returns>
        private static KitProperties GetBarcodeElements(string barcode)
        {
            KitProperties kp = null;
            if (barcode.Length == VALID_BARCODE_LENGTH)
            {
                kp = new KitProperties();
                // Positions 0-1 are the kit type, 2-9 the lot and 10-14 the serial; position 15,
                // the check character, is kept only inside Barcode. E.g. "AB1234567890123C" gives
                // AB, 12345678 and 90123.
                kp.KitType = barcode.Substring(0, 2);
                kp.LotNumber = barcode.Substring(2, 8);
                kp.Serial = barcode.Substring(10, 5);
                kp.Barcode = barcode;
            }
            return kp;
        }

        /// <summary>
        /// Checks to see if the checksum of the barcode is correct;
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        private static bool ChecksumIsCorrect(string barcode)
        {
            if (barcode.Length != VALID_BARCODE_LENGTH)
            {
                return false;
            }
            // Splits off the last character as the given check character and recomputes it from
            // the first 15.
            string barcodeData = barcode.Substring(0, (barcode.Length-1));
            string checksum = barcode.Substring(barcode.Length - 1);
            string computedChecksum = ComputeChecksum(barcodeData);
            if (checksum == computedChecksum)
            {
                return true;
            }

            return false;
        }

        #endregion

        #endregion
    }
}
