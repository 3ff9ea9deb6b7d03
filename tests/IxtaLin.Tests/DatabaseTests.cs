/*
 * Tests of the database area on temporary .sdf files: log-in, logs, parameters, archive, user
 * maintenance, password change and the reports.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLib_Utilities;
using RALMENEX.Utility.Files;
using Xunit;

namespace IxtaLin.Tests
{
    [Collection("Database")]
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// Each xUnit test gets a new instance of this class, so each test works in its own empty
        /// temporary folder with its own INI file and .sdf.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dbtest" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saves the process-wide INI path so Dispose can put it back for tests in other classes.
        /// </summary>
        private readonly string oldIni = CIniFile.DefaultPath;

        public DatabaseTests()
        {
            // The folder must exist before any code writes the INI file into it.
            Directory.CreateDirectory(dir);
            // CIniFile.DefaultPath is static, so from here on every INI read or write by the code
            // under test goes to the temporary folder.
            CIniFile.DefaultPath = Path.Combine(dir, "test.ini");
        }

        public void Dispose()
        {
            CIniFile.DefaultPath = oldIni;
            // Errors from the recursive delete are swallowed; a throw from Dispose would make
            // xUnit report the test as failed even when all its assertions passed.
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// Runs f while a timer closes any modal window it opens.
        /// </summary>
        private static T Closing<T>(Func<T> f)
        {
            // A Windows Forms timer ticks on the UI thread only while a message loop runs, so it
            // fires while a modal dialog opened inside f pumps messages. It polls every 200 ms.
            using (Timer t = new Timer { Interval = 200 })
            {
                t.Tick += delegate
                {
                    // ToList takes a snapshot first, because closing a form changes
                    // Application.OpenForms during the loop. Only modal forms are closed, so a
                    // form opened with Show stays open.
                    foreach (Form w in Application.OpenForms.Cast<Form>().Where(w => w.Modal).ToList())
                        w.Close();
                };
                t.Start();
                // Returning inside the using block disposes the timer once f returns, so it stops
                // closing dialogs opened later in the test.
                return f();
            }
        }

        /// <summary>
        /// Start-up login on a missing .sdf named in the INI: the window is closed, the file made.
        /// </summary>
        private string NewDatabase()
        {
            string sdf = Path.Combine(dir, "data", "test.sdf");
            // Writes the connection string to the temporary INI file, where GetLogin reads it at
            // start-up.
            Login.SetConnectionIni("Data Source=" + sdf);
            // Closing the log-in window counts as a cancel: GetLogin returns false and
            // Login.Canceled is set. CurrentUser.dbDatabase is still left pointing at the new
            // file, which the tests then use.
            Assert.False(Closing(() => Login.GetLogin("Test", true)));
            Assert.True(Login.Canceled);
            return sdf;
        }

        private static SqlCeCommand Cmd(string sql)
        {
            // The caller must open and close the connection; Scalar does this.
            return new SqlCeCommand(sql, (SqlCeConnection)CurrentUser.dbDatabase.Connection);
        }

        private static object Scalar(string sql)
        {
            CurrentUser.dbDatabase.Connection.Open();
            // The finally block closes the connection even when the query throws, so later LINQ
            // calls find it in the state they expect.
            try { return Cmd(sql).ExecuteScalar(); }
            finally { CurrentUser.dbDatabase.Connection.Close(); }
        }

        [Fact]
        public void StartupCreatesDatabaseAndLoginChecksPasswordAndActive()
        {
            string sdf = NewDatabase();
            Assert.True(File.Exists(sdf));
            // The INI file must not show the database file name in plain text, although
            // SetConnectionIni was given a string containing it.
            Assert.DoesNotContain("test.sdf", File.ReadAllText(CIniFile.DefaultPath));
            Assert.Equal("test.sdf", Login.GetDatabaseName(CurrentUser.dbDatabase.Connection));
            // A new database is seeded with four users. Administrator, Service and User are used
            // below, each with an empty password.
            Assert.Equal(4, CurrentUser.dbDatabase.Users.Count());

            Login frm = new Login();
            // TryLogin returns "" on success and an error text otherwise. The lower-case ID still
            // matches "Administrator", so user IDs are compared without case.
            Assert.Equal("", frm.TryLogin("administrator", ""));
            Assert.True(Login.LoggedIn);
            Assert.Equal(AxsLvl.Administrator, CurrentUser._AccessLevel);
            Assert.NotEqual("", new Login().TryLogin("Service", "wrong"));
            // A failed attempt clears LoggedIn.
            Assert.False(Login.LoggedIn);
            User user = CurrentUser.dbDatabase.Users.First(u => u.UserID == "User");
            user.Active = false;
            CurrentUser.dbDatabase.SubmitChanges();
            Assert.Contains("not active", new Login().TryLogin("User", ""));
            // Exactly two failures are logged: the wrong password and the inactive user. The
            // successful log-ins add no "Login Failed" line.
            Assert.True(CurrentUser.dbDatabase.EventLogs.Count(l => l.Action == "Login Failed") == 2);
        }

        [Fact]
        public void LoginAttemptsLimitTriesAndLogoutLogsInAgain()
        {
            NewDatabase();
            // Allows two tries per log-in.
            ConfigTable.UpdateParam("Login Attempts", 2, 'L');
            Login frm = new Login();
            Assert.Equal("", frm.TryLogin("Service", ""));
            Assert.Equal("Service", CurrentUser.UserID);
            Login again = new Login();
            // Creating a new Login logs the current user out.
            Assert.False(Login.LoggedIn);
            again.TryLogin("User", "x");
            // The second wrong password hits the limit of 2 and returns the limit message instead
            // of a password error.
            Assert.Equal("Too many login attempts", again.TryLogin("User", "y"));
            // A fresh Login starts its own count, so the correct password works again after the
            // limit was reached.
            Assert.Equal("", new Login().TryLogin("User", ""));
            Assert.Equal("User", CurrentUser.UserID);
        }

        [Fact]
        public void ExpiredPasswordMustBeChanged()
        {
            NewDatabase();
            ConfigTable.UpdateParam("ChangePWTime", 1, 'L');
            // Dates every password two months back so that all of them exceed the limit of 1 set
            // above.
            CurrentUser.dbDatabase.ExecuteCommand("UPDATE Users SET PasswordDate = {0}", DateTime.Now.AddMonths(-2));
            // The expired password opens a change dialog. Closing cancels that dialog, so the
            // log-in fails with this text.
            Assert.Equal("The password was not changed", Closing(() => new Login().TryLogin("User", "")));
            Assert.False(Login.LoggedIn);
        }

        private static T Field<T>(object o, string name)
        {
            // GetField returns null for a missing name, so a wrong field name fails here with a
            // NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void SelectedDatabaseIsTestedStoredAndUsedAtNextLogin()
        {
            NewDatabase();
            string other = Path.Combine(dir, "other.sdf");
            // A byte copy of the current database gives a second valid file with the same tables
            // and users.
            File.Copy(CurrentUser.dbDatabase.Connection.DataSource, other);
            string status = "", conn;
            using (Timer t = new Timer { Interval = 200 })
            {
                t.Tick += delegate
                {
                    // The timer keeps ticking until GetDbConnection has opened its dialog.
                    SelectDatabase w = Application.OpenForms.OfType<SelectDatabase>().FirstOrDefault();
                    if (w == null)
                        return;
                    // Stopping the timer first makes the rest run once, even while the clicks
                    // below pump messages.
                    t.Stop();
                    // Sets the provider by position, then types the copied file's path into the
                    // source box.
                    Field<ComboBox>(w, "comboProvider").SelectedIndex = 1;
                    Field<ComboBox>(w, "comboSource").Text = other;
                    Field<Button>(w, "btnTest").PerformClick();
                    status = Field<ToolStripStatusLabel>(w, "toolStripStatusLabel1").Text;
                    // OK closes the dialog, so GetDbConnection returns true with the new string in
                    // conn.
                    Field<Button>(w, "btnOK").PerformClick();
                };
                t.Start();
                // Starts from the current connection string and blocks in the modal dialog until
                // the timer presses OK.
                Assert.True(SelectDatabase.GetDbConnection(CurrentUser.dbDatabase.Connection.ConnectionString, out conn));
            }
            Assert.Equal("Connection Passed", status);
            Login.SetConnectionIni(conn);
            Closing(() => Login.GetLogin("Test", true));
            // The stored string is used by the next start-up log-in, which opens the copied file.
            Assert.Equal("other.sdf", Login.GetDatabaseName(CurrentUser.dbDatabase.Connection));
        }

        [Fact]
        public void EventAndErrorLinesLandInTheirTables()
        {
            NewDatabase();
            // Rebuilding both log tables empties them and removes the log-in lines made by
            // NewDatabase. Single() below then sees only the lines written here.
            CurrentUser.dbDatabase.ExecuteCommand("DROP TABLE ErrorLog");
            CurrentUser.dbDatabase.ExecuteCommand("CREATE TABLE ErrorLog (AutoKey bigint IDENTITY(1,1) PRIMARY KEY, UserName nchar(40), ComputerName nchar(50), EventDate datetime, ErrorCode nchar(20), Description nchar(255))");
            CurrentUser.dbDatabase.ExecuteCommand("DROP TABLE EventLog");
            CurrentUser.dbDatabase.ExecuteCommand("CREATE TABLE EventLog (AutoKey bigint IDENTITY(1,1) PRIMARY KEY, UserName nchar(40), ComputerName nchar(50), EventDate datetime, Action nchar(20), Description nchar(255))");
            clsLog.EventLog("Test", "an event");
            clsLog.ErrorLog("E42", "an error", 7);
            // The nchar(255) column pads values with spaces, hence Trim.
            Assert.Equal("an event", CurrentUser.dbDatabase.EventLogs.Single().Description.Trim());
            Assert.Equal(7, CurrentUser.dbDatabase.ErrorLogs.Single().MethodID);
        }

        [Fact]
        public void SecurityParametersAreSavedAndRead()
        {
            NewDatabase();
            ConfigTable.UpdateParam("PasswordLen", 6, 'L');
            ConfigTable.WriteParams();
            ConfigTable.UpdateParam("PasswordLen", 8, 'L');
            ConfigTable.WriteParams();
            // Changes only the value held in memory. ReadParams then replaces it with the stored
            // 8.
            ConfigTable.UpdateParam("PasswordLen", 1, 'L');
            ConfigTable.ReadParams();
            Assert.Equal(8, ConfigTable.GetParam("PasswordLen", 0, 'L'));
            // Single() shows that the second write updated the row rather than adding one. The
            // name is stored in lower case and the value as text.
            Assert.Equal("8", CurrentUser.dbDatabase.ParamsConfigs.Single(p => p.ParamName == "passwordlen").txtValue.Trim());
        }

        [Fact]
        public void ArchiveCopiesPurgesAndCompacts()
        {
            NewDatabase();
            // One sample 60 days old and one from today. The test expects the archive to remove
            // only the old one.
            CurrentUser.dbDatabase.Samples.InsertOnSubmit(new Sample { rundate = DateTime.Today.AddDays(-60), sampleid = "old" });
            CurrentUser.dbDatabase.Samples.InsertOnSubmit(new Sample { rundate = DateTime.Today, sampleid = "new" });
            CurrentUser.dbDatabase.SubmitChanges();
            string backup = Path.Combine(dir, "backup.sdf");
            using (FormArchive frm = new FormArchive())
            {
                // Shown without a modal loop, so Closing's filter leaves this form open and closes
                // only the message boxes the clicks raise.
                frm.Show();
                BindingFlags bf = BindingFlags.NonPublic | BindingFlags.Instance;
                TextBox path = (TextBox)typeof(FormArchive).GetField("txtPath", bf).GetValue(frm);
                Button ok = (Button)typeof(FormArchive).GetField("btnOK", bf).GetValue(frm);
                path.Text = "";
                Closing(() => { ok.PerformClick(); return 0; });
                // With an empty path, the archive does not run and both samples remain.
                Assert.Equal(2, CurrentUser.dbDatabase.Samples.Count());
                path.Text = backup;
                // With a backup path, the whole database is copied before the purge: the backup
                // holds both samples and the live file only the new one.
                Closing(() => { ok.PerformClick(); return 0; });
            }
            Assert.Equal("new", CurrentUser.dbDatabase.Samples.Single().sampleid.Trim());
            // Opens the backup as a separate context, so the count comes from that file and not
            // from the live one.
            dbSQLServer copy = new dbSQLServer(new SqlCeConnection("Data Source=" + backup));
            Assert.Equal(2, copy.Samples.Count());
        }

        [Fact]
        public void UserMaintenanceAddsUsersUpToOwnLevel()
        {
            NewDatabase();
            // FormUsers checks against the logged-in user, so these rules are the Administrator's.
            new Login().TryLogin("Administrator", "");
            FormUsers frm = new FormUsers();
            // With EnableEmail set, the e-mail and alert flags are saved with the user.
            frm.EnableEmail = true;
            // Level 3 is refused and level 2 accepted, in line with the test's name that users can
            // be added only up to the adding user's own level.
            Assert.NotEqual("", frm.SaveUser("Boss", "Boss", 3, true, "", 0));
            Assert.Equal("", frm.SaveUser("Ann", "Ann Smith", 2, true, "ann@example.com", (short)UserFlags.Alerts));
            Assert.NotEqual("", frm.DeleteUser("Service"));
            // The new user logs in with a lower-case ID and an empty password.
            Assert.Equal("", new Login().TryLogin("ann", ""));
            Assert.Equal("Ann Smith", CurrentUser.UserName);
            // Deleting Ann is refused; Ann is the current user since the line above.
            Assert.NotEqual("", frm.DeleteUser("Ann"));
        }

        [Fact]
        public void ChangePasswordAppliesLengthAndHistoryRules()
        {
            NewDatabase();
            new Login().TryLogin("User", "");
            // Minimum length 5, with the last two passwords remembered.
            ConfigTable.UpdateParam("PasswordLen", 5, 'L');
            ConfigTable.UpdateParam("NumPrevPasswords", 2, 'L');
            FormChangePassword frm = new FormChangePassword();
            // The length rule is checked before the old password: "" is still the correct current
            // password here.
            Assert.Contains("at least", frm.ChangePassword("", "abc", "abc"));
            Assert.Contains("differ", frm.ChangePassword("", "abcdef", "abcdeX"));
            Assert.Equal("", frm.ChangePassword("", "first1", "first1"));
            Assert.Contains("old password", frm.ChangePassword("wrong", "second2", "second2"));
            Assert.Equal("", frm.ChangePassword("first1", "second2", "second2"));
            // "first1" is one of the two remembered passwords, so it is refused.
            Assert.Contains("recently", frm.ChangePassword("second2", "first1", "first1"));
            Assert.NotEqual("", new Login().TryLogin("User", "first1"));
            Assert.Equal("", new Login().TryLogin("User", "second2"));
            // Password1 holds the encoded previous password: after "" → first1 → second2, it is
            // CoEncode("first1").
            Assert.Equal(clsPasswordUtils.CoEncode("first1"), CurrentUser.Password1);
        }

        [Fact]
        public void ReportsListTheRowsOfTheChosenDates()
        {
            NewDatabase();
            // Ten days ago, three days ago, and one hour after midnight today.
            DateTime[] dates = { DateTime.Today.AddDays(-10), DateTime.Today.AddDays(-3), DateTime.Today.AddHours(1) };
            foreach (DateTime d in dates)
            {
                CurrentUser.dbDatabase.EventLogs.InsertOnSubmit(new ClassLib_Utilities.EventLog { EventDate = d, Action = "A", Description = "e" });
                CurrentUser.dbDatabase.ErrorLogs.InsertOnSubmit(new ErrorLog { EventDate = d, ErrorCode = "E", Description = "x" });
            }
            CurrentUser.dbDatabase.SubmitChanges();
            EventReportForm ev = new EventReportForm("Dev1", "1.2");
            // The device name given to the constructor appears in the form's first label.
            Assert.Contains("Dev1", ev.Controls.OfType<Label>().First().Text);
            // The range from three days ago to today gives 2 rows, the one three days ago and the
            // one at 01:00 today. The end date, passed as midnight, therefore covers the whole
            // day.
            Assert.Equal(2, ev.ShowRange(DateTime.Today.AddDays(-3), DateTime.Today));
            DataGridView grid = ev.Controls.OfType<DataGridView>().Single();
            // The grid must fit inside the client area on both axes.
            Assert.True(grid.Right < ev.ClientSize.Width && grid.Bottom < ev.ClientSize.Height);
            // Widening the range to ten days ago takes in all 3 error rows.
            Assert.Equal(3, new ErrorReportForm("Dev1", "1.2").ShowRange(DateTime.Today.AddDays(-10), DateTime.Today));
        }

        [Fact]
        public void PasswordEncodingIsReversibleAndNeverThrows()
        {
            string enc = clsPasswordUtils.CoEncode("Data Source=C:\\x.sdf;é");
            // The encoded text holds no ';', so it can sit inside an INI value or a connection
            // string.
            Assert.DoesNotContain(";", enc);
            Assert.Equal("Data Source=C:\\x.sdf;é", clsPasswordUtils.CoDecode(enc));
            // Empty input maps to empty in both directions.
            Assert.Equal("", clsPasswordUtils.CoDecode(""));
            Assert.Equal("", clsPasswordUtils.CoEncode(""));
            // Input that cannot be decoded is returned unchanged rather than throwing.
            Assert.Equal("not base64!", clsPasswordUtils.CoDecode("not base64!"));
        }

        [Fact]
        public void ResultsDatabaseHoldsRunFilesAndMergesLogs()
        {
            string run = Path.Combine(dir, "run");
            Directory.CreateDirectory(run);
            File.WriteAllBytes(Path.Combine(run, "a.raw"), new byte[] { 1, 2, 3 });
            File.WriteAllText(Path.Combine(run, "method.mthd"), "m");
            // RawtoDB stores the run folder's files in a new results database.
            Assert.True(clsResultsDB.RawtoDB(run));
            // The database takes the raw file's name with an .sdf extension and sits in the same
            // folder.
            string sdf = Path.Combine(run, "a.sdf");
            using (SqlCeConnection cnn = new SqlCeConnection("DataSource=" + sdf))
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT FileData FROM ResultsInfo WHERE FileName = @FileName", cnn))
            {
                // Rows are keyed by the file's full path.
                cmd.Parameters.AddWithValue("@FileName", Path.Combine(run, "a.raw"));
                cmd.Connection.Open();
                Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])cmd.ExecuteScalar());
            }
            // The copy serves as the source log, holding the same tables as the results database.
            File.Copy(sdf, Path.Combine(dir, "src.sdf"));
            dbSQLServer src = new dbSQLServer(new SqlCeConnection("Data Source=" + Path.Combine(dir, "src.sdf")));
            src.ErrorLogs.InsertOnSubmit(new ErrorLog { EventDate = DateTime.Now, ErrorCode = "E1", MethodID = 3 });
            src.SubmitChanges();
            // The first connection is the destination and the second the source; the named table's
            // rows are copied into the destination.
            clsResultsDB.mergeLog("DataSource=" + sdf, "DataSource=" + Path.Combine(dir, "src.sdf"), "ErrorLog");
            // Single() shows that the destination had no error rows before and received exactly
            // the one added to the copy, with its MethodID.
            Assert.Equal(3, new dbSQLServer(new SqlCeConnection("Data Source=" + sdf)).ErrorLogs.Single().MethodID);
        }
    }
}
