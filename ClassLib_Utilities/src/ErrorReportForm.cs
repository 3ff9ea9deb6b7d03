/*
 * Lists the ErrorLog rows between two dates; the window is EventReportForm's.
 */
using System;
using System.Collections;
using System.Linq;

namespace ClassLib_Utilities
{
	/// <summary>
	/// Reuses EventReportForm's window, day-range handling and error reporting, overriding only the
	/// title and the query, so the grid lists ErrorLog rows with an ErrorCode column where the
	/// event report has Action.
	/// </summary>
	public class ErrorReportForm : EventReportForm
	{
		public ErrorReportForm(string deviceName, string appVersion) : base(deviceName, appVersion)
		{
		}

		protected override string ReportName { get { return "Error Report"; } }

		protected override IList Rows(DateTime from, DateTime to)
		{
			return CurrentUser.dbDatabase.ErrorLogs.Where(l => l.EventDate >= from && l.EventDate < to).OrderBy(l => l.EventDate).ToList()
				.Select(l => new { Date = l.EventDate, User = Trim(l.UserName), Computer = Trim(l.ComputerName), ErrorCode = Trim(l.ErrorCode),
					Description = Trim(l.Description), l.MethodID }).ToList();
		}
	}
}
