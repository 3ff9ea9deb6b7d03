/*
 * Describes a peak flag rule made of one or two criteria, each with a value, a unit, an operator
 * and a range, joined by a connector. toString and fromString write and read the rule as
 * comma-separated text. GetCriteriaString builds display text by indexing the label arrays with
 * the stored indices. checkFlagCriteria tests one criterion against a capillary's peaks through
 * CompValue. A bp criterion searches every peak and records the matching index in a ref variable,
 * while concentration and RFU criteria only test that recorded peak, so the bp check must run
 * first with the same variable.
 */
using System;
using System.Globalization;

namespace ClassLib_Utilities.AutoDataProcessing
{
    /// <summary>
    /// A class to define the flags for specific species in the auto-analysis base-pair tables
    /// </summary>
    public class clsFlag
    {
        #region Properties
        
        public string tag { get; set; } // Flag description for use in the status column of the auto-analysis tables

        // Criteria 1
        public double Value1 { get; set; } // Optional input to choose peaks you are looking for
        /// <summary>
        /// Index into units and EUnits: 0 bp, 1 ng/uL, 2 nmole/L, 3 RFU; any value outside 0 to 3
        /// makes GetCriteriaString throw.
        /// </summary>
        public int UnitsIdx1 { get; set; } 
        /// <summary>
        /// Index into operators and EOps; for +/- the test is |peak - Value1| &lt;= Range1, while
        /// &gt;, &lt; and = compare the peak against Range1 itself.
        /// </summary>
        public int OperatorIdx1 { get; set; }
        public double Range1 { get; set; } // Optional input to incorporate a range of acceptable peak size

         // Criteria 2 (Optional)
        public int ConnectOpIdx { get; set; } // Allows you to chain multiple flags together (e.g. "Mega: 1500-1600 bp AND 3000-3100 bp")
        public double Value2 { get; set; }
        public int UnitsIdx2 { get; set; } 
        public int OperatorIdx2 { get; set; }
        public double Range2 { get; set; } 

        #endregion

        #region Local Variables

        /// <summary>
        /// Each label array is indexed by its matching enum value, so its order must stay in step
        /// with EUnits, EOps and EConnector.
        /// </summary>
        private string[] units = new string[] { "bp", "ng/uL", "nmole/L", "RFU" };
        public enum EUnits { bp = 0, ng_uL = 1, nmolar = 2, RFU = 3 }
     
        private string[] operators = new string[] { "+/-", ">", "<", "=" };
        public enum EOps { plus_minus = 0, g_than = 1, l_than = 2, equal = 3 }

        private string[] connectors = new string[] { "...", "AND", "OR", "AND NOT", "NOR" };
        public enum EConnector { none = 0, and = 1, or = 2, and_not = 3, nor = 4 }

        #endregion
        #region Constructor

        /// <summary>
        /// The constructor of the clsFlag class
        /// </summary>
        public clsFlag() 
        {
            // Starts from an empty tag and all-zero criteria, which means bp, +/- and no
            // connector.
            ClearVals();
        }

        #endregion
        #region Local Subroutines

        /// <summary>
        /// A subroutine to clear all of the criteria
        /// </summary>
        private void ClearVals()
        {
            tag = "";
            Value1 = 0;
            UnitsIdx1 = 0;
            OperatorIdx1 = 0;
            Range1 = 0;
            
            ConnectOpIdx = 0;
            Value2 = 0;
            UnitsIdx2 = 0;
            OperatorIdx2 = 0;
            Range2 = 0;
        }

        #endregion
        #region Public Subroutines

        /// <summary>
        /// A subroutine to create a CSV string containing all of the information in the clsFlag text box
        /// </summary>
        public string toString()
        {
            // Always writes all ten fields, so fromString takes its two-criteria branch. Numbers
            // use #####0.0##, so 1500 becomes 1500.0 and 12.34567 becomes 12.346. A comma inside
            // tag adds a field, and fromString then rejects the string.
            return (tag + "," + Value1.ToString("#####0.0##", CultureInfo.InvariantCulture) + "," + UnitsIdx1 + "," + OperatorIdx1 + "," + Range1.ToString("#####0.0##", CultureInfo.InvariantCulture) + "," + ConnectOpIdx + "," + Value2.ToString("#####0.0##", CultureInfo.InvariantCulture) + "," + UnitsIdx2 + "," + OperatorIdx2 + "," + Range2.ToString("#####0.0##", CultureInfo.InvariantCulture));
        }

        public string GetCriteriaString()
        {
            string sTmp;
            string sVal1 = Value1.ToString("#####0.0##");
            string sVal2 = Value2.ToString("#####0.0##");
            // Value only matters for +/-, so other operators show a placeholder and treat Range as
            // the threshold. For example, bp, > and Range1 1000 give "[Value] bp > 1000.0", while
            // 1500 bp +/- 50 gives "1500.0 bp +/- 50.0".
            if (OperatorIdx1 > 0) sVal1 = "[Value]";
            if (OperatorIdx2 > 0) sVal2 = "[Value]";
            sTmp = sVal1 + " " + units[UnitsIdx1] + " " + operators[OperatorIdx1] + " " + Range1.ToString("#####0.0##");
            if (ConnectOpIdx > 0) sTmp += " " + connectors[ConnectOpIdx] + " " +  sVal2 + " " + units[UnitsIdx2] + " " + operators[OperatorIdx2] + " " + Range2.ToString("#####0.0##"); 
            return sTmp;
        }

        /// <summary>
        /// Populate the clsFlag text box by reading a csv string
        /// </summary>
        /// <param name="csvString">The csv string</param>
        public bool fromString(string csvString)
        {
            bool ok = false;
            char[] delim = { ',' };
            string[] sp = csvString.Split(delim);
            // Resets first, so a six-field string leaves criterion 2 at zero. If parsing throws
            // partway, the fields read before the failure stay set and false is returned.
            ClearVals();
            try
            {
                // Only the six-field one-criterion form or the ten-field form is accepted; any
                // other count returns false without logging.
                if ((sp.Length == 6) || (sp.Length == 10))
                {
                    tag             = sp[0];
                    Value1          = double.Parse(sp[1], CultureInfo.InvariantCulture);
                    UnitsIdx1       = int.Parse(sp[2]);
                    OperatorIdx1    = int.Parse(sp[3]);
                    Range1          = double.Parse(sp[4], CultureInfo.InvariantCulture);
                    
                    ConnectOpIdx    = int.Parse(sp[5]);
                    if (sp.Length > 6) // There are two conditionals to this flag test
                    {
                        Value2          = double.Parse(sp[6], CultureInfo.InvariantCulture);
                        UnitsIdx2       = int.Parse(sp[7]);
                        OperatorIdx2    = int.Parse(sp[8]);
                        Range2          = double.Parse(sp[9], CultureInfo.InvariantCulture);
                    }

                    ok = true;
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Exception", ex.ToString());
            }
            return ok;
        }

        /// <summary>
        /// Checks to see if an individual peak matches the parameters set by a clsFlag instance
        /// </summary>
        /// <param name="peaks">The list of TPeakRecs corresponding to the peaks of the current capillary</param>
        /// <param name="value">The size, concentration, or RFU of the specific peak</param>
        /// <param name="unitIdx">Indicates whether the peak in question is specified in base-pairs, concentration, or RFU</param>
        /// <param name="operatorIdx">Determines exactly how to compare the actual peak value to the expected value</param>
        /// <param name="range">Indicates the variability of the expected value</param>
        /// <param name="peakIdx">The index of the peak that has met the criteria, or -1 if none have</param>
        private bool checkFlagCriteria(TPeakRecs[] peaks, double value, int unitIdx, int operatorIdx, double range, ref int peakIdx)
        {
            bool ok = false;
            // A unitIdx outside 0 to 3 matches no case, so the result is false and peakIdx is left
            // unchanged.
            EUnits eUnits = (EUnits)unitIdx;
            switch (eUnits)
            {
                case EUnits.bp:
                    {
                        // Finds the first peak in array order whose size passes. For example,
                        // sizes 100, 1520 and 3000 tested against 1500 +/- 50 give peakIdx 1; if
                        // no size passes, peakIdx stays -1.
                        peakIdx = -1;
                        for (int i = 0; ((i < peaks.Length) && (!ok)); i++)
                        {
                            // We are going to use peak size here, so it can be looped over to look for opportunities to return true
                            if (CompValue(peaks[i].size, (EOps)operatorIdx, value, range)) { ok = true; peakIdx = i; }
                        }
                        break;
                    }
                case EUnits.ng_uL:
                    {
                        if (peakIdx >= 0) // peakIdx is originally set by the base-pairs check
                        {
                            ok = CompValue(peaks[peakIdx].conc_ng_uL, (EOps)operatorIdx, value, range);
                        }
                        break;
                    }
                case EUnits.nmolar:
                    {
                        if (peakIdx >= 0) // peakIdx is originally set by the base-pairs check
                        {
                            ok = CompValue(peaks[peakIdx].conc_nmolars, (EOps)operatorIdx, value, range); 
                        }
                        break;
                    }
                case EUnits.RFU:
                    {
                        if (peakIdx >= 0) // peakIdx is originally set by the base-pairs check (Necessary for the size marker to have a molarity calculation)
                        {
                            ok = CompValue(peaks[peakIdx].height, (EOps)operatorIdx, value, range);
                        }
                        break;
                    }
            }
            return ok;
        }

        private bool CompValue(double compValue, EOps opIdx, double value, double range)
        {
            bool ok = false;
            // An operator index outside 0 to 3 matches no case and gives false.
            switch (opIdx)
            {
                case EOps.equal:
                    {
                        // This is an exact double comparison, so a computed value has to equal
                        // Range bit for bit.
                        if (compValue == range) ok = true;
                        break;
                    }
                    case EOps.g_than:
                    {
                        if (compValue > range) ok = true;
                        break;
                    }
                case EOps.l_than:
                    {
                        if (compValue < range) ok = true;
                        break;
                    }
                case EOps.plus_minus:
                    {
                        // The band is inclusive: value 1500 with range 50 accepts sizes from 1450
                        // to 1550.
                        if (Math.Abs(compValue - value) <= range) ok = true;
                        break;
                    }
            }
            return ok;
        }

        #endregion
    }
    
}
