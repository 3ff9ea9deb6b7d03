/*
 * Builds an advanced method from tasks: any task class of the method engine can be added, removed,
 * moved up or down, and the selected task's parameters are edited in the grid. Methods are loaded
 * from and saved to .mthd files. OK returns the method in Method; the constructor's file is loaded
 * first, and an empty name starts a new method.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxtaLin.MethodClasses;

namespace IxtaLin
{
    public partial class FormMethodEditor : Form
    {
        private clsMethod method = new clsMethod(methodTypes.TALVEVIOD);

        /// <summary>
        /// The method as built when the dialog closed with OK.
        /// </summary>
        public clsMethod Method
        {
            get { return method; }
        }

        public FormMethodEditor(string file)
        {
            InitializeComponent();
            comboType.Items.AddRange(Enum.GetNames(typeof(methodTypes)));
            comboTask.Items.AddRange(typeof(ctrlTaskBase).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(ctrlTaskBase)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => t.Name).OrderBy(n => n).ToArray());
            if (comboTask.Items.Count > 0) comboTask.SelectedIndex = 0;
            if (file.Length > 0) LoadMethod(file);
            else ShowMethod();
        }

        private void LoadMethod(string file)
        {
            try
            {
                method = clsMethod.Load(file);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Method Editor");
            }
            ShowMethod();
        }

        private void ShowMethod()
        {
            textName.Text = method.Name;
            comboType.SelectedItem = method.MethodType.ToString();
            ShowTasks(0);
        }

        /// <summary>
        /// Relists the tasks and selects the one at index sel.
        /// </summary>
        private void ShowTasks(int sel)
        {
            KeepParams();
            gridParams.Rows.Clear();
            listTasks.Items.Clear();
            for (int i = 0; i < method.Tasks.Count; i++)
                listTasks.Items.Add((i + 1) + ". " + method.Tasks[i].TaskName);
            if (sel >= 0 && sel < listTasks.Items.Count) listTasks.SelectedIndex = sel;
        }

        /// <summary>
        /// Takes the grid into the task it shows and the name and type into the method.
        /// </summary>
        private void Apply()
        {
            clsTaskParams.Apply(gridParams);
            method.Name = textName.Text;
            method.MethodType = (methodTypes)Enum.Parse(typeof(methodTypes), comboType.Text);
        }

        /// <summary>
        /// Takes the grid into the task it shows before the grid changes; a bad value is shown.
        /// </summary>
        private void KeepParams()
        {
            try
            {
                clsTaskParams.Apply(gridParams);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Method Editor");
            }
        }

        private void listTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeepParams();
            if (listTasks.SelectedIndex >= 0)
                clsTaskParams.Fill(gridParams, new ctrlTaskBase[] { method.Tasks[listTasks.SelectedIndex] });
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Type t = typeof(ctrlTaskBase).Assembly.GetType("IxtaLin.MethodClasses." + comboTask.Text);
            if (t == null) return;
            int i = listTasks.SelectedIndex + 1;
            if (i == 0) i = method.Tasks.Count;
            method.Tasks.Insert(i, (ctrlTaskBase)Activator.CreateInstance(t));
            ShowTasks(i);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int i = listTasks.SelectedIndex;
            if (i < 0) return;
            method.Tasks.RemoveAt(i);
            ShowTasks(Math.Min(i, method.Tasks.Count - 1));
        }

        /// <summary>
        /// Moves the selected task one place up (-1) or down (+1).
        /// </summary>
        private void Move(int by)
        {
            int i = listTasks.SelectedIndex, j = i + by;
            if (i < 0 || j < 0 || j >= method.Tasks.Count) return;
            ctrlTaskBase t = method.Tasks[i];
            method.Tasks[i] = method.Tasks[j];
            method.Tasks[j] = t;
            ShowTasks(j);
        }

        private void btnUp_Click(object sender, EventArgs e) { Move(-1); }
        private void btnDown_Click(object sender, EventArgs e) { Move(1); }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog { Filter = "Methods (*.mthd;*.mthds;*.mthdc)|*.mthd;*.mthds;*.mthdc|All files(*.*)|*.*", InitialDirectory = AppInfo.MethodPath };
            if (dlg.ShowDialog() == DialogResult.OK) LoadMethod(dlg.FileName);
        }

        /// <summary>
        /// Writes the method to file; a bad value is shown and nothing is written.
        /// </summary>
        private bool Save(string file)
        {
            try
            {
                Apply();
                if (!method.Write(file)) throw new IOException("The method could not be written to " + file);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Method Editor");
                return false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog { Filter = "Methods (*.mthd)|*.mthd", DefaultExt = "mthd", InitialDirectory = AppInfo.MethodPath, FileName = method.Name };
            if (dlg.ShowDialog() == DialogResult.OK) Save(dlg.FileName);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Apply();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Method Editor");
            }
        }
    }
}
