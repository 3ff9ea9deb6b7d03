/*
 * Read-only, modeless view of a method for users without edit rights: its name, type and each
 * task with its time and parameters. A file is loaded as the class its type names; a method that
 * is null or cannot be read is reported in the window instead.
 */
using System;
using System.Windows.Forms;
using IxtaLin.MethodClasses;

namespace IxtaLin
{
    public partial class FormViewMethod : Form
    {
        public FormViewMethod(string file)
        {
            InitializeComponent();
            try
            {
                ShowMethod(clsMethod.Load(file));
            }
            catch (Exception ex)
            {
                textName.Text = ex.Message;
            }
        }

        public FormViewMethod(clsMethod m)
        {
            InitializeComponent();
            ShowMethod(m);
        }

        private void ShowMethod(clsMethod m)
        {
            if (m == null)
            {
                textName.Text = "No method loaded";
                return;
            }
            textName.Text = m.Name;
            textType.Text = m.MethodType.ToString();
            clsTaskParams.Fill(gridSteps, m.Tasks);
        }
    }
}
