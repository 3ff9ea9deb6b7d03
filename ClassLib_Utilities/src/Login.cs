/*
 * The login window and the start-up choice of database. GetLogin reads the connection string
 * (CoEncoded) from the INI's [Database] Connection, defaulting to IxtaLin.sdf beside the INI file,
 * creates a missing .sdf with the default users, points CurrentUser at it and shows the window
 * modally. The window checks user ID, Active flag and password (stored CoEncoded), allows
 * "Login Attempts" tries (0 = no limit) and forces a password change once "ChangePWTime" months
 * have passed. After a logout the main window shows it without blocking and polls LoggedIn and
 * Canceled.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RALMENEX.Utility.Files;

namespace ClassLib_Utilities
{
	public class Login : Form
	{
		/// <summary>
		/// Set when the window closes without a login; FormMain then ends the program.
		/// </summary>
		public static bool Canceled { get; private set; }
		public static bool LoggedIn { get; private set; }

		public Button buttonCancel;
		private Button buttonOK;
		private TextBox textUserID;
		private TextBox textPassword;
		private Label labelMsg;
		private int failures;

		/// <summary>
		/// Clears the flags left by an earlier login.
		/// </summary>
		public Login()
		{
			LoggedIn = false;
			Canceled = false;
			InitializeComponent();
		}

		/// <summary>
		/// Opens the database and runs the login modally; true when a user logged in.
		/// </summary>
		public static bool GetLogin(string title, bool startup)
		{
			if (!OpenDatabase(startup))
				return false;
			ConfigTable.ReadParams();
			Login frm = new Login();
			frm.Text = title;
			if (ConfigTable.GetParam("Login Required", true.ToString(), 'S').ToString() == false.ToString()
				&& CurrentUser.dbDatabase.Users.Any(u => u.UserID == CurrentUser.UserID))
			{
				CurrentUser.ConfigureAll(CurrentUser.UserID);
				frm.LogIn(CurrentUser.UserID);
			}
			else
			{
				frm.ShowDialog();
			}
			frm.Dispose();
			return LoggedIn;
		}

		/// <summary>
		/// Makes CurrentUser.dbDatabase from the INI's connection, creating a missing .sdf. When the
		/// database cannot be opened at start-up the user may pick another, which is stored.
		/// </summary>
		private static bool OpenDatabase(bool startup)
		{
			string conn = clsPasswordUtils.CoDecode(new CIniFile().IniReadStr("Database", "Connection", ""));
			if (conn.Trim().Length == 0)
				conn = "Data Source=" + Path.Combine(Path.GetDirectoryName(Path.GetFullPath(CIniFile.DefaultPath)), "IxtaLin.sdf");
			while (true)
			{
				try
				{
					dbSQLServer db = new dbSQLServer(conn);
					string file = db.Connection.DataSource;
					if (file.ToUpper().EndsWith(".SDF") && !File.Exists(file))
						CreateDatabase(db);
					db.Users.Count();
					CurrentUser.DefaultConnectionString = conn;
					CurrentUser.dbDatabase = db;
					return true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					if (!startup || !SelectDatabase.GetDbConnection(conn, out conn))
						return false;
					SetConnectionIni(conn);
				}
			}
		}

		/// <summary>
		/// Creates the tables and the default users RALMENEX (4), Service (3), Administrator (2) and
		/// User (1), all active with empty passwords.
		/// </summary>
		public static void CreateDatabase(dbSQLServer db)
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(db.Connection.DataSource));
			Directory.CreateDirectory(dir);
			db.CreateDatabase();
			string[] ids = { CurrentUser.defUserRALMENEX, "Service", "Administrator", "User" };
			for (int i = 0; i < ids.Length; i++)
			{
				db.Users.InsertOnSubmit(new User { UserID = ids[i], UserName = ids[i], AccessLevel = (byte)(4 - i), Active = true,
					Password = "", PasswordDate = DateTime.Now, DefaultProject = "", Flags = 0 });
			}
			db.SubmitChanges();
		}

		public static void SetConnectionIni(string conn)
		{
			new CIniFile().IniWriteValue("Database", "Connection", clsPasswordUtils.CoEncode(conn));
		}

		/// <summary>
		/// The file name of a .sdf database, otherwise "source: database".
		/// </summary>
		public static string GetDatabaseName(DbConnection c)
		{
			string name = c.DataSource;
			if (name.ToUpper().EndsWith(".SDF"))
				return Path.GetFileName(name);
			return name + ": " + c.Database;
		}

		/// <summary>
		/// Checks one try and logs the user in when it passes; otherwise returns the reason. After
		/// "Login Attempts" failed tries the window closes as canceled.
		/// </summary>
		public string TryLogin(string id, string password)
		{
			id = id.Trim();
			User user = CurrentUser.dbDatabase.Users.FirstOrDefault(u => u.UserID == id);
			string msg = "";
			if (user == null || (user.Password ?? "").Trim() != clsPasswordUtils.CoEncode(password))
				msg = "Invalid user ID or password";
			else if (user.Active != true)
				msg = "User " + id + " is not active";
			if (msg.Length > 0)
			{
				clsLog.EventLog("Login Failed", msg + ": " + id);
				int max = (int)ConfigTable.GetParam("Login Attempts", 0, 'L');
				if (max > 0 && ++failures >= max)
				{
					msg = "Too many login attempts";
					Close();
				}
				return msg;
			}
			int months = (int)ConfigTable.GetParam("ChangePWTime", 0, 'L');
			if (!CurrentUser.ConfigureAll(user.UserID.Trim()))
				return "User " + id + " could not be loaded";
			if (months > 0 && CurrentUser.PasswordDate.AddMonths(months) < DateTime.Now)
			{
				MessageBox.Show("Your password has expired and must be changed.", Text);
				using (FormChangePassword frm = new FormChangePassword())
				{
					if (frm.ShowDialog() != DialogResult.OK)
						return "The password was not changed";
				}
			}
			LogIn(CurrentUser.UserID);
			return "";
		}

		private void LogIn(string id)
		{
			clsLog.EventLog("Login", "User " + id + " logged in");
			LoggedIn = true;
			Close();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			labelMsg.Text = TryLogin(textUserID.Text, textPassword.Text);
			textPassword.Clear();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			Canceled = !LoggedIn;
			base.OnFormClosed(e);
		}

		private void InitializeComponent()
		{
			Label label1 = new Label { Text = "User ID:", Location = new System.Drawing.Point(12, 15), AutoSize = true };
			Label label2 = new Label { Text = "Password:", Location = new System.Drawing.Point(12, 45), AutoSize = true };
			this.textUserID = new TextBox { Location = new System.Drawing.Point(95, 12), Size = new System.Drawing.Size(180, 22), Name = "textUserID" };
			this.textPassword = new TextBox { Location = new System.Drawing.Point(95, 42), Size = new System.Drawing.Size(180, 22), Name = "textPassword", UseSystemPasswordChar = true };
			this.labelMsg = new Label { Location = new System.Drawing.Point(12, 72), Size = new System.Drawing.Size(265, 20), ForeColor = System.Drawing.Color.Red };
			this.buttonOK = new Button { Text = "OK", Location = new System.Drawing.Point(119, 98), Size = new System.Drawing.Size(75, 25), Name = "buttonOK" };
			this.buttonCancel = new Button { Text = "Cancel", Location = new System.Drawing.Point(200, 98), Size = new System.Drawing.Size(75, 25), Name = "buttonCancel", DialogResult = DialogResult.Cancel };
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.Controls.AddRange(new Control[] { label1, label2, this.textUserID, this.textPassword, this.labelMsg, this.buttonOK, this.buttonCancel });
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(290, 135);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Name = "Login";
		}
	}
}
