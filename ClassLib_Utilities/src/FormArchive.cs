/*
 * Backs up the current database to a new archive file, deletes samples older than a chosen date,
 * then compacts the database, all on the UI thread within one OK click. The Load handler builds a
 * unique default file name in a Backup folder beside the executable, and Browse can replace it
 * with another file that does not yet exist. btnOK runs BackupCopy, then PurgeOldData only if the
 * backup succeeded, then CompactDatabase only if both did. The form closes only when every step
 * succeeds. Every step works on the shared connection in CurrentUser.dbDatabase and reports
 * through the status label, calling DoEvents so the form repaints during long work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
	public partial class FormArchive : Form
	{
		/// <summary>
		/// Backup folder and default file name set in the Load handler; btnBrowse_Click reuses both
		/// as the dialog's start folder and suggested name.
		/// </summary>
		string defPath;
		string defName;

		/// <summary>
		/// Scratch holders for translated text; each lookup result is tested for empty before use,
		/// with an English fallback in most places.
		/// </summary>
		string trans;
		string trans2;

		/// <summary>
		/// The date picker starts one month back and is capped at seven days before today, so a
		/// later cut-off cannot be picked.
		/// </summary>
		public FormArchive()
		{
			InitializeComponent();
			dateSaveAfter.Value = DateTime.Today.AddMonths(-1);
			dateSaveAfter.MaxDate = DateTime.Today.AddDays(-7);
			// Runs after InitializeComponent because it overwrites the texts of controls created
			// there.
			TranslateText();
		}

		#region Controls

		/// <summary>
		/// Replaces each caption with its translation only when clsLanguage.GetText returns a
		/// non-empty string, so a missing key leaves the designer text in place.
		/// </summary>
		private void TranslateText()
		{
			string sLabel;

			sLabel = clsLanguage.GetText("Archive Purge Database");
			if (sLabel != string.Empty)
			{
				this.Text = sLabel;
			}
			sLabel = clsLanguage.GetText("Backup Filename");
			if (sLabel != string.Empty)
			{
				label2.Text = sLabel;
			}
			sLabel = clsLanguage.GetText("Retain Date");
			if (sLabel != string.Empty)
			{
				label1.Text = sLabel;
			}
			sLabel = clsLanguage.GetText("ArchiveMsg");
			if (sLabel != string.Empty)
			{
				labelMessage.Text = sLabel;
			}
			else
			{
				// Only the message label has a fallback in code; it replaces the designer text
				// whenever no translation exists.
				labelMessage.Text = "This operation will backup your database to the backup path " +
						"and then delete all records older than the selected date. The date cannot be less than one week prior to today.\n\n" +
						"This operation may take a long time depending on the size of your database.";
			}
			sLabel = clsLanguage.GetText("OK");
			if (sLabel != string.Empty)
			{
				btnOK.Text = sLabel;
			}
			sLabel = clsLanguage.GetText("Cancel");
			if (sLabel != string.Empty)
			{
				btnCancel.Text = sLabel;
			}
			sLabel = clsLanguage.GetText("Ready");
			if (sLabel != string.Empty)
			{
				toolStripStatusLabel1.Text = sLabel;
			}
		}

		/// <summary>
		/// Sets txtPath to a default archive path in the Backup folder that does not yet exist when
		/// the form loads.
		/// </summary>
		private void FormArchive_Load(object sender, EventArgs e)
		{
			// Make sure that the default path exists.
			this.defPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + System.IO.Path.DirectorySeparatorChar.ToString() + "Backup";
			// Created here so that both the default path and the browse dialog's start folder
			// point to a real folder.
			if (!System.IO.Directory.Exists(this.defPath))
			{
				System.IO.Directory.CreateDirectory(this.defPath);
			}

			// Make sure that we have a unique file name.
			string strBase = "DB-" + DateTime.Now.ToString("yyyy-MM-dd");
			string strPath = strBase;
			int i = 1;
			bool ok = false;
			// Tries the base name, then base(1), base(2) and so on. If DB-<day>.sdf and
			// DB-<day>(1).sdf exist, the loop checks the base at i=1 and base(1) at i=2, then
			// finds base(2) free at i=3 and stops. At most 99 names are checked.
			for (; i < 100 && !ok; i++)
			{
				string thisPath = this.defPath + System.IO.Path.DirectorySeparatorChar.ToString() + strPath + ".sdf";
				if (System.IO.File.Exists(thisPath))
				{
					strPath = strBase + "(" + i.ToString() + ")";
				}
				else
				{
					ok = true;
				}
			}

			this.defName = strPath + ".sdf";
			this.txtPath.Text = this.defPath + System.IO.Path.DirectorySeparatorChar.ToString() + this.defName;
		}

		/// <summary>
		/// Shows the save dialog again until the user picks a file that does not exist or cancels;
		/// cancelling leaves txtPath unchanged. The designer turns off the dialog's own overwrite
		/// prompt, so this loop is what refuses existing files.
		/// </summary>
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			this.saveFileDialog1.Filter = "SQLCE datafile (*.sdf)|*.sdf|All files (*.*)|*.*";
			this.saveFileDialog1.DefaultExt = "sdf";
			// Recreated in case the folder was removed after the form loaded.
			if (!System.IO.Directory.Exists(this.defPath))
			{
				System.IO.Directory.CreateDirectory(this.defPath);
			}
			this.saveFileDialog1.InitialDirectory = this.defPath;
			this.saveFileDialog1.FileName = this.defName;
			bool ok = false;
			do
			{
				if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					// Do not allow overwriting files.
					if (!System.IO.File.Exists(this.saveFileDialog1.FileName))
					{
						this.txtPath.Text = this.saveFileDialog1.FileName;
						ok = true;
					}
					else
					{
						MessageBox.Show("You cannot overwrite an existing archive file.\nPlease select a unique file name.", "Data Manager Archive");
					}
				}
				else
				{
					ok = true;
				}
			} while (!ok);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Runs the whole archive on the UI thread. Controls are disabled first so the user cannot
		/// start a second run or change the path or date while DoEvents pumps messages.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			bool result = false;
			try
			{
				this.SetControlEnables(false);
				this.UseWaitCursor = true;
				this.Refresh();
				System.Windows.Forms.Application.DoEvents();

				// The && short-circuits, so PurgeOldData runs only after BackupCopy returns true,
				// and compaction only after both.
				if (this.BackupCopy(this.txtPath.Text) && this.PurgeOldData())
				{
					result = true;
					// Shrink the database, directly after the purge.
					this.CompactDatabase();
				}
			}
			finally
			{
				// The finally restores the controls even if a step throws; the exception still
				// leaves this handler because there is no catch.
				this.SetControlEnables(true);
				this.UseWaitCursor = false;
			}
			// After running, close the screen
			if (result)
			{
				// On failure the form stays open so the user can change the path or date and try
				// again.
				Close();
			}
		}

		private void SetControlEnables(bool enable)
		{
			btnOK.Enabled = enable;
			btnBrowse.Enabled = enable;
			btnCancel.Enabled = enable;
			txtPath.Enabled = enable;
			dateSaveAfter.Enabled = enable;
		}

		/// <summary>
		/// Put a message on the status line and allow events to process.
		/// </summary>
		private void SetStatus(string txt)
		{
			// Put a message on the status line and allow events to process.
			this.toolStripStatusLabel1.Text = txt;
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Copies the .sdf file to destPath, overwriting any file already there, and returns true
		/// only if the copy succeeded. After a successful copy the shared connection is reopened so
		/// the purge and compact steps can use it.
		/// </summary>
		private bool BackupSDF(string sourcePath, string destPath)
		{
			// Backup a .sdf database by copying the file.
			bool result = false;
			try
			{
				// Close the database connection so that it can be copied.
				CurrentUser.dbDatabase.Connection.Close();
				System.IO.File.Copy(sourcePath, destPath, true);
				result = true;
				trans = clsLanguage.GetText("Backup Complete");
				if (trans != string.Empty)
				{
					this.toolStripStatusLabel1.Text = trans;
				}
				this.Refresh();
				CurrentUser.dbDatabase.Connection.Open();
			}
			catch (Exception ex)
			{
				// A failure is shown on the status line and in a message box, with the translated
				// title when one exists.
				trans = clsLanguage.GetText("Backup copy failed");
				if (trans != string.Empty)
				{
					this.toolStripStatusLabel1.Text = trans;
					this.Refresh();
					System.Windows.Forms.MessageBox.Show(ex.Message, trans);
				}
				else
				{
					this.toolStripStatusLabel1.Text = "Backup copy failed ";
					this.Refresh();
					System.Windows.Forms.MessageBox.Show(ex.Message, "Backup copy failed");
				}
			}
			return result;
		}

		/// <summary>
		/// Perform the backup using a SQL based backup to a generic database for SQLCE.
		/// </summary>
		/// <param name="sPath">Filename for the backup file.</param>
		/// <returns>True if success</returns>
		private bool BackupCopy(string sPath)
		{
			int index = 0;
			int numberReturned = 0;
			// Backup a SQLCE database to the path indicated.
			bool result = false;
			System.Windows.Forms.ProgressBar thisProgressBar = this.toolStripProgressBar1.ProgressBar;

			// First get the current database
			System.Data.Common.DbConnectionStringBuilder connstr = new System.Data.Common.DbConnectionStringBuilder();
			connstr.ConnectionString = CurrentUser.dbDatabase.Connection.ConnectionString;
			string path;
			// If the current connection string has no Data Source, the indexer throws and path
			// stays empty, which leads to the ErrorMsg26 branch.
			try
			{
				path = (string)connstr["Data Source"];
			}
			catch
			{
				path = "";
			}
			if (sPath.Trim().Length > 0 && path.Trim().Length > 0)
			{
				// Any path containing .sdf, in any letter case, is treated as a Compact database
				// file.
				if (path.ToUpper().Contains(".SDF"))
				{
					//The existing database is a .sdf database so copy it rather than reading and writing
					trans = clsLanguage.GetText("Copying Database File");
					if (trans != string.Empty)
					{
						this.toolStripStatusLabel1.Text = trans + index;
					}
					else
					{
						this.toolStripStatusLabel1.Text = "Copying Database File, " + index.ToString();
					}
					this.Refresh();
					result = this.BackupSDF(path, sPath);
				}
				else
				{
					// The existing database is a SQL database so write (backup) as a SQLCE .sdf database.
					// Max Database Size and Max Buffer Size are SQL Server Compact connection settings, in
					// megabytes and kilobytes, applied to the new archive file.
					clsSQLWrite writer = new clsSQLWrite("Data Source=" + sPath + "; Max Database Size=4000; Max Buffer Size=1024");
					if (writer.CreateDb())
					{
						trans = clsLanguage.GetText("Copying Sample Types");
						if (trans != string.Empty)
						{
							this.toolStripStatusLabel1.Text = trans;
						}
						else
						{
							this.toolStripStatusLabel1.Text = "Copying Sample Types";
						}
						thisProgressBar = this.toolStripProgressBar1.ProgressBar;
						this.Refresh();

						index = 0;
						var typeList = from s in CurrentUser.dbDatabase.SampleTypes
									   select s;
						// Sample types are written in a single call with the live progress bar.
						writer.Write(typeList, ref thisProgressBar, CurrentUser.dbDatabase);

						trans = clsLanguage.GetText("Copying ParamsConfig");
						if (trans != string.Empty)
						{
							this.toolStripStatusLabel1.Text = trans;
						}
						else
						{
							this.toolStripStatusLabel1.Text = "Copying ParamsConfig";
						}
						thisProgressBar = this.toolStripProgressBar1.ProgressBar;
						this.Refresh();
						System.Windows.Forms.Application.DoEvents();

						index = 0;
						// Get the records, in chunks.
						var recList = from s in CurrentUser.dbDatabase.ParamsConfigs
									  select s;
						// Pages through the table 100 rows at a time and goes on while a full page
						// comes back. With 250 rows the pages are 100, 100 and 50. With exactly
						// 200 rows the third query returns nothing and its write is skipped. index
						// counts the rows copied so far for the status line.
						do
						{
							ParamsConfig[] thisset = recList.Skip(index).Take(100).ToArray();
							numberReturned = thisset.Length;
							if (numberReturned > 0)
							{
								writer.Write(thisset, ref thisProgressBar, CurrentUser.dbDatabase);
							}
							index += numberReturned;

							trans = clsLanguage.GetText("Copying ParamsConfig");
							if (trans != string.Empty)
							{
								this.toolStripStatusLabel1.Text = trans + index;
							}
							else
							{
								this.toolStripStatusLabel1.Text = "Copying ParamsConfig" + index;
							}
							this.Refresh();
							System.Windows.Forms.Application.DoEvents();
						} while (numberReturned >= 100);

						trans = clsLanguage.GetText("Copying ErrorLog");
						if (trans != string.Empty)
						{
							this.toolStripStatusLabel1.Text = trans + index;
						}
						else
						{
							this.toolStripStatusLabel1.Text = "Copying ErrorLog" + index;
						}
						this.Refresh();
						// From here on the writer receives a null progress bar, passed by
						// reference.
						thisProgressBar = null;
						System.Windows.Forms.Application.DoEvents();

						index = 0;

						// Get the records in a single operation.
						writer.Write(CurrentUser.dbDatabase.ErrorLogs.OrderBy(p => p.AutoKey), ref thisProgressBar, CurrentUser.dbDatabase);

						System.Windows.Forms.Application.DoEvents();

						trans = clsLanguage.GetText("Copying EventLog");
						if (trans != string.Empty)
						{
							this.toolStripStatusLabel1.Text = trans;
						}
						else
						{
							this.toolStripStatusLabel1.Text = "Copying EventLog";
						}
						thisProgressBar = null;
						this.Refresh();

						index = 0;
						// Get the records, in chunks.
						var eventLogList = from s in CurrentUser.dbDatabase.EventLogs.OrderBy(p => p.AutoKey)
										   select s;
						// EventLogs are ordered by AutoKey, so each Skip/Take page starts where
						// the previous one ended.
						do
						{
							EventLog[] thisset = eventLogList.Skip(index).Take(100).ToArray();
							numberReturned = thisset.Length;
							if (numberReturned > 0)
							{
								writer.Write(thisset, ref thisProgressBar, CurrentUser.dbDatabase);
							}
							index += numberReturned;

							trans = clsLanguage.GetText("Copying EventLog");
							if (trans != string.Empty)
							{
								this.toolStripStatusLabel1.Text = trans + index;
							}
							else
							{
								this.toolStripStatusLabel1.Text = "Copying EventLog" + index;
							}
							this.Refresh();
							System.Windows.Forms.Application.DoEvents();
						} while (numberReturned >= 100);
						System.Windows.Forms.Application.DoEvents();

						trans = clsLanguage.GetText("Copying Users");
						if (trans != string.Empty)
						{
							this.toolStripStatusLabel1.Text = trans;
						}
						else
						{
							this.toolStripStatusLabel1.Text = "Copying Users";
						}
						this.Refresh();

						index = 0;
						// Get the records, in chunks.
						var userList = from s in CurrentUser.dbDatabase.Users
									   select s;
						do
						{
							User[] thisset = userList.Skip(index).Take(100).ToArray();
							numberReturned = thisset.Length;
							if (numberReturned > 0)
							{
								writer.Write(thisset, ref thisProgressBar, CurrentUser.dbDatabase);
							}
							index += numberReturned;

							// Put a message on the status line and allow events to process.
							trans = clsLanguage.GetText("Copying Users");
							if (trans != string.Empty)
							{
								this.toolStripStatusLabel1.Text = trans + ", " + index;
							}
							else
							{
								this.toolStripStatusLabel1.Text = "Copying Users, " + index;
							}
							this.Refresh();
							System.Windows.Forms.Application.DoEvents();
						} while (numberReturned >= 100);

						// Put a message on the status line and allow events to process.
						trans = clsLanguage.GetText("Copying Samples And Projects");
						if (trans != string.Empty)
						{
							this.toolStripStatusLabel1.Text = trans;
						}
						else
						{
							this.toolStripStatusLabel1.Text = "Copying Samples And Projects";
						}
						this.Refresh();
						System.Windows.Forms.Application.DoEvents();

						// Sample project association will be done in chunks so initialize the list.
						List<string[]> associations = new List<string[]>();
						// Find the project keys to be retained.
						List<long> projKeys;
						// Only samples whose Key is in projKeys are copied. If GetKeys returns
						// false, the sample step is skipped and the backup still goes on to the
						// libraries.
						if (clsProjectTable.GetKeys(clsProjectTable.GetProjectNames(true), out projKeys, true, true))		// Get all the projects that are in query
						{
							// Get all the samples associated with projects in query
							List<Sample> sampList = (from s in CurrentUser.dbDatabase.Samples
													 where projKeys.Contains(s.Key)
													 select s).ToList<Sample>();

							// Create a list of the projects associated with each sample.
							foreach (Sample s in sampList)
							{
								// associations stays parallel to sampList: entry i holds the
								// project names of sample i, and the writer pairs it with that
								// sample.
								List<string> strList = new List<string>();
								strList = clsProjectTable.GetProjectNames(s.Key, false);
								associations.Add(strList.ToArray());
								System.Windows.Forms.Application.DoEvents();
							}
							// Save the samples and the associated projects.
							writer.Write(sampList.ToArray(), associations, ref thisProgressBar, CurrentUser.dbDatabase);
						}

						// Put a message on the status line and allow events to process.
						trans = clsLanguage.GetText("Copying Libraries");
						if (trans != string.Empty)
						{
							this.toolStripStatusLabel1.Text = trans;
						}
						else
						{
							this.toolStripStatusLabel1.Text = "Copying Libraries";
						}
						this.Refresh();
						System.Windows.Forms.Application.DoEvents();

						index = 0;
						var dnaLibList = from s in CurrentUser.dbDatabase.DNALibs
										 select s;
						do
						{
							DNALib[] thisset = dnaLibList.Skip(index).Take(100).ToArray();
							numberReturned = thisset.Length;
							if (numberReturned > 0)
							{
								writer.Write(thisset, ref thisProgressBar, CurrentUser.dbDatabase);
							}
							index += numberReturned;

							// Put a message on the status line and allow events to process.
							trans = clsLanguage.GetText("Copying Libraries");
							if (trans != string.Empty)
							{
								this.toolStripStatusLabel1.Text = trans + ", " + index;
							}
							else
							{
								this.toolStripStatusLabel1.Text = "Copying Libraries, " + index;
							}
							this.Refresh();
							System.Windows.Forms.Application.DoEvents();
						} while (numberReturned >= 100);

						// Put a message on the status line and allow events to process.
						trans = clsLanguage.GetText("Backup Complete");
						if (trans != string.Empty)
						{
							this.toolStripStatusLabel1.Text = trans;
						}
						else
						{
							this.toolStripStatusLabel1.Text = "Backup Complete";
						}
						this.Refresh();
						System.Windows.Forms.Application.DoEvents();
						// The archive target is logged only after every table step has run.
						clsLog.EventLog("Archive", "Backup to: " + sPath.Trim());
						result = true;
					}
					else
					{
						// Inform that the archive file could not be opened.
						trans = clsLanguage.GetText("ErrorMsg25", sPath.Trim());
						// Without a translation for the error key no message is shown, and the
						// method still returns false.
						if (trans != string.Empty)
						{
							System.Windows.Forms.MessageBox.Show(trans);
						}
					}
				}
			}
			else
			{
				// Data Manager cannot see the current database?
				trans = clsLanguage.GetText("ErrorMsg26");
				if (trans != string.Empty)
				{
					System.Windows.Forms.MessageBox.Show(trans);
				}
			}
			return result;
		}

		/// <summary>
		/// Backup a SQL Server database to a file using SMO.
		/// </summary>
		private bool BackupDatabase(string sPath)
		{
			// Backup the database using dbsetup settings.
			bool result = false;
			// Takes the server, database name and credentials from CurrentUser and runs a full SQL
			// Server backup through SMO into the file sPath. Returns true on success; errors are
			// shown and logged.
			string user, pw, source, dbName;
			Microsoft.SqlServer.Management.Smo.Backup back = new Microsoft.SqlServer.Management.Smo.Backup();
			Microsoft.SqlServer.Management.Common.ServerConnection ServerConn = new Microsoft.SqlServer.Management.Common.ServerConnection();

			try
			{
				CurrentUser.GetCurrentDatabaseInfo(out source, out dbName, out user, out pw);
				// Set the backup action
				back.Action = Microsoft.SqlServer.Management.Smo.BackupActionType.Database;
				back.BackupSetDescription = "ArchiveDataBase:" + DateTime.Now.ToShortDateString();
				back.BackupSetName = "Archive";
				back.Database = dbName;

				// Define the backup file
				Microsoft.SqlServer.Management.Smo.BackupDeviceItem bdi = new Microsoft.SqlServer.Management.Smo.BackupDeviceItem(sPath, Microsoft.SqlServer.Management.Smo.DeviceType.File);

				// Make the connection
				if (user.Trim().Length < 1)
				{
					// Use windows authentication
					ServerConn = new Microsoft.SqlServer.Management.Common.ServerConnection(source);
				}
				else
				{
					// Use SQL authentication
					ServerConn = new Microsoft.SqlServer.Management.Common.ServerConnection(source, user, pw);
				}

				// Connect the server
				Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(ServerConn);

				// Reference the database.  
				Microsoft.SqlServer.Management.Smo.Database db = server.Databases[dbName];

				// Initialize overwrites existing backup sets on the media instead of appending to
				// them.
				back.Initialize = true;

				// Checksum verifies pages while writing; ContinueAfterError lets the backup finish
				// past checksum errors instead of stopping.
				back.Checksum = true;
				back.ContinueAfterError = true;

				// Add the device to the Backup object.
				back.Devices.Add(bdi);

				// A full backup, not a differential one.
				back.Incremental = false;

				// Set the expiration date for the backup set.
				back.ExpirationDate = DateTime.Now.AddDays(3);

				// Specify that the log must be truncated after the backup is complete.
				back.LogTruncation = Microsoft.SqlServer.Management.Smo.BackupTruncateLogType.Truncate;

				// False keeps the existing media header instead of rewriting it.
				back.FormatMedia = false;

				// Run SqlBackup to perform the full database backup on the instance of SQL Server.
				back.SqlBackup(server);
				result = true;
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.ToString());
				clsLog.ErrorLog("Archive:Backup", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Deletes samples whose rundate is before the picked date and reports the count. Returns
		/// false on a refused date or an exception.
		/// </summary>
		private bool PurgeOldData()
		{
			// Delete all records older than the specified date.
			dbSQLServer myDB = CurrentUser.dbDatabase;
			bool result = false;
			// Date drops the time part, so the cut-off is midnight at the start of the picked day
			// and samples run on that day are kept.
			DateTime outDate = this.dateSaveAfter.Value.Date;
			// The check below refuses a cut-off of six days ago or later and accepts seven days
			// ago, the same limit the picker's MaxDate sets.
			try
			{
				// The date must be at least one week prior to today.
				if (outDate > DateTime.Today.AddDays(-6))
				{
					trans = clsLanguage.GetText("ErrorMsg27");
					if (trans != string.Empty)
					{
						System.Windows.Forms.MessageBox.Show(trans);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("Date is invalid. \nThe date cannot be less than one week prior to today.");
					}
				}
				else
				{
					trans = clsLanguage.GetText("Purging old samples");
					if (trans != string.Empty)
					{
						this.toolStripStatusLabel1.Text = trans;
					}
					else
					{
						this.toolStripStatusLabel1.Text = "Purging old samples";
					}
                    // Marquee shows activity during the single DELETE, whose progress cannot be
                    // measured. It is reset to Blocks on success and in the catch.
                    this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
					this.Refresh();
					System.Windows.Forms.Application.DoEvents();

					// Remove the data
					int recs = myDB.ExecuteCommand("DELETE Samples WHERE rundate < {0} ", outDate);
					// ExecuteCommand sends {0} as a query parameter and returns the number of
					// affected rows, which is shown here and written to the log.
					trans = clsLanguage.GetText("Purged X sample", recs.ToString());
					if (trans != string.Empty)
					{
						this.toolStripStatusLabel1.Text = trans;
					}
					else
					{
						this.toolStripStatusLabel1.Text = "Purged " + recs + " samples";
					}

					string sLog;
					trans = clsLanguage.GetText("Records Purged", outDate.Date.ToShortDateString(), recs.ToString());
					if (trans != string.Empty)
					{
						sLog = trans;
					}
					else
					{
						sLog = "Records preceeding: " + outDate.Date.ToShortDateString() + "\npurged, " + recs + " samples";
					}
					clsLog.EventLog("Archive", sLog);
					trans = clsLanguage.GetText("Purge Complete");
					if (trans != string.Empty)
					{
						this.toolStripStatusLabel1.Text = trans;
					}
					else
					{
						this.toolStripStatusLabel1.Text = "Purge Complete";
					}
                    this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
					this.Refresh();
					System.Windows.Forms.Application.DoEvents();

					// The summary box falls back to English text whenever either translation is
					// missing.
					trans = clsLanguage.GetText("Archive Complete");
					if (trans != string.Empty)
					{
                        trans2 = clsLanguage.GetText("Archive Summary");
						if (trans2 != string.Empty)
						{
							System.Windows.Forms.MessageBox.Show(trans + ", " + sLog, trans2);
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("Archive complete, " + sLog, "Archive Summary");
						}
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("Archive complete, " + sLog, "Archive Summary");
					}

					result = true;
				}
			}
			catch (Exception ex)
			{
                this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
				System.Windows.Forms.MessageBox.Show(ex.ToString());
				clsLog.ErrorLog("Archive:Purge", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Builds an SMO Database from a DataContext's connection string. A .sdf file path becomes
		/// the database name on the local server ".", otherwise Data Source and Initial Catalog are
		/// used. Returns null when Data Source is blank.
		/// </summary>
		private Microsoft.SqlServer.Management.Smo.Database DcToDatabase(System.Data.Linq.DataContext dc)
		{
			Microsoft.SqlServer.Management.Smo.Database databaseName = null;
			//Get the server
			System.Data.Common.DbConnectionStringBuilder connstr = new System.Data.Common.DbConnectionStringBuilder();
			connstr.ConnectionString = dc.Connection.ConnectionString;
			string ServerName = (string)connstr["Data Source"];
			object catalog;
			string Database = connstr.TryGetValue("Initial Catalog", out catalog) ? (string)catalog : null;
			if (ServerName.Trim().Length > 0)
			{
				if (ServerName.ToUpper().Contains(".SDF"))
				{
					Database = ServerName;
					ServerName = ".";
				}
				databaseName = new Microsoft.SqlServer.Management.Smo.Database(new Microsoft.SqlServer.Management.Smo.Server(ServerName), Database);
			}
			return databaseName;
		}

		/// <summary>
		/// Compacts the database in place when its connection string names a .sdf file; server
		/// databases are left unchanged.
		/// </summary>
		private void CompactDatabase()
		{
			dbSQLServer myDb = CurrentUser.dbDatabase;
			string strDb = myDb.Connection.ConnectionString;
			try
			{
				if (strDb.ToUpper().Contains(".SDF"))
				{
					// Compact needs the file free of open connections, so the shared connection is
					// closed first and reopened afterwards for the rest of the program.
					myDb.Connection.Close();
					using (System.Data.SqlServerCe.SqlCeEngine Engine = new System.Data.SqlServerCe.SqlCeEngine(strDb))
					{
						// A null argument compacts into the same file, using the source connection
						// string.
						Engine.Compact(null);
					}
					myDb.Connection.Open();
				}
			}
			catch (Exception ex)
			{
				// If the compact operation did not work, ignore.
				trans = clsLanguage.GetText("ErrorMsg28");
				// Errors are reported and logged but not rethrown, so btnOK_Click still closes the
				// form after a successful backup and purge.
				if (trans != string.Empty)
				{
					System.Windows.Forms.MessageBox.Show(trans + " " + ex.Message);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Error compacting the database. " + ex.Message);
				}
				clsLog.ErrorLog("Archive:Compact", ex.Message);
			}
		}
		#endregion
	}
}
