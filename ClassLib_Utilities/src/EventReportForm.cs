/*
 * Lists the EventLog rows between two dates, both days included, in a read-only grid under a
 * header with the device name and program version. ErrorReportForm derives from it for ErrorLog.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
	/// <summary>
	/// Shows log rows for a span of whole days. The constructor and the Show button pass the picker
	/// dates to ShowRange, which widens them to a half-open range and binds the list returned by
	/// the virtual Rows to the grid. Derived forms override ReportName and Rows.
	/// </summary>
	public class EventReportForm : Form
	{
		protected DateTimePicker dateFrom;
		protected DateTimePicker dateTo;
		protected DataGridView gridLog;
		private Label labelHeader;

		public EventReportForm(string deviceName, string appVersion)
		{
			InitializeComponent();
			// ReportName and, through ShowRange, Rows are virtual and run from this constructor,
			// so overrides must not rely on state set in a derived constructor.
			Text = ReportName;
			labelHeader.Text = ReportName + " - " + deviceName + " - Version " + appVersion;
			dateFrom.Value = DateTime.Today.AddDays(-7);
			dateTo.Value = DateTime.Today;
			ShowRange(dateFrom.Value, dateTo.Value);
		}

		protected virtual string ReportName { get { return "Event Report"; } }

		/// <summary>
		/// The rows of the log from the first day to the end of the last, oldest first.
		/// </summary>
		protected virtual IList Rows(DateTime from, DateTime to)
		{
			return CurrentUser.dbDatabase.EventLogs.Where(l => l.EventDate >= from && l.EventDate < to).OrderBy(l => l.EventDate).ToList()
				.Select(l => new { Date = l.EventDate, User = Trim(l.UserName), Computer = Trim(l.ComputerName), Action = Trim(l.Action),
					Description = Trim(l.Description), l.MethodID }).ToList();
		}

		protected static string Trim(string s)
		{
			return (s ?? "").Trim();
		}

		/// <summary>
		/// Fills the grid with the rows of the days from..to; returns their count.
		/// </summary>
		public int ShowRange(DateTime from, DateTime to)
		{
			try
			{
				// The end is midnight after the last day, so picking Monday to Wednesday queries
				// Monday 00:00 up to but not including Thursday 00:00.
				gridLog.DataSource = Rows(from.Date, to.Date.AddDays(1));
			}
			catch (Exception ex)
			{
				clsLog.ErrorLog(ReportName, ex.Message);
				MessageBox.Show(ex.Message, ReportName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// If Rows throws, the grid keeps its earlier rows and their count is returned.
			return gridLog.DataSource == null ? 0 : ((IList)gridLog.DataSource).Count;
		}

		private void InitializeComponent()
		{
			this.ClientSize = new System.Drawing.Size(784, 462);
			this.labelHeader = new Label { Location = new System.Drawing.Point(12, 9), Size = new System.Drawing.Size(760, 20), Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold) };
			Label label1 = new Label { Text = "From:", Location = new System.Drawing.Point(12, 40), AutoSize = true };
			this.dateFrom = new DateTimePicker { Location = new System.Drawing.Point(60, 36), Size = new System.Drawing.Size(200, 22) };
			Label label2 = new Label { Text = "To:", Location = new System.Drawing.Point(275, 40), AutoSize = true };
			this.dateTo = new DateTimePicker { Location = new System.Drawing.Point(305, 36), Size = new System.Drawing.Size(200, 22) };
			Button buttonShow = new Button { Text = "Show", Location = new System.Drawing.Point(520, 35), Size = new System.Drawing.Size(75, 25) };
			buttonShow.Click += delegate { ShowRange(dateFrom.Value, dateTo.Value); };
			Button buttonClose = new Button { Text = "Close", Location = new System.Drawing.Point(697, 35), Size = new System.Drawing.Size(75, 25), DialogResult = DialogResult.Cancel };
			this.gridLog = new DataGridView { Location = new System.Drawing.Point(12, 70), Size = new System.Drawing.Size(760, 380), ReadOnly = true,
				AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
				Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
			this.Controls.AddRange(new Control[] { this.labelHeader, label1, this.dateFrom, label2, this.dateTo, buttonShow, buttonClose, this.gridLog });
			this.CancelButton = buttonClose;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = GetType().Name;
		}
	}
}
