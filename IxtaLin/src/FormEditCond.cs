/*
 * Modal editor of a conditioning method: its name and the parameters of each step. The
 * constructor only loads the file, never showing or throwing, so FormMain can use it to read the
 * default method: CondMethod is null when the file could not be read. A method that is shown
 * without a file starts as a copy of the default conditioning method under the new file name.
 * Save writes to that file, Save As to a new .mthdc file, and CondMethod then holds the saved path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using IxtaLin.MethodClasses;

namespace IxtaLin
{
    public partial class FormEditCond : Form
    {
        private clsMethodCond condMethod;
        private string file;

        /// <summary>
        /// The method being edited; null if its file could not be read.
        /// </summary>
        public clsMethodCond CondMethod
        {
            get { return condMethod; }
        }

        public FormEditCond(string file)
        {
            InitializeComponent();
            this.file = file;
            try
            {
                condMethod = new clsMethodCond(file);
            }
            catch (Exception)
            {
                condMethod = null;
            }
        }

        private void FormEditCond_Load(object sender, EventArgs e)
        {
            if (condMethod == null && File.Exists(AppInfo.DefConditioningMethod))
            {
                condMethod = new clsMethodCond(AppInfo.DefConditioningMethod);
                condMethod.Name = Path.GetFileNameWithoutExtension(file);
                condMethod.MethodFile = file;
            }
            btnSave.Enabled = btnSaveAs.Enabled = condMethod != null;
            if (condMethod == null) return;
            textName.Text = condMethod.Name;
            clsTaskParams.Fill(gridSteps, condMethod.Tasks);
        }

        /// <summary>
        /// Copies the controls into the method and writes it to file; a bad value is shown and
        /// nothing is written.
        /// </summary>
        private void Save(string path)
        {
            try
            {
                clsTaskParams.Apply(gridSteps);
                condMethod.Name = textName.Text;
                if (!condMethod.Write(path)) throw new IOException("The method could not be written to " + path);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Edit Conditioning Method");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(condMethod.MethodFile);
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog { Filter = "Conditioning methods (*.mthdc)|*.mthdc", DefaultExt = "mthdc", InitialDirectory = AppInfo.MethodPath };
            if (dlg.ShowDialog() == DialogResult.OK) Save(dlg.FileName);
        }
    }
}
