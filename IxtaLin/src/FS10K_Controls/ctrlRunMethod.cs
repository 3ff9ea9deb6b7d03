/*
 * Runs an analysis method task by task and reports progress. StartMethod copies the method, builds
 * the results folder and file names, sums the task times and starts the status timer. On each
 * tick, if the worker thread is idle, the timer stores the finished task's actual settings,
 * reports any task error and starts the next task on a new thread. While a task runs, the tick
 * updates the progress bars and checks the HV voltage and current. After the last task, or once
 * done is set, the tick saves the method, writes reports, copies results, sends email and the
 * automation response, clears method and merges full groups. The static method, task, taskIdx and
 * done are shared by the UI thread and the worker thread, and StartMethod does nothing while
 * method is non-null.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using ClassLib_Utilities;
using System.Linq;

using RALMENEX.Utility;
using System.Data.SqlClient;
using ClassLib_HW;
using ClassLib_AutoDataProcessing;

using System.Data.Linq.Mapping;
using System.Linq.Expressions;


namespace IxtaLin.FS10K_Controls
{
	/// <summary>
	/// Run a method. This class is used for both Separation and Conditioning methods.
	/// </summary>
	public partial class ctrlRunMethod : UserControl
	{
		/// <summary>
		/// Limits checked in StartMethod: the results folder plus one character must fit in
		/// MaxPath, and the data name plus 8 characters must fit in MaxFileName.
		/// </summary>
		const int MaxPath = 248;
		const int MaxFileName = 260;

		#region Local
		/// <summary>
		/// Working copy of the running method; non-null means a run is active. The timer locks on
		/// it, and the completion branch sets it back to null.
		/// </summary>
		private static IxtaLin.MethodClasses.clsMethod method = null;
		/// <summary>
		/// Current task control. The static worker thread runTaskThread locks on it while the task
		/// runs.
		/// </summary>
		private static IxtaLin.MethodClasses.ctrlTaskBase task = null;
		/// <summary>
		/// Total method seconds used for the method progress bar. It is set by CalcTime when
		/// taskIdx is 0, then shifted whenever a running task changes its TimeSec.
		/// </summary>
		private static int methodSecTot = 0;
		private static int taskSecTot = 0;
		private static int methodSecRemain = 0;
		/// <summary>
		/// Index of the next task to start. It is incremented right after a task is picked, so
		/// during a run it is one past the current task.
		/// </summary>
		private static int taskIdx;
		/// <summary>
		/// Set by AbortMethod or at completion. It stops the tick from starting further tasks.
		/// </summary>
		private static bool done = false;
		/// <summary>
		/// Projected end of the method. methodSecRemain is recomputed from it against the clock on
		/// every tick.
		/// </summary>
		private DateTime timeDone;
		/// <summary>
		/// Counts consecutive failing HV checks. The run aborts once it exceeds 8, which is the
		/// ninth failing tick in a row.
		/// </summary>
		private int errorCountHV = 0;
		private bool hvErrorFlag = false;
		private string methodPath = string.Empty;
		private string copyPath = string.Empty;
		/// <summary>
		/// This first thread is never started, so IsAlive is false on the first tick and the tick
		/// starts task 0.
		/// </summary>
		private Thread runTask = new Thread(new ThreadStart(runTaskThread));
		private TRunStatus status;
		private string errorMsg = string.Empty;
		private string abortMsg = string.Empty;

		/// <summary>
		/// Survives across runs. StartMethod adds raw file names to it, and CheckMergeGroups
		/// empties it as groups are merged.
		/// </summary>
		private List<clsMergeGroup> mergeGroupList = new List<clsMergeGroup>();
		#endregion

		public TRunStatus Status
		{
			get { return this.status; }
			set { this.status = value; }
		}

		public string ErrorMsg
		{
			get { return errorMsg; }
		}

		public static IxtaLin.MethodClasses.ctrlTaskBase Task
		{
			get { return task; }
		}

		public List<clsMergeGroup> MergeGroupList
		{
			get { return mergeGroupList; }
		}

		/// <summary>
		/// When true, the final state string is sent to the automation interface. It is reset to
		/// false after every run.
		/// </summary>
		public bool AutoRun { get; set; }

		public ctrlRunMethod()
		{
			InitializeComponent();

			AutoRun = false;
			method = null;
		}

		/// <summary>
		/// Calls Thread.Abort on the worker thread if a task is still executing.
		/// </summary>
		public void AbortThread()
		{
			if (runTask.IsAlive) runTask.Abort();
		}

		/// <summary>
		/// Users below access level 2 cannot expand the task panel, and it is collapsed if it is
		/// open.
		/// </summary>
		private void CheckUserLevel()
		{
			btnMaxMin.Enabled = ((int)CurrentUser._AccessLevel >= 2);
			if (!btnMaxMin.Enabled)
			{
				if (!splitContainer1.Panel1Collapsed)
					btnMaxMin_Click(null, null);
			}
		}


		/// <summary>
		/// Only acts when no run is active; otherwise the call returns after refreshing the button.
		/// Any exception sets Status to Error and clears method, and because the timer is started
		/// last, no task runs.
		/// </summary>
		public void StartMethod(IxtaLin.MethodClasses.clsMethod mthd)
		{
			SetExpandCollapseBtn();

			if (method == null)
			{
				CheckUserLevel();

				done = false;
				try
				{
					// A blank name skips the log entry; a null name is still logged.
					if (mthd.Name != null && (mthd.Name.Trim().Length <= 0)) { }
					else
						clsLog.EventLog("Method", "Method: " + mthd.Name + " Started");

					if (task != null && !task.IsDisposed)
					{
						task.Dispose();
					}

					task = null;
					methodPath = string.Empty;
					copyPath = string.Empty;
					// The copy is chosen by exact runtime type, so any other subclass is copied as
					// a plain clsMethod.
					if (mthd.GetType() == typeof(IxtaLin.MethodClasses.clsMethodSep))
						method = new IxtaLin.MethodClasses.clsMethodSep((IxtaLin.MethodClasses.clsMethodSep)mthd);
					else if (mthd.GetType() == typeof(IxtaLin.MethodClasses.clsMethodCond))
						method = new IxtaLin.MethodClasses.clsMethodCond((IxtaLin.MethodClasses.clsMethodCond)mthd);
					else
						method = new IxtaLin.MethodClasses.clsMethod(mthd);

					RunInfo.Clear();
					// Conditioning, talveviod and utility methods, and methods without a run path,
					// get no results folder. methodPath stays empty, so completion skips the
					// method file, the report, the copy and the email.
					if (mthd.MethodType != IxtaLin.MethodClasses.methodTypes.CONDITIONING)
					{
						if (mthd.MethodType == IxtaLin.MethodClasses.methodTypes.TALVEVIOD || mthd.MethodType == IxtaLin.MethodClasses.methodTypes.UTILITY || mthd.RunPath == null || mthd.RunPath == string.Empty)
						{
							labSampleInfo.Text = "Special Method";
						}
						else
						{
							RunInfo.RunPath = mthd.RunPath;
							RunInfo.RunFolderPref = mthd.RunFolder;
							RunInfo.RunNotes = mthd.RunNotes;
							// For example, folder prefix "Plate A" at 14:05:09 gives RunPath\<date
							// as yyyy MM dd>\Plate A 14-05-09.
							string folderNameAdd = DateTime.Now.ToString("HH-mm-ss");
							if (mthd.RunFolder.Trim().Length > 0)
								folderNameAdd = mthd.RunFolder.Trim() + " " + folderNameAdd;

							DateTime runTime = DateTime.Now;
							RunInfo.Datapath = Path.Combine(mthd.RunPath, runTime.ToString("yyyy MM dd") + Path.DirectorySeparatorChar + folderNameAdd);
							// The copy target uses the same date folder and name under CopyPath.
							if (mthd.CopyPath.Trim().Length > 0)
								copyPath = Path.Combine(mthd.CopyPath, runTime.ToString("yyyy MM dd") + Path.DirectorySeparatorChar + folderNameAdd);

							// Throwing here goes to the catch below, which marks the start as
							// failed.
							if (RunInfo.Datapath.Length + 1 > MaxPath)
							{
								this.errorMsg = "Path too long!";
								clsLog.TxtLog(clsLog.FilePath, "Results path name too long: " + RunInfo.Datapath);
								throw new Exception("Results path name too long");
							}

							clsConfigReport.Instance.CreateCalFile = mthd.CreateCalFile;
							clsConfigReport.Instance.UseCalFile = mthd.UseCalFile;
							clsConfigReport.Instance.PathCalFile = mthd.PathCalFile;
							// Characters not allowed in Windows file names are replaced by
							// underscores and dots are removed. A trailing space is added, and the
							// result becomes the name prefix inside the results folder.
							if (C_Config.bRsltsFileTrayName)
							{
								folderNameAdd = mthd.TrayName.Replace("\\", "_").Trim();
								folderNameAdd = folderNameAdd.Replace("/", "_").Trim();
								folderNameAdd = folderNameAdd.Replace(":", "_").Trim();
								folderNameAdd = folderNameAdd.Replace("\"", "_").Trim();
								folderNameAdd = folderNameAdd.Replace("|", "_").Trim();
								folderNameAdd = folderNameAdd.Replace("<", "_").Trim();
								folderNameAdd = folderNameAdd.Replace(">", "_").Trim();
								folderNameAdd = folderNameAdd.Replace("?", "_").Trim();
								folderNameAdd = folderNameAdd.Replace("*", "_").Trim();
								folderNameAdd = folderNameAdd.Replace(".", "").Trim() + " ";
							}
							else
							{
								folderNameAdd = string.Empty;
							}

							RunInfo.DataName = General.GetFileFromDateTime(runTime, RunInfo.Datapath + Path.DirectorySeparatorChar + folderNameAdd, "", "");
							// The data name plus 8 characters must fit in MaxFileName, or the run
							// does not start.
							if (RunInfo.DataName.Length + 8 > MaxFileName)
							{
								this.errorMsg = "File name too long!";
								clsLog.TxtLog(clsLog.FilePath, "Results file name too long: " + RunInfo.DataName);
								throw new Exception("Results file name too long");
							}

							// A non-empty methodPath marks a run with results. Completion writes
							// the method copy to this file.
							methodPath = RunInfo.Datapath + Path.DirectorySeparatorChar + "method.mthd";

							// DataName plus "raw" is the same raw file name that completion and
							// CheckMergeGroups look for.
							if (mthd.MergeEnable)
								addToMergeGroup(mthd, RunInfo.DataName + "raw");

							RunInfo.SetSampInfo(mthd.SampInfo);

							RunInfo.SelPos = mthd.SelRow;

							// The sample label takes the character just after "TrayN". For
							// example, text containing "Tray5X" gives "<tray name>, Sample tray1,
							// X". Text without Tray1 to Tray6 shows only the tray name.
							string s1 = mthd.TrayName + ", ";
							string selPos = mthd.SelRow.ToString();
							int idx = selPos.IndexOf("Tray");
							if (selPos.Contains("Tray1"))
								s1 += "Buffer, " + selPos.Substring(idx + 5, 1);
							else if (selPos.Contains("Tray2"))
								s1 += "Waste, " + selPos.Substring(idx + 5, 1);
							else if (selPos.Contains("Tray3"))
								s1 += "Marker1, " + selPos.Substring(idx + 5, 1);
							else if (selPos.Contains("Tray4"))
								s1 += "Storage, " + selPos.Substring(idx + 5, 1);
							else if (selPos.Contains("Tray5"))
								s1 += "Sample tray1, " + selPos.Substring(idx + 5, 1);
							else if (selPos.Contains("Tray6"))
								s1 += "Sample tray3, " + selPos.Substring(idx + 5, 1);

							labSampleInfo.Text = s1;
						}
					}
					else
					{
						labSampleInfo.Text = "Conditioning Method";
					}

					splitContainer1.Panel1Collapsed = true;
					SetExpandCollapseBtn();

					// taskIdx must be 0 here so CalcTime sets methodSecTot to the full method
					// time.
					methodSecTot = 0;
					taskIdx = 0;
					CalcTime();

					errorMsg = string.Empty;
					abortMsg = string.Empty;

					errorCountHV = 0;
					hvErrorFlag = false;

					// Starting the timer is the last step. Its first tick finds no live thread and
					// starts task 0.
					status = TRunStatus.Running;
					timerStatUpdate.Start();
				}
				catch (Exception Ex)
				{
					this.Status = TRunStatus.Error;
					MessageBox.Show(Ex.ToString());
					clsLog.ErrorLog("Starting method", Ex.Message);
					clsLog.TxtLog(clsLog.FilePath, Ex.ToString());

					method = null;
				}
			}
		}

		/// <summary>
		/// Groups are keyed by MergeID, and IDs of 0 or less are ignored. A new group keeps its own
		/// copy of the first method, and each raw file is stored with its MergeIndex.
		/// </summary>
		private void addToMergeGroup(IxtaLin.MethodClasses.clsMethod mthd, string rawFileName)
		{
			bool exists = false;

			if (mthd.MergeID > 0)
			{
				for (int i = 0; i < mergeGroupList.Count && !exists; i++)
				{
					if (mthd.MergeID == mergeGroupList[i].MergeID)
					{
						mergeGroupList[i].AddItem(rawFileName, mthd.MergeIndex);
						exists = true;
					}
				}

				if (!exists)
				{
					clsMergeGroup mergeGroup = new clsMergeGroup(mthd.MergeID);
					mergeGroup.Method = new IxtaLin.MethodClasses.clsMethod(mthd);
					mergeGroup.AddItem(rawFileName, mthd.MergeIndex);
					mergeGroupList.Add(mergeGroup);
				}
			}
		}

		/// <summary>
		/// Each caption is replaced only when a non-empty translation exists. Both time labels
		/// share one text.
		/// </summary>
		public void TranslateText()
		{
			string s;

			if ((s = clsLanguage.GetText("Method Summary")) != string.Empty)
				btnMethodView.Text = s;

			if ((s = clsLanguage.GetText("Abort Task")) != string.Empty)
				btnKillTask.Text = s;

			if ((s = clsLanguage.GetText("Abort All")) != string.Empty)
				btnAbortMethod.Text = s;

			if ((s = clsLanguage.GetText("Task status")) != string.Empty)
				label1.Text = s + ": ";

			if ((s = clsLanguage.GetText("Method status")) != string.Empty)
				label2.Text = s + ": ";

			if ((s = clsLanguage.GetText("Time Remain")) != string.Empty)
			{
				label5.Text = s;
				label6.Text = s;
			}

			if ((s = clsLanguage.GetText("View method summary information")) != string.Empty)
				btnMethodView.ToolTipText = s;

			if ((s = clsLanguage.GetText("Abort the current task")) != string.Empty)
				btnKillTask.ToolTipText = s;

			if ((s = clsLanguage.GetText("Abort the method")) != string.Empty)
				btnAbortMethod.ToolTipText = s;
		}

		/// <summary>
		/// Sums TimeSec from taskIdx to the last task. For example, tasks of 60, 120 and 300 s at
		/// taskIdx 0 give a total and remaining time of 480. When task 1 starts, the remaining time
		/// becomes 420 while the total stays 480.
		/// </summary>
		private void CalcTime()
		{
			int tmp = 0;

			if (method != null)
			{
				for (int i = taskIdx; i < method.Tasks.Count; i++)
				{
					tmp += method.Tasks[i].TimeSec;
				}
			}

			if (taskIdx == 0)
				methodSecTot = tmp;

			methodSecRemain = tmp;
			// The end time is projected from now, so time already overrun by earlier tasks is
			// dropped.
			this.timeDone = DateTime.Now.AddSeconds(methodSecRemain);
		}

		/// <summary>
		/// Called on every tick while a task runs, but only when HV is enabled and no HV error has
		/// been raised yet. Separation tasks are not checked until they have run hv_CheckTime
		/// seconds. A voltage deviation above the tolerance counts as a failure. Otherwise, for
		/// separation tasks set above 2000 V, a current outside hv_Min_uA to hv_Max_uA counts, and
		/// an in-range reading resets the count. Nine failures in a row, about 4.5 s at the 500 ms
		/// interval, abort the run.
		/// </summary>
		private void errorCheckHV()
		{
			bool interlock = AppInfo.HvSupply.Interlock;
			int vTol = C_Config.hv_Tolarance_V;
			string title = "";
			string msg = "";

			if (AppInfo.HvSupply.HVEnable == THVEnables.Enabled && hvErrorFlag == false)
			{
				bool doErrorCheck = true;
				if (task.GetType() == typeof(IxtaLin.MethodClasses.ctrlTaskSeparation))
				{
					if (((IxtaLin.MethodClasses.ctrlTaskSeparation)task).TimeSecRunning < C_Config.hv_CheckTime)
					{
						doErrorCheck = false;
					}
				}

				// Uses the supply's last stored setpoint and reading; it does not query the supply
				// here.
				double vSet = AppInfo.HvSupply.LastVSet;
				double vRead = AppInfo.HvSupply.LastVRead;

				if (doErrorCheck)
				{
					if (Math.Abs(vSet - vRead) > vTol)
					{
						errorCountHV++;
						if (errorCountHV > 8)
						{
							hvErrorFlag = true;
							title = "High Voltage Error";
							msg = "Set voltage = " + (vSet / 1000D).ToString("##0.00") + "KV\n" +
								  "Actual voltage = " + (vRead / 1000D).ToString("##0.00") + "KV\n" +
								  "The run was aborted.";
						}
					}
					else if (task != null && task.GetType() == typeof(IxtaLin.MethodClasses.ctrlTaskSeparation))
					{
						double iRead = AppInfo.HvSupply.LastCurrent;
						if (vSet > 2000)
						{
							if (iRead < C_Config.hv_Min_uA || iRead > C_Config.hv_Max_uA)
							{
								errorCountHV++;
								if (errorCountHV > 8)
								{
									hvErrorFlag = true;
									title = "Current Error";
									msg = "Current = " + iRead.ToString("###0.0") + "uA, Expected range: " + C_Config.hv_Min_uA.ToString() + " - " + C_Config.hv_Max_uA.ToString();
								}
							}
							else
							{
								errorCountHV = 0;
							}
						}
						else
						{
							errorCountHV = 0;
						}
					}
				}

				// With the interlock open, the message is replaced by the interlock text. The
				// alert is shown, and AbortMethod sets done so a later tick finishes the run with
				// Error status.
				if (hvErrorFlag)
				{
					if (!interlock)
					{
						this.errorMsg = "Run Aborted, HV interlock opened.";
						msg = "Interlock opened during " + Task.TaskName;
					}
					else
					{
						this.errorMsg = "Run Aborted, HV Power Supply";
					}

					new FormAlert().ShowAlert(msg, title);

					AbortMethod("run error");
					// Newlines are flattened so the log entry stays on one line.
					msg = msg.Replace("\n", ", ");
					clsLog.ErrorLog("HV Supply", msg);
				}
			}
			else
			{
				errorCountHV = 0;
			}
		}

		/// <summary>
		/// method must be non-null while the timer runs. The completion branch stops the timer
		/// before it clears method.
		/// </summary>
		private void timerStatUpdate_Tick(object sender, EventArgs e)
		{
			lock (method)
			{
				string sTaskState = "";

				// No live thread means the previous task has ended, or none has started yet.
				if (!runTask.IsAlive)
				{
					if (task != null)
					{
						// Copies the finished task's actual settings into the method copy before
						// it is written to disk.
						UpdateMethod(task);
						if (task.Snapin != null && !task.Snapin.IsDisposed)
						{
							task.Snapin.StopTimer();

							// A finished task that uses conditioning solution resets the run
							// counter since the last full conditioning.
							if (clsConditioningReminder.TaskUsesConditioningSolution(task))
							{
								C_Config.NumRunsSinceLastFullConditioning = 0;
								C_Config.WriteConfiguration();
							}
						}

						// A task error is handled once. It sets Error status, shows an alert and
						// aborts, and done then routes this same tick into completion.
						if (task.ErrorMsg != string.Empty)
						{
							if (this.status != TRunStatus.Error)
							{
								this.errorMsg = "Run Aborted, " + task.ErrorMsg;
								this.status = TRunStatus.Error;

								new FormAlert().ShowAlert(this.errorMsg, "Run Error: " + task.Name);
								AbortMethod("run error");
							}
						}
					}

					// Starts the next task unless all tasks have run or done is set.
					if (taskIdx < method.Tasks.Count && !done)
					{
						if (task != null && !task.IsDisposed)
						{
							task.Dispose();
						}
						task = method.Tasks[taskIdx];
						GetTaskControls();

						IxtaLin.MethodClasses.methodStepsSep s = (IxtaLin.MethodClasses.methodStepsSep)task.methodStep;
						labMethodInfo.Text = s.ToString();

						// Baseline task duration. The running branch compares against it to detect
						// changes to the task's time.
						taskSecTot = task.TimeSec;
						if (taskIdx > 0)
							CalcTime();

						taskIdx = ++taskIdx;

						// The snapin is loaded before the thread starts, so its timer runs
						// alongside the task.
						LoadSnapin();

						// A new thread is created for each task because a finished Thread cannot
						// be restarted.
						this.runTask = new Thread(new ThreadStart(runTaskThread));
						runTask.Priority = ThreadPriority.Highest;
						runTask.Start();
					}
					else
					{
						#region Task Complete
						// Runs once, because the timer is stopped right away.
						sTaskState = "*Complete";
						done = true;
						timerStatUpdate.Stop();

						//clear banner:
						ClearSnapin();

						progressMethod.Value = 100;
						progressTask.Value = 100;

						labTimeTask.Text = "00:00";
						labTimeMethod.Text = "00:00";

						string rawFileName = "";

						// Only runs that have a results folder save files, write reports, copy
						// results and send email.
						if (methodPath != string.Empty)
						{
							sTaskState += ", " + RunInfo.Datapath;
							method.Write(methodPath);
							rawFileName = RunInfo.DataName + "raw";
							Application.DoEvents();
							if (rawFileName.Length > 1)
							{
								// The conditioning counter and the automated report depend on the
								// raw file existing.
								if (File.Exists(rawFileName))
								{
									C_Config.NumRunsSinceLastFullConditioning++;
									
									C_Config.WriteConfiguration();

									WriteTAutomatedReport(rawFileName);
								}
								rawFileName = "";
							}

							if (method.CopyData && copyPath != null && copyPath.Trim().Length > 1)
							{
								clsCopyResults cpResults = clsCopyResults.Instance;
								if (!cpResults.copyDirectory(RunInfo.Datapath, copyPath))
									clsLog.ErrorLog("Copy Results", cpResults.ErrorMsg);
							}

							EmailNotification(method);
						}
						else
						{
							string runErrMsg;
							if (this.errorMsg.Length > 0)
								runErrMsg = "Run Error ";
							else
								runErrMsg = "Run Completed";

							clsLog.EventLog("Method", "Method: " + runErrMsg);
						}

						// Status after the run: an HV error forces Error, an earlier Error is
						// kept, and anything else returns to Pending.
						if (hvErrorFlag)
							this.status = TRunStatus.Error;
						else if (this.status != TRunStatus.Error)
							this.status = TRunStatus.Pending;

						// The state string is chosen by the first keyword found in errorMsg,
						// checked in this order. For example, "Run Aborted, Pressure ..." contains
						// "Press" and gives "!8, ...". With no error, an abort gives "!10";
						// otherwise it stays "*Complete", plus the data path if there was one.
						if (this.errorMsg.Length > 0)
						{
							if (this.errorMsg.Contains("Pump"))
								sTaskState = "!7, " + this.errorMsg;
							else if (this.errorMsg.Contains("Press"))
								sTaskState = "!8, " + this.errorMsg;
							else if (this.errorMsg.Contains("Camera"))
								sTaskState = "!9, " + this.errorMsg;
							else if (this.errorMsg.Contains("Axis") || this.errorMsg.Contains("Position") || this.errorMsg.Contains("Stage"))
								sTaskState = "!6, " + this.errorMsg;
							else
								sTaskState = "!10, " + this.errorMsg;
						}
						else if (this.abortMsg.Length > 0)
							sTaskState = "!10, " + this.abortMsg;

						if (AutoRun && AppInfo.AutomationInterface != null)
							AppInfo.AutomationInterface.SendResponse(sTaskState);

						#region garbage collection
						// Clearing method lets the next StartMethod run.
						method = null;

						splitContainer1.Panel1Collapsed = true;
						SetExpandCollapseBtn();

						// Puts the idle picture back after ClearSnapin removed it.
						if (panel2.Controls.Count == 0)
							panel2.Controls.Add(pictureBox1);

						if (task != null)
						{
							if (!task.IsDisposed)
								task.Dispose();
						}

						// Without mergeAll, only groups that hold exactly 8 items are merged.
						CheckMergeGroups(false);
						GC.Collect();

						#endregion

						AutoRun = false;
						#endregion
					}
				}
				else
				{
					#region Task Running
					// A running task may change its TimeSec. For example, going from 120 to 150
					// gives a difference of 30, which moves timeDone and methodSecTot forward by
					// 30 s.
					int taskTmp = task.TimeSec - taskSecTot;
					if (taskTmp != 0)
					{
						taskSecTot = task.TimeSec;
						this.timeDone = this.timeDone.AddSeconds(taskTmp);
						methodSecTot += taskTmp;
					}

					methodSecRemain = (int)(this.timeDone - DateTime.Now).TotalSeconds;

					double hvCurrent, hvVoltage, hvPressure;

					if (task.GetType() == typeof(IxtaLin.MethodClasses.ctrlTaskSeparation))
					{
						AppInfo.HvSupply.ReadCurrent(out hvCurrent);
						AppInfo.HvSupply.ReadVoltage(out hvVoltage);
						AppInfo.PressTrans.ReadPressure(out hvPressure);
					}

					errorCheckHV();

					// The method's remaining time is never shown as less than the current task's
					// remaining time.
					if (methodSecRemain < task.TimeSecRemaining)
						methodSecRemain = task.TimeSecRemaining;
					#endregion

					#region Task Progress
					// Example: a total of 480 with 360 remaining gives (120*100)/480 = 25. The
					// value is clamped because the clock-based remaining time can fall below zero
					// or exceed the total.
					int val;
					if (methodSecTot > 0)
						val = (((methodSecTot - methodSecRemain) * 100) / methodSecTot);
					else
						val = 100;
					if (val < 0)
						val = 0;
					if (val > 100)
						val = 100;
					progressMethod.Value = val;

					// Shown as m:ss; 125 s gives "2:05".
					if (methodSecRemain > 0)
						labTimeMethod.Text = (methodSecRemain / 60).ToString("###0") + ":" + (methodSecRemain % 60).ToString("00");
					else
						labTimeMethod.Text = "0:00";

					if (taskSecTot > 0)
						val = (((taskSecTot - task.TimeSecRemaining) * 100) / taskSecTot);
					else
						val = 100;

					if (val < 0)
						val = 0;
					if (val > 100)
						val = 100;
					progressTask.Value = val;

					if (task.TimeSecRemaining > 0)
						labTimeTask.Text = (task.TimeSecRemaining / 60).ToString("###0") + ":" + (task.TimeSecRemaining % 60).ToString("00");
					else
						labTimeTask.Text = "0:00";
					#endregion
				}
			}
		}

		/// <summary>
		/// Only acts when AppInfo.CapCount is below 96. A group with exactly 8 items is always
		/// merged and removed. With mergeAll, every other group is removed too, but merged only if
		/// it has more than one item. A removal does not talvevio idx, because the next group shifts
		/// into that slot. A report is written only for the last successful merge. Returns true if
		/// any merge succeeded.
		/// </summary>
		public bool CheckMergeGroups(bool mergeAll = false)
		{
			string mergeRawFile = "";
			bool result = false;

			if (AppInfo.CapCount < 96)
			{
				int idx = 0;
				while (idx >= 0 && idx < mergeGroupList.Count)
				{
					if (mergeGroupList[idx].ItemCount == 8)
					{
						if (!mergeGroupList[idx].DoMerge())
						{
							clsLog.ErrorLog("Merge1", mergeGroupList[idx].ErrorMsg);
						}
						else
						{
							mergeRawFile = mergeGroupList[idx].MergedFile;
							result = true;
						}
						if (idx < mergeGroupList.Count)
							mergeGroupList.RemoveAt(idx);
					}
					else if (mergeAll)
					{
						if (mergeGroupList[idx].ItemCount > 1)
						{
							if (!mergeGroupList[idx].DoMerge())
							{
								clsLog.ErrorLog("Merge2", mergeGroupList[idx].ErrorMsg);
							}
							else
							{
								mergeRawFile = mergeGroupList[idx].MergedFile;
								result = true;
							}
						}

						if (idx < mergeGroupList.Count)
							mergeGroupList.RemoveAt(idx);
					}
					else
						idx++;
				}

				if (mergeRawFile.Length > 1)
				{
					if (File.Exists(mergeRawFile))
					{
						WriteTAutomatedReport(mergeRawFile);
					}

					mergeRawFile = "";
				}
			}

			return result;
		}

		/// <summary>
		/// Runs only when auto reporting is on and the report application file exists.
		/// ReportErrors.txt next to that application is deleted first, so a file found after
		/// DoReport comes from this report, and its lines are logged as one entry.
		/// </summary>
		private void WriteTAutomatedReport(string rawFileName)
		{
			FormWaitProgress waitForm = null;
			if (clsConfigReport.Instance.EnableAutoReport && clsConfigReport.Instance.ReportApp.Length > 0 && File.Exists(clsConfigReport.Instance.ReportApp))
			{
				try
				{
					//Delete old error file
					string errFile = Path.Combine(Path.GetDirectoryName(clsConfigReport.Instance.ReportApp), "ReportErrors.txt");
					if (File.Exists(errFile))
						File.Delete(errFile);

					// The marquee wait form is shown and pumped before DoReport blocks the UI
					// thread.
					waitForm = new FormWaitProgress();
					waitForm.progressBar1.Style = ProgressBarStyle.Marquee;
					waitForm.SetTitle("Please Wait");
					waitForm.SetMessage("Creating results report...");
					waitForm.Show();
					waitForm.Refresh();

					Application.DoEvents();

					clsConfigReport.Instance.DoReport(rawFileName);

					if (clsConfigReport.Instance.ErrorMsg.Trim().Length > 0)
						clsLog.ErrorLog("Automated Report", clsConfigReport.Instance.ErrorMsg.Trim());

					if (!waitForm.IsDisposed)
					{
						waitForm.Close();
						waitForm.Dispose();
					}

					if (File.Exists(errFile))
					{
						string errMsg = "Report error";
						StreamReader sr = new StreamReader(errFile);
						while (!sr.EndOfStream)
						{
							errMsg += ", " + sr.ReadLine();
						}
						sr.Close();

						clsLog.ErrorLog("Automated Report", errMsg);
					}
				}
				catch (Exception ex)
				{
					clsLog.ErrorLog("Automated Report", ex.Message);

					if (waitForm != null && !waitForm.IsDisposed)
					{
						waitForm.Close();
						waitForm.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Only affects separation methods. It records values by exact task type and methodStep. A
		/// syringe pump at step 1 sets gelSelect to 1 for Solution 3, 2 for Solution 4 and 0
		/// otherwise. Injection steps 4 and 6 fill the marker and sample fields. Prerun and
		/// separation tasks always overwrite their fields.
		/// </summary>
		private void UpdateMethod(IxtaLin.MethodClasses.ctrlTaskBase task)
		{
			if (method.MethodType == IxtaLin.MethodClasses.methodTypes.SEPARATION)
			{
				if (task.GetType() == typeof(IxtaLin.MethodClasses.ctrlTaskSyringePump))
				{
					if (task.methodStep == 1)
					{
						int idx = 0;
						if (((IxtaLin.MethodClasses.ctrlTaskSyringePump)task).Solution == 3)
							idx = 1;
						else if (((IxtaLin.MethodClasses.ctrlTaskSyringePump)task).Solution == 4)
							idx = 2;

						((IxtaLin.MethodClasses.clsMethodSep)method).gelSelect = idx;
						method.GelType = ((IxtaLin.MethodClasses.ctrlTaskSyringePump)task).Solution.ToString();
					}
				}
				else if (task.GetType() == typeof(IxtaLin.MethodClasses.ctrlVacInj))
				{
					double injPress = ((IxtaLin.MethodClasses.ctrlVacInj)task).InjPressure;
					int time = ((IxtaLin.MethodClasses.ctrlVacInj)task).InjTime;

					if (task.methodStep == 4)
					{
						((IxtaLin.MethodClasses.clsMethodSep)method).marker1Press = injPress;
						((IxtaLin.MethodClasses.clsMethodSep)method).markerTimeS = time;
					}
					else if (task.methodStep == 6)
					{
						((IxtaLin.MethodClasses.clsMethodSep)method).samplePress = injPress;
						((IxtaLin.MethodClasses.clsMethodSep)method).sampleTimeS = time;
					}
				}
				else if (task.GetType() == typeof(IxtaLin.MethodClasses.ctrlTaskInj))
				{
					double injKV = ((IxtaLin.MethodClasses.ctrlTaskInj)task).InjKV;
					int time = ((IxtaLin.MethodClasses.ctrlTaskInj)task).TimeSec;

					if (task.methodStep == 4)
					{
						((IxtaLin.MethodClasses.clsMethodSep)method).markerKV = injKV;
						((IxtaLin.MethodClasses.clsMethodSep)method).markerTimeS = time;
					}
					else if (task.methodStep == 6)
					{
						((IxtaLin.MethodClasses.clsMethodSep)method).sampleKV = injKV;
						((IxtaLin.MethodClasses.clsMethodSep)method).sampleTimeS = time;
					}
				}
				else if (task.GetType() == typeof(IxtaLin.MethodClasses.ctrlTaskPrerun))
				{
					((IxtaLin.MethodClasses.clsMethodSep)method).preRunKV = ((IxtaLin.MethodClasses.ctrlTaskPrerun)task).SepKV;
					((IxtaLin.MethodClasses.clsMethodSep)method).preRunTimeS = ((IxtaLin.MethodClasses.ctrlTaskPrerun)task).TimeSec;
				}
				else if (task.GetType() == typeof(IxtaLin.MethodClasses.ctrlTaskSeparation))
				{
					((IxtaLin.MethodClasses.clsMethodSep)method).separationKV = ((IxtaLin.MethodClasses.ctrlTaskSeparation)task).SepKV;
					((IxtaLin.MethodClasses.clsMethodSep)method).separationTimeS = ((IxtaLin.MethodClasses.ctrlTaskSeparation)task).TimeSec;
				}
			}
		}

		/// <summary>
		/// Hosts the current task control in the top panel and sets the splitter to its height plus
		/// 4. A refused splitter distance is ignored; other failures show the panel sizes.
		/// </summary>
		private void GetTaskControls()
		{
			int sd = 0;
			try
			{
				flowLayoutPanel1.Controls.Clear();

				if (task != null)
				{
					try
					{
						IxtaLin.MethodClasses.ctrlTaskBase ctrl = task;

						flowLayoutPanel1.Controls.Add(ctrl);
						sd = ctrl.Height + 4;

						try
						{
							splitContainer1.SplitterDistance = sd;
						}
						catch { }

						ctrl.Width = this.toolStrip1.Size.Width - 24;
						ctrl.HeaderBackColor = this.toolStrip1.BackColor;
						ctrl.ControlCancel = false;
						ctrl.ControlResize = false;
					}
					catch (Exception e)
					{
						MessageBox.Show("sd = " + sd.ToString() + "\n" +
										"Panel1MinSize = " + this.splitContainer1.Panel1MinSize.ToString() + "\n" +
										"Panel1 W = " + this.splitContainer1.Panel1.Width.ToString() + "\n" +
										"Panel1 H = " + this.splitContainer1.Panel1.Height.ToString() + "\n" +
										"Panel2MinSize = " + this.splitContainer1.Panel2MinSize.ToString() + "\n" +
										e.ToString());
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
				clsLog.ErrorLog("GetTaskCtrls", e.Message);
			}
		}

		/// <summary>
		/// Removes each control before disposing it, so the loop always ends.
		/// </summary>
		private void ClearTasks()
		{
			while (flowLayoutPanel1.Controls.Count > 0)
			{
				Control c = flowLayoutPanel1.Controls[0];
				this.flowLayoutPanel1.Controls.Remove(c);
				c.Dispose();
			}
		}

		/// <summary>
		/// Every child except pictureBox1 is treated as a BasicControls, stopped and disposed. The
		/// picture is only removed so it can be added back later.
		/// </summary>
		private void ClearSnapin()
		{
			while (panel2.Controls.Count > 0)
			{
				Control c = panel2.Controls[0];
				if (c != pictureBox1)
				{
					((BasicControls)c).StopTimer();
					c.Dispose();
				}
				panel2.Controls.Remove(c);
			}
		}

		/// <summary>
		/// The snapin reference is taken before ClearSnapin disposes the old panel contents.
		/// </summary>
		private void LoadSnapin()
		{
			BasicControls ctrl = task.Snapin;
			ClearSnapin();
			if (ctrl != null)
			{
				panel2.Controls.Add(ctrl);

				ctrl.Dock = DockStyle.Fill;

				ctrl.StartTimer();
			}

		}

		/// <summary>
		/// Keeps each control in panel2 20 pixels narrower than the panel.
		/// </summary>
		private void ctrlRunMethod_Resize(object sender, EventArgs e)
		{
			int cnt = 0;
			while (panel2.Controls.Count > cnt)
			{
				panel2.Controls[cnt++].Width = panel2.Width - 20;
			}
		}

		/// <summary>
		/// Runs on the worker thread. task.Run returns when the task ends. Afterward, prerun and
		/// injection values go into RunInfo for later tasks; prerun minutes use integer division,
		/// so 90 s gives 1.
		/// </summary>
		private static void runTaskThread()
		{
			lock (task)
			{
				task.Run();

				#region Update config file for the next action
				if (task.GetType() == typeof(IxtaLin.MethodClasses.ctrlTaskPrerun))
				{
					RunInfo.PrerunTimeMin = task.TimeSec / 60;
					RunInfo.PrerunKV = ((IxtaLin.MethodClasses.ctrlTaskPrerun)task).SepKV;
				}

				if (task.GetType() == typeof(IxtaLin.MethodClasses.ctrlTaskInj))
				{
					RunInfo.InjTimeSec = task.TimeSec;
					RunInfo.InjKV = ((IxtaLin.MethodClasses.ctrlTaskInj)task).InjKV;
				}
				#endregion
			}
		}

		/// <summary>
		/// Aborts only the current task. done is not set, so the next tick moves on to the
		/// following task.
		/// </summary>
		private void BtnKillTaskClick(object sender, EventArgs e)
		{
			if (task != null)
			{
				task.AbortTask();
				clsLog.EventLog("Task", task.TaskName + " Aborted by user.");
			}
		}

		/// <summary>
		/// Asks for confirmation only while a run is active. Any answer other than Cancel aborts
		/// the run.
		/// </summary>
		private void BtnAbortMethodClick(object sender, EventArgs e)
		{
			string msg = "Are you sure you want to cancel this run?";

			if (method != null && task != null)
			{
				string s;
				if ((s = clsLanguage.GetText("Confirm quit run")) != string.Empty)
					msg = s;

				if (MessageBox.Show(msg, "Confirmation", MessageBoxButtons.OKCancel) != DialogResult.Cancel)
				{		
					AbortMethod("by user");
				}
			}
		}

		/// <summary>
		/// Setting done makes the next idle tick finish the run instead of starting another task.
		/// abortMsg is sent as "!10" when there is no errorMsg, and it also stops EmailNotification
		/// from logging the result a second time.
		/// </summary>
		public void AbortMethod(string reason)
		{
			string methodName = "[No name]";

			if (task != null) task.AbortTask();
			done = true;

			this.abortMsg = "ABORTED: " + reason;

			if (method != null)
				if (method.Name != null && method.Name != string.Empty)
					methodName = method.Name;

			clsLog.EventLog("Method", methodName + " aborted, " + reason);
		}

		private void btnMaxMin_Click(object sender, EventArgs e)
		{
			this.splitContainer1.Panel1Collapsed = !this.splitContainer1.Panel1Collapsed;
			this.SetExpandCollapseBtn();
		}

		/// <summary>
		/// The image and tooltip show the action that clicking the button will take.
		/// </summary>
		private void SetExpandCollapseBtn()
		{
			string s;

			if (splitContainer1.Panel1Collapsed)
			{
				this.btnMaxMin.Image = IxtaLin.Properties.Resources._ButtonMax;
				if ((s = clsLanguage.GetText("Expand")) != string.Empty)
					btnMaxMin.ToolTipText = s;
			}
			else
			{
				this.btnMaxMin.Image = IxtaLin.Properties.Resources._ButtonMin;
				if ((s = clsLanguage.GetText("Collapse")) != string.Empty)
					btnMaxMin.ToolTipText = s;
			}
		}

		/// <summary>
		/// Keeps the task controls matched to the toolstrip width minus 24.
		/// </summary>
		private void splitContainer1_Resize(object sender, EventArgs e)
		{
			for (int i = 0; i < flowLayoutPanel1.Controls.Count; i++)
			{
				flowLayoutPanel1.Controls[i].Width = toolStrip1.Size.Width - 24;
			}
		}

		/// <summary>
		/// Shows the working copy, including the values UpdateMethod recorded during the run.
		/// </summary>
		private void btnMethodView_Click(object sender, EventArgs e)
		{
			if (method != null)
			{
				string s = string.Format("Type = {0}", method.GetType());
				FormViewMethod form = new FormViewMethod(method);
				form.Show();
			}
		}

		private void ctrlRunMethod_Load(object sender, EventArgs e)
		{
			splitContainer1.Panel1Collapsed = true;
			SetExpandCollapseBtn();
		}

		/// <summary>
		/// Called only at the end of runs that have a results folder. The subject is "Run Error"
		/// when errorMsg is set and "Run Completed" otherwise. Users with flag 4 receive every
		/// message. Users with only flag 2 receive it only when their UserID matches the current
		/// user, ignoring case and surrounding spaces. Mail is sent only if the host is longer than
		/// one character, the port is positive, there are recipients and TestConnection succeeds.
		/// </summary>
		private void EmailNotification(IxtaLin.MethodClasses.clsMethod mthd)
		{
			DateTime dtStamp = DateTime.Now;
			string subject = "";
			string msg = "Current user: " + CurrentUser.UserName +
						"\r\nDevice serial number: " + C_Config._DeviceName +
						"\r\nTray name: " + mthd.TrayName +
						"\r\nMethod: " + mthd.Name +
						"\r\nSample position: " + RunInfo.SelPos.ToString() +
						"\r\nDate time: " + dtStamp.ToString("G") +
						"\r\nComputer name: " + SystemInformation.ComputerName;

			if (this.errorMsg.Length > 0)
			{
				subject = "Run Error";
				msg += "\r\nThe following error occurred: " + this.errorMsg;
			}
			else
			{
				subject = "Run Completed";
				msg += "\r\nResults folder: " + RunInfo.Datapath;
			}

			if (abortMsg.Length <= 0) //prevents duplicate error message if there is an error that aborted the method
				clsLog.EventLog("Method", "Method: " + mthd.Name + " " + subject);

			List<string> emailList = new List<string>();

			try
			{
				// Selects every user with flag bit 4 or bit 2 set; the loop below narrows this list.
				List<User> result = (from User in CurrentUser.dbDatabase.Users
							 where (User.Flags.Value & 4) > 0 || (User.Flags.Value & 2) > 0
							 select User).ToList();

				if (result != null && result.Count > 0)
				{
					for (int i = 0; i < result.Count; i++)
					{
						//If supervisor, send error to everyone
						//if Operator and selected method is not by the user: user won't get email
						if (result[i].Email != null && result[i].Email.Trim().Length > 1)
						{
							//if user is an Operator and the he ran the method, add him to the email recipients

							if (!((result[i].Flags & 0x4) > 0)
								&& (!((result[i].Flags & 0x2) > 0)
								|| result[i].UserID.Trim().ToUpper() != CurrentUser.UserID.Trim().ToUpper()))
								continue;

							emailList.Add(result[i].Email.Trim());
						}
					}
				}

				// Failures while sending are logged, not thrown, so completion still finishes.
				clsEmail email = clsEmail.Instance;
				string host = email.Host;
				int port = email.Port;

				if (host.Trim().Length > 1 && port > 0 && emailList.Count > 0)
				{
					if (email.TestConnection(host, port))
						email.SendMsg(emailList, subject, msg);
				}
			}
			catch (Exception ex)
			{
				clsLog.ErrorLog("Notifications", " Email notification exception: " + ex.Message);
			}
		}
	}
}
