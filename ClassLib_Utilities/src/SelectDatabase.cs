/*
 * Shows a modal dialog in which the user picks a server or compact database file, then builds a
 * connection string from the form fields and checks it by opening a connection. The static
 * constructor starts one background thread per process that enumerates network SQL sources into a
 * shared static list, sets a volatile flag and raises a static event. Each dialog either fills its
 * source combo at once, when that flag is already set, or waits for the event, which marshals to
 * the UI thread. Load parses the incoming string into fields, ShowValues pushes them to the
 * controls, and Test and OK both go through BuildString.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Sql;
using System.Threading;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    public class SelectDatabase : Form
    {
        #region public static bool GetDbConnection(string CurrentConnection, out string Connection)
        /// <summary>
        /// Runs the dialog modally, starting from CurrentConnection, and returns true only when OK
        /// produced a new string that opened. Connection receives the new string, or
        /// CurrentConnection when the user cancelled, left the string unchanged or the check
        /// failed.
        /// </summary>
        public static bool GetDbConnection(string CurrentConnection, out string Connection)
        {
            SelectDatabase DBForm = new SelectDatabase();

            DataContext db = new DataContext(CurrentConnection);

            // Must be set before ShowDialog, because the Load handler reads it to fill the fields.
            DBForm._OldString = CurrentConnection;
            DBForm.ShowDialog();
            // Both values are read after ShowDialog returns, which is after the user has closed
            // the form.
            bool dok = DBForm._OK;
            Connection = DBForm._ConnStr;
            
            DBForm.Dispose();

            return dok;
        }
        #endregion
        #region public static bool GetDbConnection(out string Connection)
        /// <summary>
        /// Same as the overload above, but the dialog opens with every field empty, so the provider
        /// defaults to index 0 and Windows sign-in is selected.
        /// </summary>
        public static bool GetDbConnection(out string Connection)
        {
            SelectDatabase DBForm = new SelectDatabase();

            DBForm._OldString = string.Empty;
            DBForm.ShowDialog();
            bool dok = DBForm._OK;
            Connection = DBForm._ConnStr;
           
            DBForm.Dispose();

            return dok;
        }
        #endregion
        #region public static bool GetDatabaseInfo(string Connection,out string serverName,out string databaseName, out string userName, out string password)
        /// <summary>
        /// Splits a connection string into its parts and returns true only when Data Source is
        /// present and not blank. For example, "Data Source=srv;Initial Catalog=Shop" gives "srv",
        /// "Shop", "" and "", and returns true.
        /// </summary>
        public static bool GetDatabaseInfo(string Connection, out string serverName, out string databaseName, out string userName, out string password)
        {
            bool serverfound = false;
            DbConnectionStringBuilder ConnString = new DbConnectionStringBuilder();
            ConnString.ConnectionString = Connection;
            try
            {
                // The builder's indexer throws when a key is missing, so each key has its own try
                // block that falls back to "". This way every out value is non-null afterwards.
                serverName = (string)ConnString["Data Source"];
                serverfound = serverName.Trim().Length > 0;
            }
            catch
            {
                serverName = "";
            }
            
            try
            {
                databaseName = (string)ConnString["Initial Catalog"];
            }
            catch
            {
                databaseName = "";
            }
            
            try
            {
                userName = (string)ConnString["User ID"];
            }
            catch
            {
                userName = "";
            }
            
            try
            {
                password = (string)ConnString["Password"];
            }
            catch
            {
                password = "";
            }

            return serverfound;
        }
        #endregion
        #region private static void PopulateSQLDataSources()
        /// <summary>
        /// Runs on the background thread. It blocks while the network is queried, then copies the
        /// ServerName column into the shared list.
        /// </summary>
        private static void PopulateSQLDataSources()
        {
            _SQLDataSources = new List<string>();
            DataTable table = new DataTable();
            try { table = SqlDataSourceEnumerator.Instance.GetDataSources(); } catch { } // not implemented under Mono
            for (int i = 0; i < table.Rows.Count; i++)
            {
                _SQLDataSources.Add(table.Rows[i]["ServerName"].ToString());
            }
            // The flag is set before the event is raised. A form built after this point fills its
            // combo in the constructor, and a form built earlier is reached through the event.
            EventHandler handler;
            lock (_SrcLock)
            {
                _SrcLoaded = true;
                handler = SrcLoaded;
            }
            if(handler != null)
                handler(new object(), null);
        
        }
        #endregion
        #region private void ShowValues()
        /// <summary>
        /// Assumes the four fields are non-null, which GetDatabaseInfo guarantees. The sign-in mode
        /// is chosen by content: a non-blank user ID or password selects user/password and shows
        /// its panel.
        /// </summary>
        private void ShowValues()
        {
            comboSource.Text = _Source;
            textCatalog.Text = _Catalog;
            textUserID.Text = _UserID;
            textPassword.Text = _Password;

            if (_Password.Trim().Length > 0 || _UserID.Trim().Length > 0)
            {
                radioPassword.Checked = true;
                panelPassword.Visible = true;
            }
            else
            {
                radioNoPassword.Checked = true;
                panelPassword.Visible = false;
            }

            // A source path containing ".SDF" in any case is taken as a compact database file. The
            // catalog box is then disabled, since BuildString never adds a catalog for index 1.
            if(_Source.ToUpper().Contains(".SDF"))
            {
                // _OldProvider is assigned before SelectedIndex because changing the index fires
                // comboProvider_SelectedIndexChanged. That handler compares against _OldProvider
                // and, on a match, restores the stored values instead of clearing them.
                _OldProvider = EProviders.E_CE;
                comboProvider.SelectedIndex = 1;
                textCatalog.Enabled = false;
            }
            else
            {
                _OldProvider = EProviders.E_NotCE;
                comboProvider.SelectedIndex = 0;
                textCatalog.Enabled = true;
            }
        }
        #endregion
        #region private string BuildString()
        /// <summary>
        /// Returns "" when the source is blank. For a server with catalog "Shop" and Windows
        /// sign-in it returns "Data Source=srv;Initial Catalog=Shop;Integrated Security=True". For
        /// a compact file with no password it returns "Data Source=a.sdf;Max Database Size=4000".
        /// </summary>
        private string BuildString()
        {
            DbConnectionStringBuilder ConnStr = new DbConnectionStringBuilder();
            ConnStr.Clear();
            if (comboSource.Text.Trim().Length > 0)
            {
                ConnStr.Add("Data Source", comboSource.Text);
                if (comboProvider.SelectedIndex == 0 && textCatalog.Text.Trim().Length > 0)
                {
                    ConnStr.Add("Initial Catalog", textCatalog.Text);
                }
                // Panel visibility stands for the selected sign-in mode, because
                // radioPassword_CheckedChanged keeps the two in step.
                if (panelPassword.Visible)
                {
                    if (textUserID.Text.Trim().Length > 0)
                    {
                        ConnStr.Add("User ID", textUserID.Text);
                    }
                    // Persist Security Info is added only together with a non-blank password.
                    if (textPassword.Text.Trim().Length > 0)
                    {
                        ConnStr.Add("Password", textPassword.Text);
                        ConnStr.Add("Persist Security Info", "True");
                    }
                }
                else if (comboProvider.SelectedIndex == 0)
                {
                    ConnStr.Add("Integrated Security", "True");
                }
                if (comboProvider.SelectedIndex == 1)
                {
                    ConnStr.Add("Max Database Size", "4000");
                }
            }
            return ConnStr.ConnectionString;
        }
        #endregion
        #region public void TranslateText()
        /// <summary>
        /// Each control keeps the text set in InitializeComponent unless clsLanguage returns a
        /// non-empty string for its key.
        /// </summary>
        public void TranslateText()
        {
            string temptext;
            //form
            if ((temptext = clsLanguage.GetTextNoAmp("Select Database")) != string.Empty)
            {
                this.Text = temptext;
            }
            //provider
            if ((temptext = clsLanguage.GetText("Provider")) != string.Empty)
            {
                label1.Text = temptext;
            }
            //datasource
            if ((temptext = clsLanguage.GetText("Data Source")) != string.Empty)
            {
                label2.Text = temptext;
            }
            //catalog
            if ((temptext = clsLanguage.GetText("Catalog")) != string.Empty)
            {
                label3.Text = temptext;
            }
            //no pass
            if ((temptext = clsLanguage.GetText("Windows Authentication")) != string.Empty)
            {
                radioNoPassword.Text = temptext;
            }
            //pass
            if ((temptext = clsLanguage.GetText("UserID")) != string.Empty)
            {
                radioPassword.Text = temptext;
                // The password text is appended only when the UserID key also resolved.
                if ((temptext = clsLanguage.GetText("Password")) != string.Empty)
                {
                    radioPassword.Text += " / " + temptext;
                }
            }
            //user id
            if ((temptext = clsLanguage.GetText("User ID")) != string.Empty)
            {
                label4.Text = temptext;
            }
            //password
            if ((temptext = clsLanguage.GetText("Password")) != string.Empty)
            {
                label5.Text = temptext;
            }
            //ok
            if ((temptext = clsLanguage.GetText("OK")) != string.Empty)
            {
                btnOK.Text = temptext;
            }
            //test
            if ((temptext = clsLanguage.GetText("Test")) != string.Empty)
            {
                btnTest.Text = temptext;
            }
            //cancel
            if ((temptext = clsLanguage.GetText("Cancel")) != string.Empty)
            {
                btnCancel.Text = temptext;
            }
            //status
            if ((temptext = clsLanguage.GetText("Status")) != string.Empty)
            {
                toolStripStatusLabel1.Text = temptext;
            }
        }
        #endregion
        #region private void LoadComboBox()
        private delegate void DelVoidVoid();
        /// <summary>
        /// Can be called from the background thread through the SrcLoaded event. In that case it
        /// re-invokes itself on the thread that owns comboSource and waits for it to finish there.
        /// </summary>
        private void LoadComboBox()
        {
            string temptext;
            if (comboSource.InvokeRequired)
            {
                comboSource.Invoke(new DelVoidVoid(LoadComboBox));
            }
            else
            {
                this.UseWaitCursor = true;
                if (_SQLDataSources.Count > 0)
                {
                    // Items are appended without clearing the combo first.
                    for (int i = 0; i < _SQLDataSources.Count; i++)
                    {
                        comboSource.Items.Add(_SQLDataSources[i]);
                    }
                }
                // The status text is shown only while the server provider is selected, because the
                // list means nothing for a compact file.
                if (comboProvider.SelectedIndex == 0)
                {
                    if ((temptext = clsLanguage.GetText("SQL sources loaded")) != string.Empty)
                    {
                        toolStripStatusLabel1.Text = temptext;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = "SQL sources loaded";
                    }
                }
                this.UseWaitCursor = false;
            }
        }
        #endregion
        #region private void SelectDatabase_Load(object sender, EventArgs e)
        /// <summary>
        /// Copying _OldString into _ConnStr first means Cancel, or OK with an unchanged string,
        /// hands the original back to the caller. With an empty string, all parts become "" and
        /// ShowValues selects the server provider.
        /// </summary>
        private void SelectDatabase_Load(object sender, EventArgs e)
        {
            DataContext db = new DataContext(_OldString);
            _ConnStr = _OldString;
            GetDatabaseInfo(_OldString, out _Source, out _Catalog, out _UserID, out _Password);
            ShowValues();

        }
        #endregion
        #region private void SelectDatabase_SrcLoaded(object sender, EventArgs e)
        private void SelectDatabase_SrcLoaded(object sender, EventArgs e)
        {
            LoadComboBox();
        }
        #endregion
        #region private void comboProvider_SelectedIndexChanged(object sender, EventArgs e)
        /// <summary>
        /// Switching back to the provider the form opened with restores the parsed values.
        /// Switching to the other provider blanks every field so that values from one provider are
        /// not carried into the other.
        /// </summary>
        private void comboProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            string temptext;
            if (comboProvider.SelectedIndex == (int)_OldProvider)
            {
                comboSource.Text = _Source;
                textCatalog.Text = _Catalog;
                textUserID.Text = _UserID;
                textUserID.Enabled = true;
                textUserID.Visible = true;
                label4.Visible = true;
                textPassword.Text = _Password;
            }
            else
            {
                textUserID.Enabled = true;
                textUserID.Visible = true;
                label4.Visible = true;
                comboSource.Text = "";
                textCatalog.Text = "";
                textUserID.Text = "";
                textPassword.Text = "";
            }
            // Index 0 is the server provider: an editable drop-down with no file browsing. Index 1
            // is the compact file provider: a plain text box, browsing enabled, and the catalog
            // cleared.
            if (comboProvider.SelectedIndex == 0)
            {
                comboSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
                btnBrowse.Enabled = false;
                textCatalog.Enabled = true;
                // While enumeration is still running, the status bar asks the user to wait.
                // LoadComboBox replaces that text once the list arrives.
                if (!_SrcLoaded)
                {
                    if ((temptext = clsLanguage.GetText("SQL Wait")) != string.Empty)
                    {
                        toolStripStatusLabel1.Text = temptext;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = "Wait for SQL sources to load";
                    }
                }
            }
            else
            {
                comboSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                btnBrowse.Enabled = true;
                textCatalog.Enabled = false;
                textCatalog.Text = string.Empty;
                if (!_SrcLoaded)
                {
                    toolStripStatusLabel1.Text = "";
                }

            }
        }
        #endregion
        #region private void radioPassword_CheckedChanged(object sender, EventArgs e)
        /// <summary>
        /// BuildString depends on this handler to keep the panel visible only while user/password
        /// sign-in is selected.
        /// </summary>
        private void radioPassword_CheckedChanged(object sender, EventArgs e)
        {
            panelPassword.Visible = radioPassword.Checked;
        }
        #endregion
        #region private void btnBrowse_Click(object sender, EventArgs e)
        /// <summary>
        /// Only the chosen file name goes into the source box. The string is rebuilt from the form
        /// later, when Test or OK runs it.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "SQL CE(*.sdf)|*.sdf|All files (*.*)|*.*";
            ofd.FilterIndex = 1;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                comboSource.Text = ofd.FileName;
                BuildString();
            }
        }
        #endregion
        #region private void btnTest_Click(object sender, EventArgs e)
        /// <summary>
        /// Builds the string and tries to open and close a connection with it, reporting the
        /// outcome in the status bar. On failure it also shows the string that was tried.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            string temptext;
            string connstr = string.Empty;
            string temptitle = string.Empty;
            try
            {
                connstr = BuildString();
                
                DataContext db = new DataContext(connstr);
 
                try
                {
                    // Opening and closing at once tests the server, file, catalog and sign-in
                    // together without doing any work in the database.
                    db.Connection.Open();
                    db.Connection.Close();
                    if ((temptext = clsLanguage.GetText("Connection Passed")) != string.Empty)
                    {
                        toolStripStatusLabel1.Text = temptext;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = "Connection Passed";
                    }
                }
                catch
                {
                    if ((temptext = clsLanguage.GetText("Connection Failed")) != string.Empty)
                    {
                        toolStripStatusLabel1.Text = temptext;
                        temptitle = temptext;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = "Connection Failed!";
                        temptitle = "Connection Failed!";
                    }
                    if ((temptext = clsLanguage.GetText("Connection String")) != string.Empty)
                    {
                        MessageBox.Show(temptext + "\n" + connstr + "\n");
                    }
                    else
                    {
                        MessageBox.Show("Connection string" + "\n" + connstr + "\n", temptitle);
                    }
                }
            }
            catch (Exception)
            {
                if ((temptext = clsLanguage.GetText("Connection Failed")) != string.Empty)
                {
                    toolStripStatusLabel1.Text = temptext;
                    temptitle = temptext;
                }
                else
                {
                    toolStripStatusLabel1.Text = "Connection Failed!";
                    temptitle = "Connection Failed!";
                }
                if ((temptext = clsLanguage.GetText("Connection String")) != string.Empty)
                {
                    MessageBox.Show(temptext + "\n" + connstr + "\n");
                }
                else
                {
                    MessageBox.Show("Connection string" + "\n" + connstr + "\n", temptitle);
                }
            }
        }
        #endregion
        #region private void btnOK_Click(object sender, EventArgs e)
        /// <summary>
        /// The button's DialogResult is OK, so the form closes after this handler whatever the
        /// outcome. Only a string that differs from _OldString is tried. An unchanged string leaves
        /// _OK false and _ConnStr at the old value.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string NewString = BuildString();
                if (NewString != _OldString)
                {
                    DataContext db = new DataContext(NewString);
                
                    try
                    {
                        db.Connection.Open();
                        db.Connection.Close();
                        // Result and success flag change together, and only after the connection
                        // opened.
                        _ConnStr = NewString;
                        _OK = true;
                    }
                    catch
                    {
                        // On failure the original string is kept and _OK is false, so
                        // GetDbConnection hands back what it was given.
                        _ConnStr = _OldString;
                        _OK = false;
                        MessageBox.Show("Database connection is invalid, restoring previous connection.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Select Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Static, so every dialog instance that subscribes is called once the background
        /// enumeration ends.
        /// </summary>
        private static event System.EventHandler SrcLoaded;
        private string _ConnStr = string.Empty;
        private string _Source;
        private string _Catalog;
        private string _UserID;
        private string _Password;
        /// <summary>
        /// The string the dialog was opened with. Load reads it, and OK compares against it.
        /// </summary>
        private string _OldString;
        /// <summary>
        /// The provider implied by the starting string. Its numeric value matches the comboProvider
        /// index it stands for: E_NotCE is 0 and E_CE is 1.
        /// </summary>
        private EProviders _OldProvider;
        private bool _OK = false;
        private enum EProviders
        {
            E_NotCE,
            E_CE
        }
        /// <summary>
        /// Marked volatile because the background thread writes it and the UI thread reads it.
        /// </summary>
        static volatile private bool _SrcLoaded = false;
        static private readonly object _SrcLock = new object();
        static private List<string> _SQLDataSources;
        /// <summary>
        /// Created in the static initializer and started once by the static constructor, so
        /// enumeration runs at most once per process.
        /// </summary>
        static private Thread _ThGetSQLDataSources = new Thread(PopulateSQLDataSources);

        /// <summary>
        /// Private, so the dialog is only created through the static GetDbConnection methods.
        /// </summary>
        private SelectDatabase()
        {
            InitializeComponent();
            TranslateText();
            // When enumeration has already finished, the combo is filled now. Otherwise the form
            // subscribes and is filled when the event is raised.
            bool loaded;
            lock (_SrcLock)
            {
                loaded = _SrcLoaded;
                if (!loaded)
                    SrcLoaded += new EventHandler(SelectDatabase_SrcLoaded);
            }
            if (loaded)
            {
                LoadComboBox();
            }
        }
        /// <summary>
        /// Runs before the first instance or static call, so the network enumeration starts as soon
        /// as the class is first used.
        /// </summary>
        static SelectDatabase()
        {
            _ThGetSQLDataSources.Start();
        }

        #region From Designer
        private System.ComponentModel.IContainer components;

        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ComboBox comboSource;
        private Panel panelPassword;
        private TextBox textPassword;
        private Label label5;
        private TextBox textUserID;
        private Label label4;
        private RadioButton radioPassword;
        private TextBox textCatalog;
        private RadioButton radioNoPassword;
        private Label label3;
        private Button btnBrowse;
        private Label label2;
        private Button btnCancel;
        private OpenFileDialog openFileDialog1;
        private Label label1;
        private ComboBox comboProvider;
        private Button btnTest;
        private Button btnOK;
        private Panel panel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SrcLoaded -= new EventHandler(SelectDatabase_SrcLoaded);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.comboSource = new System.Windows.Forms.ComboBox();
            this.panelPassword = new System.Windows.Forms.Panel();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textUserID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.radioPassword = new System.Windows.Forms.RadioButton();
            this.textCatalog = new System.Windows.Forms.TextBox();
            this.radioNoPassword = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.comboProvider = new System.Windows.Forms.ComboBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusStrip1.SuspendLayout();
            this.panelPassword.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 279);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(356, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel1.Text = "Status";
            // 
            // comboSource
            // 
            this.comboSource.FormattingEnabled = true;
            this.comboSource.Location = new System.Drawing.Point(115, 40);
            this.comboSource.Name = "comboSource";
            this.comboSource.Size = new System.Drawing.Size(190, 23);
            this.comboSource.TabIndex = 30;
            // 
            // panelPassword
            // 
            this.panelPassword.Controls.Add(this.textPassword);
            this.panelPassword.Controls.Add(this.label5);
            this.panelPassword.Controls.Add(this.textUserID);
            this.panelPassword.Controls.Add(this.label4);
            this.panelPassword.Location = new System.Drawing.Point(26, 148);
            this.panelPassword.Name = "panelPassword";
            this.panelPassword.Size = new System.Drawing.Size(318, 70);
            this.panelPassword.TabIndex = 29;
            this.panelPassword.Visible = false;
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(89, 32);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(190, 23);
            this.textPassword.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 15);
            this.label5.TabIndex = 19;
            this.label5.Text = "Password:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textUserID
            // 
            this.textUserID.Location = new System.Drawing.Point(89, 3);
            this.textUserID.Name = "textUserID";
            this.textUserID.Size = new System.Drawing.Size(190, 23);
            this.textUserID.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(33, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 15);
            this.label4.TabIndex = 18;
            this.label4.Text = "User  ID:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radioPassword
            // 
            this.radioPassword.AutoSize = true;
            this.radioPassword.Location = new System.Drawing.Point(102, 123);
            this.radioPassword.Name = "radioPassword";
            this.radioPassword.Size = new System.Drawing.Size(123, 19);
            this.radioPassword.TabIndex = 22;
            this.radioPassword.Text = "User ID / Password";
            this.radioPassword.UseVisualStyleBackColor = true;
            this.radioPassword.CheckedChanged += new System.EventHandler(this.radioPassword_CheckedChanged);
            // 
            // textCatalog
            // 
            this.textCatalog.Location = new System.Drawing.Point(115, 69);
            this.textCatalog.Name = "textCatalog";
            this.textCatalog.Size = new System.Drawing.Size(190, 23);
            this.textCatalog.TabIndex = 20;
            // 
            // radioNoPassword
            // 
            this.radioNoPassword.AutoSize = true;
            this.radioNoPassword.Checked = true;
            this.radioNoPassword.Location = new System.Drawing.Point(102, 98);
            this.radioNoPassword.Name = "radioNoPassword";
            this.radioNoPassword.Size = new System.Drawing.Size(156, 19);
            this.radioNoPassword.TabIndex = 21;
            this.radioNoPassword.TabStop = true;
            this.radioNoPassword.Text = "Windows Authentication";
            this.radioNoPassword.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(58, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 15);
            this.label3.TabIndex = 28;
            this.label3.Text = "Catalog:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(311, 40);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(33, 23);
            this.btnBrowse.TabIndex = 19;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 15);
            this.label2.TabIndex = 27;
            this.label2.Text = "Data source:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(203, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(55, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 15);
            this.label1.TabIndex = 26;
            this.label1.Text = "Provider:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboProvider
            // 
            this.comboProvider.FormattingEnabled = true;
            this.comboProvider.Items.AddRange(new object[] {
            "SQL Server Client",
            "SQL Server Compact Edition"});
            this.comboProvider.Location = new System.Drawing.Point(115, 11);
            this.comboProvider.Name = "comboProvider";
            this.comboProvider.Size = new System.Drawing.Size(190, 23);
            this.comboProvider.TabIndex = 18;
            this.comboProvider.SelectedIndexChanged += new System.EventHandler(this.comboProvider_SelectedIndexChanged);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(122, 10);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 24;
            this.btnTest.Text = "&Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(41, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 23;
            this.btnOK.Text = "&Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnTest);
            this.panel1.Location = new System.Drawing.Point(28, 224);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(316, 39);
            this.panel1.TabIndex = 31;
            // 
            // SelectDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(356, 301);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboSource);
            this.Controls.Add(this.panelPassword);
            this.Controls.Add(this.radioPassword);
            this.Controls.Add(this.textCatalog);
            this.Controls.Add(this.radioNoPassword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboProvider);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectDatabase";
            this.ShowIcon = false;
            this.Text = "Select Database";
            this.Load += new System.EventHandler(this.SelectDatabase_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelPassword.ResumeLayout(false);
            this.panelPassword.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion

    }
}
