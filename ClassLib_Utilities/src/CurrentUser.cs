/*
 * Keeps the signed-in user's profile and the shared database context in static fields for the
 * whole application. ConfigureAll first upgrades older schemas through CheckTables and
 * CheckUserTables, then copies the Users row for the given ID into the static fields, filling a
 * NULL PasswordDate and forcing the RALMENEX account's stored access level. SetDefaultProject and
 * GetDefaultExportUsers look up the row matching the stored UserID, so they depend on ConfigureAll
 * having set it. GetCurrentDatabaseInfo and DataBaseName only read the connection held by
 * dbDatabase for display.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;

namespace ClassLib_Utilities
{
	public static class CurrentUser
	{
		//This property returns the database Name for users to see
		public static string DataBaseName
		{
			get
			{
				string Dname = dbDatabase.Connection.DataSource;
				// ToUpper makes ".sdf" match too. A SQL Server Compact file shows only its file
				// name, so data\Prof.sdf gives Prof.sdf. Otherwise server and database are joined,
				// so .\SQLEXPRESS and Ceprofiler_Dev give ".\SQLEXPRESS: Ceprofiler_Dev".
				if (Dname.ToUpper().EndsWith(".SDF"))
				{
					return System.IO.Path.GetFileName(Dname);
				}
				return Dname + ": " + dbDatabase.Connection.Database;
			}
		}

		/// <summary>
		/// ConfigureAll compares IDs with this after Trim and ToUpper, but GetDefaultExportUsers
		/// compares after Trim only, so case matters there.
		/// </summary>
		public const string defUserRALMENEX = "RALMENEX"; //Default RALMENEX user ID

		//This string is used for opening the database to see if connection can be made. Must have Server = and Initial Catalog =
		// ie "Data Source = .\\SQLEXPRESS; Initial Catalog = Ceprofiler_Dev; Integrated Security=SSPI;"
		public static string DefaultConnectionString = string.Empty;
		/// <summary>
		/// Static field initializers run in textual order, so this context is built from the empty
		/// DefaultConnectionString. Assigning DefaultConnectionString later does not change
		/// dbDatabase unless the context itself is replaced.
		/// </summary>
		public static dbSQLServer dbDatabase = new dbSQLServer(DefaultConnectionString);

		//User Parameters
		public static string UserName = "Default User";
		public static string UserID = "User";
		public static string DefaultProject = string.Empty;
		/// <summary>
		/// The numeric and enum forms of the same level are always set together by ConfigureAll,
		/// which falls back to 1 and AxsLvl.User when the column is NULL.
		/// </summary>
		public static byte AccessLevel = 1;
		public static AxsLvl _AccessLevel = AxsLvl.User;
		public static bool Active = false;

		public static string Email = string.Empty;
		public static string Password = string.Empty;
		/// <summary>
		/// Password1 to Password4 hold the trimmed values of the same-named User properties, or an
		/// empty string when those are NULL.
		/// </summary>
		public static string Password1 = string.Empty;
		public static string Password2 = string.Empty;
		public static string Password3 = string.Empty;
		public static string Password4 = string.Empty;
		/// <summary>
		/// Stays at DateTime.MinValue until ConfigureAll loads it. A NULL stored date is replaced
		/// with the current time.
		/// </summary>
		public static DateTime PasswordDate = DateTime.MinValue;


		//this gets the info on the current database connection for display purposes
		public static Boolean GetCurrentDatabaseInfo(out String serverName, out String databaseName, out String userName, out String password)
		{
			Boolean RetBool = false;

			// The generic builder looks keys up by their literal name, ignoring case but with no
			// synonym mapping. So a connection string that says "Server=" rather than "Data
			// Source=" yields an empty serverName.
			System.Data.Common.DbConnectionStringBuilder strBld = new System.Data.Common.DbConnectionStringBuilder();


			ConnectionState state = dbDatabase.Connection.State;
			strBld.ConnectionString = dbDatabase.Connection.ConnectionString;

			try
			{
				// The indexer throws when a key is absent, so each out value falls back to an
				// empty string on its own. Only a present, non-blank Data Source makes the method
				// return true.
				serverName = strBld["Data Source"].ToString();
				RetBool = serverName.Trim().Length > 0;
			}
			catch
			{
				serverName = "";
			}
			try
			{
				databaseName = strBld["Initial Catalog"].ToString();
			}
			catch
			{
				databaseName = "";
			}
			try
			{
				userName = strBld["User ID"].ToString();
			}
			catch
			{
				userName = "";
			}
			try
			{
				password = strBld["Password"].ToString();
			}
			catch
			{
				password = "";
			}
			return RetBool;
		}


		public static bool ConfigureAll(String id)
		{
			bool ok = false;
			try
			{
				// Runs the schema upgrades first so that the DefaultProject column selected below
				// exists in older databases. An ALTER that fails inside one of CheckTables' catch
				// blocks propagates to the catch at the end of this method.
				CheckTables();
				// First throws when no row has this UserID. That lands in the catch below, shows a
				// message box and returns false before any static field is touched.
				var user = (from User in dbDatabase.Users
							where User.UserID == id
							select new
							{
								User.UserName,
								User.Password,
								User.Password1,
								User.Password2,
								User.Password3,
								User.Password4,
								User.PasswordDate,
								User.AccessLevel,
								User.Active,
								User.Email,
								User.DefaultProject
							}).First();
				// From here the static fields are overwritten one by one. An exception partway
				// leaves the earlier fields holding the new user's values and the later ones
				// holding the previous values.
				UserID = id;
				if (user.UserName == null)
				{
					UserName = "";
				}
				else
				{
					// Each string is trimmed, so padding from fixed-width NCHAR columns such as
					// the NCHAR(80) DefaultProject is dropped.
					UserName = user.UserName.Trim();
				}
				if (user.Password == null)
				{
					Password = "";
				}
				else
				{
					Password = user.Password.Trim();
				}
				if (user.Password1 == null)
				{
					Password1 = "";
				}
				else
				{
					Password1 = user.Password1.Trim();
				}
				if (user.Password2 == null)
				{
					Password2 = "";
				}
				else
				{
					Password2 = user.Password2.Trim();
				}
				if (user.Password3 == null)
				{
					Password3 = "";
				}
				else
				{
					Password3 = user.Password3.Trim();
				}
				if (user.Password4 == null)
				{
					Password4 = "";
				}
				else
				{
					Password4 = user.Password4.Trim();
				}
				if (user.Email == null)
				{
					Email = "";
				}
				else
				{
					Email = user.Email.Trim();
				}
				if (user.DefaultProject == null)
				{
					DefaultProject = string.Empty;
				}
				else
				{
					DefaultProject = user.DefaultProject.Trim();
				}
				// The finally block sets the static date to now even when the UPDATE fails. In
				// that case the in-memory date and the stored NULL differ.
				if (user.PasswordDate == null)
				{
					string strCommand = string.Empty;
					try
					{
						strCommand = "UPDATE Users \r\n" + "SET [PasswordDate] = {0} \r\n" + "WHERE [UserID] = {1} \r\n";
						// ExecuteCommand turns {0} and {1} into SQL parameters, so the values are
						// not spliced into the command text.
						dbDatabase.ExecuteCommand(strCommand, DateTime.Now, id);
					}
					catch (Exception eUSP)
					{
						clsLog.ErrorLog("Login Set Password Date Error", eUSP.Message);
					}
					finally
					{
						PasswordDate = DateTime.Now;
					}

				}
				else
				{
					PasswordDate = Convert.ToDateTime(user.PasswordDate);
				}
				if (user.AccessLevel == null)
				{
					AccessLevel = 1;
					_AccessLevel = AxsLvl.User;
				}
				else
				{
					AccessLevel = Convert.ToByte(user.AccessLevel);
					// The byte is cast straight to AxsLvl, so a stored number with no matching
					// enum member still becomes that enum value.
					_AccessLevel = (AxsLvl) AccessLevel;
				}

				// Matches regardless of case and surrounding spaces, e.g. " ralmenex ", while the
				// UPDATE uses id exactly as passed. A NULL stored level also compares unequal to
				// 4, so it is corrected as well.
				if (id.Trim().ToUpper() == defUserRALMENEX)
				{
					if (user.AccessLevel != 4)
					{
						AccessLevel = 4;
						_AccessLevel = AxsLvl.RALMENEX;
						try
						{
							string strCommand = "UPDATE Users \r\n" + "SET [AccessLevel] = {0} \r\n" + "WHERE [UserID] = {1} \r\n";
							dbDatabase.ExecuteCommand(strCommand, AccessLevel, id);
							clsLog.EventLog("RALMENEX Access", "Corrected access level for RALMENEX");
						}
						catch (Exception eUSP)
						{
							clsLog.ErrorLog("Login Set RALMENEX access level", eUSP.Message);
						}
					}
				}

				if (user.Active == null)
				{
					Active = false;
				}
				else
				{
					Active = Convert.ToBoolean(user.Active);
				}
				ok = true;
			}
			catch (Exception eCU)
			{
				// The message box is the only report of what went wrong; callers just receive
				// false.
				MessageBox.Show("Error Updating Current User\n" + eCU.Message, "Database Error, " + eCU.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return ok;
		}


		public static List<User> GetDefaultExportUsers()
		{
			List<User> users = new List<User>();

			// Unlike ConfigureAll this lookup has no try block, so a missing UserID row throws out
			// of the method.
			var usr = (from User in dbDatabase.Users
					   where User.UserID == UserID
					   select User).First();
			// The current user's own row comes first. Then comes one new User object, not added to
			// any table, for each built-in ID except the one equal to the current trimmed ID. For
			// UserID "Service" the list is the Service row, RALMENEX, Administrator and User (four
			// entries); any ID outside the four gives five.
			users.Add(usr);

			if (usr.UserID.Trim() != defUserRALMENEX)
			{
				var RALMENEX = new User
				{
					AccessLevel = 4,
					Active = true,
					Password = string.Empty,
					PasswordDate = DateTime.Now,
					UserID = defUserRALMENEX,
					UserName = defUserRALMENEX,
					DefaultProject = ""
				};
				users.Add(RALMENEX);
			}

			if (usr.UserID.Trim() != "Service")
			{
				var Service = new User
				{
					AccessLevel = 3,
					Active = true,
					Password = string.Empty,
					PasswordDate = DateTime.Now,
					UserID = "Service",
					UserName = "Service",
					DefaultProject = ""
				};
				users.Add(Service);
			}
			if (usr.UserID.Trim() != "Administrator")
			{
				var admin = new User
				{
					AccessLevel = 2,
					Active = true,
					Password = string.Empty,
					PasswordDate = DateTime.Now,
					UserID = "Administrator",
					UserName = "Administrator",
					DefaultProject = ""
				};
				users.Add(admin);
			}
			if (usr.UserID.Trim() != "User")
			{
				var user = new User
				{
					AccessLevel = 1,
					Active = true,
					Password = string.Empty,
					PasswordDate = DateTime.Now,
					UserID = "User",
					UserName = "User",
					DefaultProject = ""
				};
				users.Add(user);
			}

			return users;
		}

		public static bool SetDefaultProject(String Proj)
		{
			bool OK = false;
			try
			{
				var usr = (from User in dbDatabase.Users
						   where User.UserID == UserID
						   select User).First();

				// Cut to 80 characters to fit the NCHAR(80) column that CheckTables adds, then
				// trimmed, so an 85-character name keeps its first 80. A null Proj throws and is
				// reported through the message box.
				if (Proj.Length > 80)
				{
					Proj = Proj.Remove(80);
				}
				usr.DefaultProject = Proj.Trim();
				// The static copy changes before SubmitChanges, so if saving fails the in-memory
				// default differs from the stored one while the method returns false.
				DefaultProject = Proj.Trim();
				dbDatabase.SubmitChanges();
				OK = true;
			}
			catch (Exception eUS)
			{
				MessageBox.Show(eUS.Message, "Set Default Project Error: ", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return OK;
		}


		//this method adds missing columns to the Samples, Users and DNALib tables
		//of older databases
		private static void CheckTables()
		{
			try
			{
				//alter the name length on samples
				string sql = string.Empty;

				// Runs on every call and ignores any error. The empty-string argument only fills
				// ExecuteCommand's parameter list, since the SQL has no placeholders.
				sql = 
					"ALTER TABLE Samples \r\n" +
					"ALTER COLUMN ProjectName NCHAR(40) NULL \r\n";
				dbDatabase.ExecuteCommand(sql, "");
			}
			catch
			{
				//failure means that name length has not been altered
			}
			try
			{
				//test to see if DefaultProject exists in Users
				var TEST = dbDatabase.Users.Select(User => User.DefaultProject).FirstOrDefault();
			}
			catch (Exception x)
			{
				if (x.Message.Contains("column name"))
				{
					string sql = string.Empty;

					sql =
						"ALTER TABLE Users \r\n" +
						"ADD DefaultProject NCHAR(80) NULL \r\n";
					dbDatabase.ExecuteCommand(sql, "");
				}
			}

			try
			{
				//test to see if PeakData exists in Samples
				var TEST = dbDatabase.Samples.Select(Sample => Sample.PeakData).FirstOrDefault();
			}
			catch (Exception x)
			{
				if (x.Message.Contains("column name"))
				{
					string sql = string.Empty;

					sql =
						"ALTER TABLE Samples \r\n" +
						"ADD PeakData IMAGE NULL \r\n";
					dbDatabase.ExecuteCommand(sql, "");
				}
			}

			try
			{
				//test to see if PeakData exists in DNALib
				var TEST = dbDatabase.DNALibs.Select(DNALib => DNALib.PeakData).FirstOrDefault();
			}
			catch (Exception x)
			{
				if (x.Message.Contains("column name"))
				{
					string sql = string.Empty;

					sql =
						"ALTER TABLE DNALib \r\n" +
						"ADD PeakData IMAGE NULL \r\n";
					dbDatabase.ExecuteCommand(sql, "");
				}
			}

			// Runs last, after the Samples, Users and DNALib checks, and its own errors are
			// handled inside it.
			CheckUserTables();
		}

		//This function checks to make sure the user table has the Flags column
		private static void CheckUserTables()
		{
			try
			{
				// The query runs only when Count and the loop enumerate it, which is what exposes
				// a missing Flags column; the loop's locals are discarded.
				var UserLib = dbDatabase.Users.Select(User => new { User.UserID, User.Flags });
				var Count = UserLib.Count();
				foreach (var user in UserLib)
				{
					string UID = user.UserID;
					short Flgs = user.Flags.Value;
				}
			}
			catch (Exception x)
			{
				// Two wordings of the missing-column error are accepted; any other exception is
				// swallowed.
				if (x.Message.Contains("column name is not valid") ||
					x.Message.Contains("Invalid column name"))
				{
					string sql = string.Empty;

					sql =
						"ALTER TABLE Users \r\n" +
						"ADD Flags SmallInt NULL \r\n";
					dbDatabase.ExecuteCommand(sql, "");
				}
			}
		}
	}
}
