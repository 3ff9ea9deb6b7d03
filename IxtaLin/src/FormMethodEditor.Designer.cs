namespace IxtaLin
{
    partial class FormMethodEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Makes a button that runs the given handler.
        /// </summary>
        private System.Windows.Forms.Button Btn(string text, System.EventHandler click)
        {
            System.Windows.Forms.Button btn = new System.Windows.Forms.Button { Text = text, AutoSize = true };
            btn.Click += click;
            return btn;
        }

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button { Text = "&OK" };
            this.btnCancel = new System.Windows.Forms.Button { Text = "&Cancel", DialogResult = System.Windows.Forms.DialogResult.Cancel };
            this.comboTask = new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Width = 180 };
            this.listTasks = new System.Windows.Forms.ListBox { Height = 130 };
            this.SuspendLayout();
            System.Windows.Forms.TableLayoutPanel tbl = DialogRows.Table(this, btnCancel, btnOK, Btn("&Save...", btnSave_Click), Btn("&Load...", btnLoad_Click));
            this.textName = DialogRows.Add(tbl, "Name:", new System.Windows.Forms.TextBox());
            this.comboType = DialogRows.Add(tbl, "Type:", new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList });
            DialogRows.Add(tbl, "Task:", DialogRows.Flow(comboTask, Btn("Add", btnAdd_Click), Btn("Remove", btnRemove_Click), Btn("Up", btnUp_Click), Btn("Down", btnDown_Click)));
            DialogRows.Add(tbl, "Tasks:", this.listTasks);
            this.gridParams = DialogRows.Span(tbl, clsTaskParams.NewGrid());
            this.listTasks.SelectedIndexChanged += new System.EventHandler(this.listTasks_SelectedIndexChanged);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 520);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FormMethodEditor";
            this.Text = "Method Editor";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.ComboBox comboType;
        private System.Windows.Forms.ComboBox comboTask;
        private System.Windows.Forms.ListBox listTasks;
        private System.Windows.Forms.DataGridView gridParams;
    }
}
