/*
 * Edits one clsFlag rule in a single bordered row. SetFlagVals pushes a stored flag into the
 * controls, and GetFlagVals reads them back into a new clsFlag. Every combo change calls
 * SecondCompareEnables. It enables the second condition's inputs only while the connector holds an
 * operator, and enables each Value box only for the first compare choice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ClassLib_Utilities.AutoDataProcessing
{
    public partial class ctrlFlag : UserControl
    {
        #region Construction
        public ctrlFlag()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Functions
        public void SetFlagVals(clsFlag flagVals)
        {
            textTag.Text = flagVals.tag;

            // These decimal casts throw if a stored value is outside 0 to 65535, the range of
            // every number box. Setting a combo index beyond its item count also throws.
            numValue1.Value = (decimal)flagVals.Value1;
            numRange1.Value = (decimal)flagVals.Range1;
            comboUnits1.SelectedIndex = flagVals.UnitsIdx1;
            comboCompare1.SelectedIndex = flagVals.OperatorIdx1;

            numValue2.Value = (decimal)flagVals.Value2;
            numRange2.Value = (decimal)flagVals.Range2;
            comboUnits2.SelectedIndex = flagVals.UnitsIdx2;
            comboCompare2.SelectedIndex = flagVals.OperatorIdx2;
                      
            // The connector is set last, so when its index changes, its handler recomputes enable
            // states after both compare combos hold their loaded indices.
            comboBoolConnect.SelectedIndex = flagVals.ConnectOpIdx;
        }

        /// <summary>
        /// Fills a clsFlag object with values represented in the current control
        /// </summary>
        /// <returns></returns>
        public clsFlag GetFlagVals()
        {
            // Second-condition values are read even while disabled, and a combo with no selection
            // yields -1.
            clsFlag flag = new clsFlag()
            {
                tag = textTag.Text,

                Value1 = (double)numValue1.Value,
                Value2 = (double)numValue2.Value,
                Range1 = (double)numRange1.Value,
                Range2 = (double)numRange2.Value,

                UnitsIdx1 = comboUnits1.SelectedIndex,
                UnitsIdx2 = comboUnits2.SelectedIndex,
                
                OperatorIdx1 = comboCompare1.SelectedIndex,
                OperatorIdx2 = comboCompare2.SelectedIndex,
                
                ConnectOpIdx = comboBoolConnect.SelectedIndex
            };

            return flag;
        }
        #endregion

        #region Private Functions
        private void SecondCompareEnables(bool enable)
        {
            //if a boolean connector is selected then these are enabled
            comboCompare2.Enabled = enable;
            comboUnits2.Enabled = enable;
            //the uncertainty value depends on the selected compare method 
            numValue2.Enabled = enable && (comboCompare2.SelectedIndex == 0);
            numRange2.Enabled = enable;
            //the uncertainty value depends on the selected compare method
            numValue1.Enabled = (comboCompare1.SelectedIndex == 0);
        }
        #endregion        

        #region Event Handling
        private void linkDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The row is removed here only from a FlowLayoutPanel parent, but it is disposed in
            // every case.
            if (this.Parent is FlowLayoutPanel)
            {
                (this.Parent as FlowLayoutPanel).Controls.Remove(this);
            }
            this.Dispose();
        }

        private void comboBoolConnect_SelectedIndexChanged(object sender, EventArgs e)
        {            
            //if the boolean combo is displaying an operator 
            SecondCompareEnables(comboBoolConnect.SelectedIndex > 0);
        }

        private void comboCompare1_SelectedIndexChanged(object sender, EventArgs e)
        {                        
            // Each Value box's state depends on its compare choice, so compare changes rerun this
            // too.
            SecondCompareEnables(comboBoolConnect.SelectedIndex > 0);
        }

        private void comboCompare2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SecondCompareEnables(comboBoolConnect.SelectedIndex > 0);
        }
        #endregion
    }
}
