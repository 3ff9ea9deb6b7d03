/*
 * User maintenance on the Users table: a read-only list and fields to add or edit a user, delete
 * one or reset a password to empty (dated so that a "ChangePWTime" forces a change at the next
 * login). Access levels run from 1 to the current user's own level, and users above that level
 * cannot be changed. With EnableEmail the e-mail address and the alert/status flags are shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
	public class FormUsers : Form
	{
		private DataGridView gridUsers;
		private TextBox textID;
		private TextBox textName;
		private TextBox textEmail;
		private ComboBox comboLevel;
		private CheckBox checkActive;
		/// <summary>
		/// Box i stands for bit i of User.Flags, so Alerts is bit 0, My run status bit 1 and All
		/// run status bit 2.
		/// </summary>
		private CheckBox[] checkFlags;
		private Label labelEmail;
		private Label labelMsg;

		public FormUsers()
		{
			InitializeComponent();
			// Combo index 0 is level 1 and index i is level i + 1; the list stops at the current
			// user's level or 4, whichever is lower.
			for (int i = 1; i <= CurrentUser.AccessLevel && i <= 4; i++)
				comboLevel.Items.Add((AxsLvl)i);
			EnableEmail = false;
			ShowUsers();
		}

		/// <summary>
		/// There is only a setter; it shows or hides the e-mail field, its label and the three flag
		/// boxes together.
		/// </summary>
		public bool EnableEmail
		{
			set
			{
				textEmail.Visible = labelEmail.Visible = value;
				foreach (CheckBox c in checkFlags)
					c.Visible = value;
			}
		}

		private void ShowUsers()
		{
			// ToList runs the query first, so the Trim calls, the null defaults and the AxsLvl
			// cast are applied in memory. The property names become grid columns, and
			// gridUsers_SelectionChanged reads the one named UserID.
			gridUsers.DataSource = CurrentUser.dbDatabase.Users.OrderBy(u => u.UserID).ToList()
				.Select(u => new { UserID = u.UserID.Trim(), UserName = (u.UserName ?? "").Trim(), Level = (AxsLvl)(u.AccessLevel ?? 1),
					Active = u.Active == true, Email = (u.Email ?? "").Trim() }).ToList();
		}

		/// <summary>
		/// The user's row if the current user may change it; else null with the reason in msg.
		/// </summary>
		private User Find(string id, out string msg)
		{
			User user = CurrentUser.dbDatabase.Users.FirstOrDefault(u => u.UserID == id);
			// A null AccessLevel counts as 1. A missing user gives null with an empty msg, which
			// callers treat as not found; a blocked user gives null with the reason.
			msg = user != null && (user.AccessLevel ?? 1) > CurrentUser.AccessLevel ? "User " + id + " has a higher access level than yours" : "";
			return msg.Length > 0 ? null : user;
		}

		/// <summary>
		/// Adds or updates a user; returns "" on success, else the reason.
		/// </summary>
		public string SaveUser(string id, string name, int level, bool active, string email, short flags)
		{
			string msg;
			id = id.Trim();
			// The length is checked after trimming, so an ID of only spaces is rejected.
			if (id.Length == 0 || id.Length > 20)
				return "The user ID must have 1 to 20 characters";
			if (level < 1 || level > CurrentUser.AccessLevel)
				return "The access level must be from 1 to " + CurrentUser.AccessLevel;
			User user = Find(id, out msg);
			if (msg.Length > 0)
				return msg;
			if (user == null)
			{
				// A new user starts with an empty password dated now.
				user = new User { UserID = id, Password = "", PasswordDate = DateTime.Now, DefaultProject = "" };
				CurrentUser.dbDatabase.Users.InsertOnSubmit(user);
			}
			user.UserName = name.Trim();
			user.AccessLevel = (byte)level;
			user.Active = active;
			user.Email = email.Trim();
			user.Flags = flags;
			return Submit("User saved: " + id);
		}

		public string DeleteUser(string id)
		{
			string msg;
			User user = Find(id.Trim(), out msg);
			// The current user cannot delete their own ID, compared without regard to case.
			if (user == null || string.Equals(id.Trim(), CurrentUser.UserID, StringComparison.OrdinalIgnoreCase))
				return msg.Length > 0 ? msg : "This user cannot be deleted";
			CurrentUser.dbDatabase.Users.DeleteOnSubmit(user);
			return Submit("User deleted: " + id);
		}

		public string ResetPassword(string id)
		{
			string msg;
			User user = Find(id.Trim(), out msg);
			if (user == null)
				return msg.Length > 0 ? msg : "Unknown user " + id;
			user.Password = "";
			// This old date makes any ChangePWTime above 0 count as expired at the next login.
			user.PasswordDate = new DateTime(2000, 1, 1);
			return Submit("Password reset: " + id);
		}

		/// <summary>
		/// On success this logs evt and reloads the grid; on failure it logs the error and returns
		/// its message.
		/// </summary>
		private string Submit(string evt)
		{
			try
			{
				CurrentUser.dbDatabase.SubmitChanges();
			}
			catch (Exception ex)
			{
				clsLog.ErrorLog("User Maintenance", ex.Message);
				return ex.Message;
			}
			clsLog.EventLog("Admin", evt);
			ShowUsers();
			return "";
		}

		private void gridUsers_SelectionChanged(object sender, EventArgs e)
		{
			if (gridUsers.CurrentRow == null)
				return;
			string id = gridUsers.CurrentRow.Cells["UserID"].Value.ToString();
			User user = CurrentUser.dbDatabase.Users.FirstOrDefault(u => u.UserID == id);
			if (user == null)
				return;
			textID.Text = id;
			textName.Text = (user.UserName ?? "").Trim();
			textEmail.Text = (user.Email ?? "").Trim();
			comboLevel.SelectedItem = (AxsLvl)(user.AccessLevel ?? 1);
			checkActive.Checked = user.Active == true;
			for (int i = 0; i < checkFlags.Length; i++)
				checkFlags[i].Checked = ((user.Flags ?? 0) & (1 << i)) != 0;
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			short flags = 0;
			for (int i = 0; i < checkFlags.Length; i++)
				flags |= (short)(checkFlags[i].Checked ? 1 << i : 0);
			// With nothing selected the level is 0, which SaveUser rejects.
			int level = comboLevel.SelectedItem == null ? 0 : (int)comboLevel.SelectedItem;
			labelMsg.Text = SaveUser(textID.Text, textName.Text, level, checkActive.Checked, textEmail.Text, flags);
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			textID.Text = textName.Text = textEmail.Text = "";
			// Index 0 selects level 1, the lowest level offered.
			comboLevel.SelectedIndex = 0;
			checkActive.Checked = true;
			foreach (CheckBox c in checkFlags)
				c.Checked = false;
		}

		private void InitializeComponent()
		{
			this.gridUsers = new DataGridView { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(520, 200), ReadOnly = true,
				AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false, RowHeadersVisible = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
			this.gridUsers.SelectionChanged += new EventHandler(this.gridUsers_SelectionChanged);
			string[] names = { "User ID:", "Name:", "Access level:", "E-mail:" };
			Label[] labels = new Label[4];
			for (int i = 0; i < 4; i++)
			{
				labels[i] = new Label { Text = names[i], Location = new System.Drawing.Point(12, 227 + i * 28), AutoSize = true };
			}
			this.labelEmail = labels[3];
			this.textID = new TextBox { Location = new System.Drawing.Point(110, 224), Size = new System.Drawing.Size(160, 22), MaxLength = 20 };
			this.textName = new TextBox { Location = new System.Drawing.Point(110, 252), Size = new System.Drawing.Size(160, 22), MaxLength = 40 };
			this.comboLevel = new ComboBox { Location = new System.Drawing.Point(110, 280), Size = new System.Drawing.Size(160, 22), DropDownStyle = ComboBoxStyle.DropDownList };
			this.textEmail = new TextBox { Location = new System.Drawing.Point(110, 308), Size = new System.Drawing.Size(230, 22), MaxLength = 80 };
			this.checkActive = new CheckBox { Text = "Active", Location = new System.Drawing.Point(290, 224), AutoSize = true, Checked = true };
			string[] flags = { "Alerts", "My run status", "All run status" };
			this.checkFlags = new CheckBox[3];
			for (int i = 0; i < 3; i++)
			{
				this.checkFlags[i] = new CheckBox { Text = flags[i], Location = new System.Drawing.Point(360, 252 + i * 28), AutoSize = true };
			}
			this.labelMsg = new Label { Location = new System.Drawing.Point(12, 338), Size = new System.Drawing.Size(520, 20), ForeColor = System.Drawing.Color.Red };
			string[] texts = { "New", "Save", "Delete", "Reset Password", "Close" };
			Button[] buttons = new Button[5];
			for (int i = 0; i < 5; i++)
			{
				buttons[i] = new Button { Text = texts[i], Location = new System.Drawing.Point(12 + i * 105, 364), Size = new System.Drawing.Size(100, 25) };
			}
			buttons[0].Click += new EventHandler(this.buttonNew_Click);
			buttons[1].Click += new EventHandler(this.buttonSave_Click);
			buttons[2].Click += delegate { labelMsg.Text = DeleteUser(textID.Text); };
			buttons[3].Click += delegate { labelMsg.Text = ResetPassword(textID.Text); };
			buttons[4].DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this.gridUsers, this.textID, this.textName, this.comboLevel, this.textEmail, this.checkActive, this.labelMsg });
			this.Controls.AddRange(labels);
			this.Controls.AddRange(this.checkFlags);
			this.Controls.AddRange(buttons);
			this.CancelButton = buttons[4];
			this.ClientSize = new System.Drawing.Size(545, 400);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "User Maintenance";
			this.Name = "FormUsers";
		}
	}
}
