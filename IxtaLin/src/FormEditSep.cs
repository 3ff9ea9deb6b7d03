/*
 * Modal editor of a separation method: its name, its gel and the parameters of each step. Save
 * writes the method back to its file, Save As to a new .mthds file; both close the dialog with OK,
 * and Method then holds the saved method. Choosing the other gel also switches the solution of
 * the gel-fill steps, as the separation setup does.
 */
using System;
using System.IO;
using System.Windows.Forms;
using IxtaLin.MethodClasses;

namespace IxtaLin
{
    public partial class FormEditSep : Form
    {
        private clsMethodSep method;

        /// <summary>
        /// The method being edited; null if its file could not be read.
        /// </summary>
        public clsMethodSep Method
        {
            get { return method; }
        }

        public FormEditSep(string file)
        {
            InitializeComponent();
            try
            {
                SetMethod(new clsMethodSep(file));
            }
            catch (Exception ex)
            {
                Text += ": " + ex.Message;
                btnSave.Enabled = btnSaveAs.Enabled = false;
            }
        }

        public FormEditSep(clsMethodSep m)
        {
            InitializeComponent();
            SetMethod(m);
        }

        private void SetMethod(clsMethodSep m)
        {
            method = m;
            textName.Text = m.Name;
            comboGel.SelectedIndex = (m.gelSelect == 2) ? 1 : 0;
            clsTaskParams.Fill(gridSteps, m.Tasks);
        }

        /// <summary>
        /// Copies the controls into the method and writes it to file; a bad value is shown and
        /// nothing is written.
        /// </summary>
        private void Save(string file)
        {
            try
            {
                clsTaskParams.Apply(gridSteps);
                method.Name = textName.Text;
                method.gelSelect = comboGel.SelectedIndex + 1;
                foreach (ctrlTaskBase task in method.Tasks)
                {
                    ctrlTaskSyringePump pump = task as ctrlTaskSyringePump;
                    if (pump != null && pump.methodStep == 1 && (pump.Solution == 3 || pump.Solution == 4))
                    {
                        pump.Solution = method.gelSelect + 2;
                        method.GelType = pump.Solution.ToString();
                    }
                }
                if (!method.Write(file)) throw new IOException("The method could not be written to " + file);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Edit Separation Method");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(method.MethodFile);
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog { Filter = "Separation methods (*.mthds)|*.mthds", DefaultExt = "mthds", InitialDirectory = AppInfo.SepMethodPath };
            if (dlg.ShowDialog() == DialogResult.OK) Save(dlg.FileName);
        }
    }
}
