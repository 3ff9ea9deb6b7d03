/*
 * Lets the current user change the password: the old one must match, the new one must be at
 * least "PasswordLen" characters, typed twice, and, with "NumPrevPasswords" n above 0, differ from
 * the current password and Password1..n. Saving shifts the history down (Password1 takes the old
 * password), stores the new one CoEncoded with today's PasswordDate, updates CurrentUser and logs
 * the event. DialogResult is OK after a change.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
	public class FormChangePassword : Form
	{
		private TextBox textOld;
		private TextBox textNew;
		private TextBox textConfirm;
		private Label labelMsg;

		public FormChangePassword()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Checks the rules and saves; returns "" on success, else the reason.
		/// </summary>
		public string ChangePassword(string oldPassword, string newPassword, string confirm)
		{
			string enc = clsPasswordUtils.CoEncode(newPassword);
			int minLen = (int)ConfigTable.GetParam("PasswordLen", 0, 'L');
			int prev = (int)ConfigTable.GetParam("NumPrevPasswords", 0, 'L');
			string[] history = { CurrentUser.Password, CurrentUser.Password1, CurrentUser.Password2, CurrentUser.Password3, CurrentUser.Password4 };
			if (clsPasswordUtils.CoEncode(oldPassword) != CurrentUser.Password)
				return "The old password is not correct";
			if (newPassword != confirm)
				return "The new password and its confirmation differ";
			if (newPassword.Length < minLen)
				return "The password must have at least " + minLen + " characters";
			if (prev > 0 && history.Take(prev + 1).Contains(enc))
				return "The password was used recently";
			try
			{
				User user = CurrentUser.dbDatabase.Users.First(u => u.UserID == CurrentUser.UserID);
				user.Password4 = CurrentUser.Password4 = CurrentUser.Password3;
				user.Password3 = CurrentUser.Password3 = CurrentUser.Password2;
				user.Password2 = CurrentUser.Password2 = CurrentUser.Password1;
				user.Password1 = CurrentUser.Password1 = CurrentUser.Password;
				user.Password = CurrentUser.Password = enc;
				user.PasswordDate = CurrentUser.PasswordDate = DateTime.Now;
				CurrentUser.dbDatabase.SubmitChanges();
			}
			catch (Exception ex)
			{
				clsLog.ErrorLog("Change Password", ex.Message);
				return ex.Message;
			}
			clsLog.EventLog("Password", "Password changed for " + CurrentUser.UserID);
			return "";
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			labelMsg.Text = ChangePassword(textOld.Text, textNew.Text, textConfirm.Text);
			if (labelMsg.Text.Length == 0)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void InitializeComponent()
		{
			string[] names = { "Old password:", "New password:", "Confirm:" };
			TextBox[] boxes = new TextBox[3];
			for (int i = 0; i < 3; i++)
			{
				Controls.Add(new Label { Text = names[i], Location = new System.Drawing.Point(12, 15 + i * 30), AutoSize = true });
				boxes[i] = new TextBox { Location = new System.Drawing.Point(115, 12 + i * 30), Size = new System.Drawing.Size(170, 22), UseSystemPasswordChar = true };
				Controls.Add(boxes[i]);
			}
			this.textOld = boxes[0];
			this.textNew = boxes[1];
			this.textConfirm = boxes[2];
			this.labelMsg = new Label { Location = new System.Drawing.Point(12, 102), Size = new System.Drawing.Size(275, 20), ForeColor = System.Drawing.Color.Red };
			Button buttonOK = new Button { Text = "OK", Location = new System.Drawing.Point(129, 128), Size = new System.Drawing.Size(75, 25) };
			Button buttonCancel = new Button { Text = "Cancel", Location = new System.Drawing.Point(210, 128), Size = new System.Drawing.Size(75, 25), DialogResult = DialogResult.Cancel };
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.Controls.AddRange(new Control[] { this.labelMsg, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new System.Drawing.Size(300, 165);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Change Password";
			this.Name = "FormChangePassword";
		}
	}
}
