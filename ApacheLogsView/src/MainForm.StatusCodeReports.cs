/*
 * Builds the chart reports for the main form's reporting menu items from the active list of parsed
 * log lines. Each handler follows the same path. It fetches the lines with
 * getActiveLogLineList_Reports and shows an error box if that returns null. Otherwise it hands a
 * lambda to RunThread that turns the lines into report rows, and routes cursor changes and message
 * boxes through Invoke. The rows, a report definition name and a title then go to ShowReportForm.
 * The pie reports collect one ReportCriteria per line, the per-day and per-hour reports collect
 * StatusCodesCount counters in a dictionary keyed by a DateTime that packs a day or hour together
 * with a small category rank, and the time-taken report collects ReportXCriteria values. The two
 * hourly reports first ask for a day through ShowDateTimeForm and count only lines from that
 * calendar day.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Net.Mail;

using GARVEDEX.Parser;
using GARVEDEX.Report;
using GARVEDEX.Common;
using ApacheLogsView.Properties;

namespace ApacheLogsView
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Report definition names passed to ShowReportForm to pick the layout. The pie definition
		/// serves the grouped status code, full status code and operating system reports, the
		/// stacked one serves the referrer and user reports, and the status-codes one serves both
		/// per-day status reports.
		/// </summary>
		const string REP_RCriteriaPie = "ApacheLogsView.RCriteriaPie.rdlc";
		const string REP_ReportStacked = "ApacheLogsView.ReportStacked.rdlc";
		const string REP_ReportStatusCodes = "ApacheLogsView.ReportStatusCodes.rdlc";
		/// <summary>
		/// Used by both hourly status code reports, whose keys carry a real hour.
		/// </summary>
		const string REP_ReportStatusCodesHours = "ApacheLogsView.ReportStatusCodesHours.rdlc";
		/// <summary>
		/// Only the users' time-taken report uses this definition, and it receives ReportXCriteria
		/// rows instead of ReportCriteria.
		/// </summary>
		const string REP_ReportXCriteria = "ApacheLogsView.RepXCriteria.rdlc";
		
		/// <summary>
		/// report on Status Codes overall
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void statusCodeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A null list means there is nothing to report on. The check runs before RunThread is
			// called, so the error box is shown directly, without Invoke.
			var logData = getActiveLogLineList_Reports();
			if (logData == null)
			{
				MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			// The whole computation lives in this lambda, which is handed to RunThread. Inside it,
			// every cursor change and message box goes through Invoke so it executes on the form's
			// thread. The captured logData list is only read here.
			RunThread(new ThreadStart(() => { 	
			                          	var report = new List<ReportCriteria>();
			                          	try
			                          	{
			                          		// The busy cursor is set inside the try so that the
			                          		// finally block restores the default cursor on every
			                          		// way out, including the return in the catch block.
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
			                          		foreach(var log in logData)
			                          		{
			                          			string statusType = string.Empty;
			                          			
			                          			// Codes are grouped by hundreds into the HTTP
			                          			// classes, with 0 to 99 labelled Unknown. A code
			                          			// below 0, or 600 and above, matches no branch and
			                          			// keeps the empty string, so that line still gets a
			                          			// row, under an empty category. Example: 404 falls
			                          			// in the 400 to 499 branch and becomes "4xx: Client
			                          			// Error".
			                          			if (log.code >= 0 && log.code < 100)
			                          				statusType = "Unknown";
			                          			else if (log.code >= 100 && log.code < 200)
			                          				statusType = "1xx: Information";
			                          			else if (log.code >= 200 && log.code < 300)
			                          				statusType = "2xx: OK";
			                          			else if (log.code >= 300 && log.code < 400)
			                          				statusType = "3xx: Redirect";
			                          			else if (log.code >= 400 && log.code < 500)
			                          				statusType = "4xx: Client Error";
			                          			else if (log.code >= 500 && log.code < 600)
			                          				statusType = "5xx: Server Error";
			                          			
			                          			// Every log line adds exactly one row carrying its
			                          			// request, its class label and its timestamp. The
			                          			// list length therefore equals the number of log
			                          			// lines, and the pie report works from these rows
			                          			// rather than from precomputed totals.
			                          			report.Add(new ReportCriteria(log.request, statusType, log.dt));
			                          		}
			                          	}
			                          	catch(Exception ex)
			                          	{
			                          		// Any exception while building rows is logged with its
			                          		// stack trace and then shown to the user on the form's
			                          		// thread. Returning here skips the empty check and the
			                          		// report, while finally still resets the cursor.
			                          		Debug.Error("Report Failed " + ex.StackTrace);
			                          		
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
			                          		return;
			                          	}
			                          	finally
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
			                          	}
			                          	
			                          	// Reached only when the loop finished without an
			                          	// exception. An open but empty log gives an empty list,
			                          	// and the user gets the no-matches message instead of a
			                          	// blank chart.
			                          	if (report.Count == 0)
			                          	{
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");
			                          		return;
			                          	}

			                          	// ShowReportForm is called straight from the lambda, not
			                          	// through Invoke. The trailing false is passed the same
			                          	// way by every report in this class.
			                          	ShowReportForm(report, REP_RCriteriaPie, Resources.MainForm_R_Status_Codes, false);
			                          }));
		}
		
		/// <summary>
		/// report on Status Codes overall
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void statusCodefullToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var logData = getActiveLogLineList_Reports();
			if (logData == null)
			{
				MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			RunThread(new ThreadStart(() => { 	
			                          	var report = new List<ReportCriteria>();
			                          	try
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
			                          		foreach(var log in logData)
			                          		{
			                          			// Unlike the grouped report, the raw numeric code is
			                          			// the category. For example, 404 and 410 become
			                          			// separate slices, and a code outside 0 to 599
			                          			// appears as its own number instead of under an
			                          			// empty label.
			                          			string statusType = log.code.ToString();
			                          			
			                          			report.Add(new ReportCriteria(log.request, statusType, log.dt));
			                          		}
			                          	}
			                          	catch(Exception ex)
			                          	{
			                          		Debug.Error("Report Failed " + ex.StackTrace);
			                          		
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
			                          		return;
			                          	}
			                          	finally
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
			                          	}
			                          	
			                          	if (report.Count == 0)
			                          	{
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");
			                          		return;
			                          	}

			                          	// Same pie definition as the grouped report; only the
			                          	// category text and the title differ.
			                          	ShowReportForm(report, REP_RCriteriaPie, Resources.MainForm_R_Status_Codes_full, false);
			                          }));
		}
		
		/// <summary>
		/// report on Operating Systems overall
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void operatingSystemToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var logData = getActiveLogLineList_Reports();
			if (logData == null)
			{
				MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			RunThread(new ThreadStart(() => { 	
			                          	var report = new List<ReportCriteria>();
			                          	try
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
			                          		foreach(var log in logData)
			                          		{
			                          			// Stays null when the user agent is null or matches
			                          			// none of the patterns below, and such lines are
			                          			// left out of the report entirely.
			                          			string osType = null;
			                          			if (log.useragent != null)
			                          			{
				                          			// The tests run top to bottom and the first match
				                          			// wins, so their order decides the result. Android
				                          			// comes before Linux, so an agent containing both
				                          			// counts as Android. Linux comes before the iPod,
				                          			// iPad and iPhone tests. The listed Windows NT
				                          			// versions come before Windows Phone and the bare
				                          			// "Windows" test, so any other Windows NT string
				                          			// lands in "Windows OS".
				                          			if (log.useragent.ExistsInString("Windows NT 10.0"))
				                          				osType = "Microsoft Windows 10";
				                          			else if (log.useragent.ExistsInString("Windows NT 6.1"))
				                          				osType = "Microsoft Windows 7";
				                          			else if (log.useragent.ExistsInString("Windows NT 5.1"))
				                          				osType = "Microsoft Windows XP";
				                          			else if (log.useragent.ExistsInString("Windows NT 6.2"))
				                          				osType = "Microsoft Windows 8";
				                          			else if (log.useragent.ExistsInString("Windows NT 6.3"))
				                          				osType = "Microsoft Windows 8.1";
				                          			else if (log.useragent.ExistsInString("Android"))
				                          				osType = "Android";
				                          			else if (log.useragent.ExistsInString("Linux"))
				                          				osType = "Linux";
				                          			else if (log.useragent.ExistsInString("iPod"))
				                          				osType = "iOS";
				                          			else if (log.useragent.ExistsInString("iPad"))
				                          				osType = "iOS";
				                          			else if (log.useragent.ExistsInString("iPhone"))
				                          				osType = "iOS";
				                          			else if (log.useragent.ExistsInString("Macintosh"))
				                          				osType = "Macintosh";
				                          			else if (log.useragent.ExistsInString("Windows NT 6.0"))
				                          				osType = "Microsoft Windows Vista";
				                          			else if (log.useragent.ExistsInString("Windows NT 5.0"))
				                          				osType = "Microsoft Windows 2000";
				                          			else if (log.useragent.ExistsInString("Windows Phone"))
				                          				osType = "Windows Phone";
				                          			else if (log.useragent.ExistsInString("Windows"))
				                          				osType = "Windows OS";				                          			
			                          			}
			                          			
			                          			// Only recognised agents produce a row, so the row
			                          			// count can be smaller than the number of log lines.
			                          			// A log in which no agent is recognised ends in the
			                          			// no-matches message.
			                          			if (osType != null)
													report.Add(new ReportCriteria(log.request, osType, log.dt));
			                          		}
			                          	}
			                          	catch(Exception ex)
			                          	{
			                          		Debug.Error("Report Failed " + ex.StackTrace);
			                          		
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
			                          		return;
			                          	}
			                          	finally
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
			                          	}
			                          	
			                          	if (report.Count == 0)
			                          	{
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");
			                          		return;
			                          	}

			                          	ShowReportForm(report, REP_RCriteriaPie, Resources.MainForm_R_Operating_System, false);
			                          }));
		}
		

		/// <summary>
		/// report on Status Codes per Day
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void statusCodesPerDayToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var logData = getActiveLogLineList_Reports();
			if (logData == null)
			{
				MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			RunThread(new ThreadStart(() => { 				
			                          	// Each key packs two things into one DateTime: the date of
			                          	// the line, and its status class 0 to 5 in the Hour field.
			                          	// This gives each day at most six separate counters.
			                          	Dictionary<DateTime, ReportCount> report = new Dictionary<DateTime, ReportCount>();
			                          	try
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
			                          		foreach(var log in logData)
			                          		{
			                          			// Codes below 0, or from 600 upward, keep this 0 and
			                          			// are counted together with 0 to 99 under "Code
			                          			// 0xx".
			                          			int statusType = 0;
			                          			
			                          			if (log.code >= 0 && log.code < 100)
			                          				statusType = 0;
			                          			else if (log.code >= 100 && log.code < 200)
			                          				statusType = 1;
			                          			else if (log.code >= 200 && log.code < 300)
			                          				statusType = 2;
			                          			else if (log.code >= 300 && log.code < 400)
			                          				statusType = 3;
			                          			else if (log.code >= 400 && log.code < 500)
			                          				statusType = 4;
			                          			else if (log.code >= 500 && log.code < 600)
			                          				statusType = 5;
			                          			
			                          			// The line's own hour is dropped, so every line of
			                          			// one day with the same class shares a key. Example:
			                          			// a line at 14:35 with code 404 gives class 4 and
			                          			// the key for that day at 04:00:00.
			                          			var key = new DateTime(log.dt.Year, log.dt.Month, log.dt.Day, statusType, 0, 0);
			                          			
			                          			ReportCount counter = null;
			                          			// TryGetValue leaves counter null when the key is
			                          			// new, and the as cast below then also gives null,
			                          			// which leads into the creation branch.
			                          			report.TryGetValue(key, out counter);
			                          			
			                          			// Every value this dictionary receives is a
			                          			// StatusCodesCount, so for an existing key the cast
			                          			// returns the stored counter.
			                          			var statusCodeCounter =  counter as StatusCodesCount;
			                          			
			                          			if (statusCodeCounter == null)
			                          			{
			                          				// The counter is dated at midnight of the log day,
			                          				// without the class that is packed into the key. Its
			                          				// name is set only here, so later lines with the
			                          				// same key just increment Count.
			                          				statusCodeCounter = new StatusCodesCount(new DateTime(log.dt.Year, log.dt.Month, log.dt.Day));
			                          				statusCodeCounter.Name = "Code " + statusType + "xx";
			                          				// This Add runs only when TryGetValue found no
			                          				// entry, so the key cannot already be present.
			                          				report.Add(key, statusCodeCounter);
			                          			}
			                          			
			                          			// The dictionary holds this same counter object, so
			                          			// incrementing it here updates the report.
			                          			statusCodeCounter.Count++;
			                          		}
			                          	}
			                          	catch(Exception ex)
			                          	{
			                          		Debug.Error("Report Failed " + ex.StackTrace);
			                          		
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
			                          		return;
			                          	}
			                          	finally
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
			                          	}
			                          	
			                          	if (report.Count == 0)
			                          	{
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox),  Resources.MainForm_NoMatches, "http Logs Viewer");
			                          		return;
			                          	}
			                          		 
			                          	// The dictionary goes to the status-codes definition
			                          	// together with the extra "StatusCodes" argument that
			                          	// every dictionary-based report in this class passes.
			                          	ShowReportForm(report, REP_ReportStatusCodes, Resources.MainForm_R_Status_Codes_per_Day, "StatusCodes", false);
			                          }));
		}
		

		/// <summary>
		/// report on Status Codes per Day
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void statusCodePerDayfullToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same flow as the grouped per-day report; only the key and the counter name differ.
			var logData = getActiveLogLineList_Reports();
			if (logData == null)
			{
				MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			RunThread(new ThreadStart(() => { 				
			                          	Dictionary<DateTime, ReportCount> report = new Dictionary<DateTime, ReportCount>();
			                          	try
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
			                          		// Maps each distinct code to the order in which it was
			                          		// first seen, not to its sorted position, because the
			                          		// value stored is the map's count at insertion time.
			                          		// Example: codes arriving as 404, 200, 404, 301 give
			                          		// 404→0, 200→1 and 301→2.
			                          		SortedList<int, int> statusCodeMap = new SortedList<int, int>();
			                          		
			                          		foreach(var log in logData)
			                          		{
			                          			int statusCodeRank = 0;
			                          			// The rank becomes the Hour of the key, and DateTime
			                          			// accepts hours only from 0 to 23. A log with more
			                          			// than 24 distinct codes yields rank 24, the
			                          			// constructor throws ArgumentOutOfRangeException,
			                          			// and the catch block shows the failure message.
			                          			if (!statusCodeMap.ContainsKey(log.code)) statusCodeMap.Add(log.code, statusCodeMap.Count);
			                          			statusCodeRank = statusCodeMap[log.code];
			                          			
			                          			// Example: with the ranks above, every 200 response
			                          			// of a day maps to that day at 01:00:00 and is
			                          			// counted under "Code 200".
			                          			var key = new DateTime(log.dt.Year, log.dt.Month, log.dt.Day, statusCodeRank, 0, 0);
			                          			
			                          			ReportCount counter = null;
			                          			report.TryGetValue(key, out counter);
			                          			
			                          			var statusCodeCounter =  counter as StatusCodesCount;
			                          			
			                          			if (statusCodeCounter == null)
			                          			{
			                          				statusCodeCounter = new StatusCodesCount(new DateTime(log.dt.Year, log.dt.Month, log.dt.Day));
			                          				// The name uses the literal code rather than its
			                          				// class, so each distinct code forms its own series
			                          				// per day.
			                          				statusCodeCounter.Name = "Code " + log.code;
			                          				report.Add(key, statusCodeCounter);
			                          			}
			                          			
			                          			statusCodeCounter.Count++;
			                          		}
			                          	}
			                          	catch(Exception ex)
			                          	{
			                          		Debug.Error("Report Failed " + ex.StackTrace);
			                          		
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
			                          		return;
			                          	}
			                          	finally
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
			                          	}
			                          	
			                          	if (report.Count == 0)
			                          	{
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");
			                          		return;
			                          	}
			                          		 
			                          	ShowReportForm(report, REP_ReportStatusCodes, Resources.MainForm_R_Status_Codes_per_Day_full, "StatusCodes", false);
			                          }));
		}
		

		/// <summary>
		/// report on Status Codes per Hour
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void statusCodePerHourfullToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Receives the day chosen in ShowDateTimeForm. The lambda captures it and compares
			// only year, month and day, so its time of day is ignored.
			DateTime dtuse;
			var logData = getActiveLogLineList_Reports();
			if (logData == null)
			{
				MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			// When ShowDateTimeForm returns false, no worker is started and no report is shown.
			if (!ShowDateTimeForm(out dtuse))
			{
				return;
			}
			
			RunThread(new ThreadStart(() => { 				
			                          	Dictionary<DateTime, ReportCount> report = new Dictionary<DateTime, ReportCount>();
			                          	try
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
			                          		// The map is filled inside the date filter, so ranks
			                          		// are given only to codes that occur on the chosen
			                          		// day.
			                          		SortedList<int, int> statusCodeMap = new SortedList<int, int>();
			                          		
			                          		foreach(var log in logData)
			                          		{
			                          			// Lines from other days are skipped. If no line
			                          			// falls on the chosen day, the dictionary stays
			                          			// empty and the no-matches message appears.
			                          			if (log.dt.Year == dtuse.Year && log.dt.Month == dtuse.Month && log.dt.Day == dtuse.Day)
			                          			{
				                          			int statusCodeRank = 0;
				                          			if (!statusCodeMap.ContainsKey(log.code)) statusCodeMap.Add(log.code, statusCodeMap.Count);
				                          			statusCodeRank = statusCodeMap[log.code];
				                          			
				                          			// Here the Hour field keeps the real hour and the
				                          			// Minute field holds the code rank. DateTime accepts
				                          			// minutes from 0 to 59, so at most 60 distinct codes
				                          			// fit in one day before the constructor throws.
				                          			// Example: a 503 at 14:35 that was the third
				                          			// distinct code of the day gets rank 2 and the key
				                          			// 14:02:00.
				                          			var key = new DateTime(log.dt.Year, log.dt.Month, log.dt.Day, log.dt.Hour, statusCodeRank, 0);
				                          			
				                          			ReportCount counter = null;
				                          			report.TryGetValue(key, out counter);
				                          			
				                          			var statusCodeCounter =  counter as StatusCodesCount;
				                          			
				                          			if (statusCodeCounter == null)
				                          			{
				                          				// The counter is dated at the start of the line's
				                          				// hour, so its date carries the hour but not the
				                          				// rank.
				                          				statusCodeCounter = new StatusCodesCount(new DateTime(log.dt.Year, log.dt.Month, log.dt.Day, log.dt.Hour, 0, 0));
				                          				statusCodeCounter.Name = "Code " + log.code;
				                          				report.Add(key, statusCodeCounter);
				                          			}
				                          			
				                          			statusCodeCounter.Count++;
			                          			}
			                          		}
			                          	}
			                          	catch(Exception ex)
			                          	{
			                          		Debug.Error("Report Failed " + ex.StackTrace);
			                          		
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
			                          		return;
			                          	}
			                          	finally
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
			                          	}
			                          	
			                          	if (report.Count == 0)
			                          	{
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");
			                          		return;
			                          	}
			                          		 
			                          	ShowReportForm(report, REP_ReportStatusCodesHours, Resources.MainForm_R_Status_Codes_per_Hour_full, "StatusCodes", false);
			                          }));
		}
		
		
		/// <summary>
		/// report on Status Codes per Hour
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void statusCodePerHourToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DateTime dtuse;
			var logData = getActiveLogLineList_Reports();
			if (logData == null)
			{
				MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			if (!ShowDateTimeForm(out dtuse))
			{
				return;
			}
			
			RunThread(new ThreadStart(() => { 				
			                          	Dictionary<DateTime, ReportCount> report = new Dictionary<DateTime, ReportCount>();
			                          	try
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
			                          		foreach(var log in logData)
			                          		{
			                          			// Same day filter as the full hourly report; only
			                          			// the category differs.
			                          			if (log.dt.Year == dtuse.Year && log.dt.Month == dtuse.Month && log.dt.Day == dtuse.Day)
			                          			{
				                          			// Codes outside 0 to 599 fall back to class 0 here
				                          			// as well, sharing the "Code 0xx" bucket.
				                          			int statusType = 0;
				                          			
				                          			if (log.code >= 0 && log.code < 100)
				                          				statusType = 0;
				                          			else if (log.code >= 100 && log.code < 200)
				                          				statusType = 1;
				                          			else if (log.code >= 200 && log.code < 300)
				                          				statusType = 2;
				                          			else if (log.code >= 300 && log.code < 400)
				                          				statusType = 3;
				                          			else if (log.code >= 400 && log.code < 500)
				                          				statusType = 4;
				                          			else if (log.code >= 500 && log.code < 600)
				                          				statusType = 5;
				                          			
				                          			// The Minute field holds the class, which is at most
				                          			// 5, so this key always fits. Example: code 301 at
				                          			// 09:50 gives the key 09:03:00 and a counter named
				                          			// "Code 3xx" dated 09:00.
				                          			var key = new DateTime(log.dt.Year, log.dt.Month, log.dt.Day, log.dt.Hour, statusType, 0);
				                          			
				                          			ReportCount counter = null;
				                          			report.TryGetValue(key, out counter);
				                          			
				                          			var statusCodeCounter =  counter as StatusCodesCount;
				                          			
				                          			if (statusCodeCounter == null)
				                          			{
				                          				statusCodeCounter = new StatusCodesCount(new DateTime(log.dt.Year, log.dt.Month, log.dt.Day, log.dt.Hour, 0, 0));
				                          				statusCodeCounter.Name = "Code " + statusType + "xx";
				                          				report.Add(key, statusCodeCounter);
				                          			}
				                          			
				                          			statusCodeCounter.Count++;
			                          			}
			                          		}
			                          	}
			                          	catch(Exception ex)
			                          	{
			                          		Debug.Error("Report Failed " + ex.StackTrace);
			                          		
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
			                          		return;
			                          	}
			                          	finally
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
			                          	}
			                          	
			                          	if (report.Count == 0)
			                          	{
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");
			                          		return;
			                          	}
			                          		 
			                          	ShowReportForm(report, REP_ReportStatusCodesHours, Resources.MainForm_R_Status_Codes_per_Hour, "StatusCodes", false);
			                          }));
		}
		
		
		/// <summary>
		/// report on top Referers per Day
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void referersPerDayToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var logData = getActiveLogLineList_Reports();
			if (logData == null)
			{
				MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			RunThread(new ThreadStart(() => { 				
			                          	Dictionary<DateTime, ReportCount> report = new Dictionary<DateTime, ReportCount>();
			                          	try
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
			                          		
			                          		// Statistics is built over the same lines with the
			                          		// value 50, and the keys of GetTopReferrerDomain's
			                          		// result decide which referrer domains are counted
			                          		// below.
			                          		Statistics stats = new Statistics(logData, 50);
			                          		var topReferrers = stats.GetTopReferrerDomain();
			                          		
			                          		// Gives each kept domain a rank in order of first
			                          		// appearance. Ranks start at 1 because each new rank
			                          		// is the map's count plus one.
			                          		var referrerMap = new Dictionary<string, int>();
			                          		
			                          		foreach(var log in logData)
			                          		{
				                          		// A referrer of "-" is skipped before any domain
				                          		// parsing. Referrers for which GetDomain returns
				                          		// null or an empty string are skipped just after.
				                          		if (log.Referrer != "-")
				                          		{
				                          			string domain = Utilities.GetDomain(log.Referrer);
				                          			if (!string.IsNullOrEmpty(domain))
				                          			{
				                          				// Lower-casing lets differently cased spellings of
				                          				// one host share a rank and a counter. The lookup in
				                          				// topReferrers then uses this lower-cased form.
				                          				domain = domain.ToLowerInvariant();
				                          				
				                          				if (topReferrers.ContainsKey(domain))
				                          				{
				                          					int rank = 0;
				                          					if (referrerMap.ContainsKey(domain))
				                          					{
				                          						rank = referrerMap[domain];
				                          					}
				                          					else
				                          					{
				                          						rank = referrerMap.Count +1;
				                          						referrerMap.Add(domain, rank);
				                          					}
				                          					
				                          					// The key keeps Hour at 0 and puts the rank in the
				                          					// Minute field, which allows ranks up to 59. A
				                          					// sixtieth distinct kept domain would get rank 60,
				                          					// and the DateTime constructor would throw into the
				                          					// failure message. Example: the second domain seen
				                          					// gets rank 2 and the key for its day at 00:02:00.
				                          					var key = new DateTime(log.dt.Year, log.dt.Month, log.dt.Day, 0, rank, 0);
				                          					
				                          					ReportCount counter = null;
				                          					report.TryGetValue(key, out counter);
				                          					
				                          					// StatusCodesCount is reused for referrers; its Name
				                          					// carries the domain instead of a code label.
				                          					var referrerCounter =  counter as StatusCodesCount;
				                          					
				                          					if (referrerCounter == null)
				                          					{
				                          						referrerCounter = new StatusCodesCount(new DateTime(log.dt.Year, log.dt.Month, log.dt.Day));
				                          						referrerCounter.Name = domain;
				                          						report.Add(key, referrerCounter);
				                          					}
				                          					
				                          					referrerCounter.Count++;
				                          				}
				                          			}
				                          		}
			                          		}
			                          	}
			                          	catch(Exception ex)
			                          	{
			                          		Debug.Error("Report Failed " + ex.StackTrace);
			                          		
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
			                          		return;
			                          	}
			                          	finally
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
			                          	}
			                          	
			                          	if (report.Count == 0)
			                          	{
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");
			                          		return;
			                          	}
			                          		 
			                          	// Sent to the stacked definition with the same
			                          	// "StatusCodes" argument as the status code reports.
			                          	ShowReportForm(report, REP_ReportStacked, Resources.MainForm_R_Referers_per_Day, "StatusCodes", false);
			                          }));
		}

		/// <summary>
		/// report on top Users per Day
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void usersPerDayToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var logData = getActiveLogLineList_Reports();
			if (logData == null)
			{
				MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			RunThread(new ThreadStart(() => { 				
			                          	Dictionary<DateTime, ReportCount> report = new Dictionary<DateTime, ReportCount>();
			                          	try
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
			                          		
			                          		Statistics stats = new Statistics(logData, 50);
			                          		// Top users come from the same Statistics setup as the
			                          		// referrer report. Unlike that report, no lower-casing
			                          		// is applied before the lookup.
			                          		var topUsers = stats.GetTopUsers();
			                          		
			                          		var userMap = new Dictionary<string, int>();
			                          		
			                          		foreach(var log in logData)
			                          		{
			                          			// A user field of "-" is skipped, so only lines that
			                          			// carry a user name can be counted.
			                          			if (log.User != "-")
			                          			{
				                          			if (topUsers.ContainsKey(log.User))
				                          			{
				                          				int rank = 0;
				                          				if (userMap.ContainsKey(log.User))
				                          				{
				                          					rank = userMap[log.User];
				                          				}
				                          				else
				                          				{
				                          					// Ranks start at 1 and follow first appearance, as
				                          					// in the referrer report.
				                          					rank = userMap.Count +1;
				                          					userMap.Add(log.User, rank);
				                          				}
				                          				
				                          				// Same key layout as the referrer report, with Hour
				                          				// 0 and the user's rank in Minute. More than 59
				                          				// distinct kept users would make the DateTime
				                          				// constructor throw and end in the failure message.
				                          				var key = new DateTime(log.dt.Year, log.dt.Month, log.dt.Day, 0, rank, 0);
				                          				
				                          				ReportCount counter = null;
				                          				report.TryGetValue(key, out counter);
				                          				
				                          				var userCounter =  counter as StatusCodesCount;
				                          				
				                          				if (userCounter == null)
				                          				{
				                          					userCounter = new StatusCodesCount(new DateTime(log.dt.Year, log.dt.Month, log.dt.Day));
				                          					userCounter.Name = log.User;
				                          					report.Add(key, userCounter);
				                          				}
				                          				
				                          				userCounter.Count++;
			                          				}
			                          			}
			                          		}
			                          	}
			                          	catch(Exception ex)
			                          	{
			                          		Debug.Error("Report Failed " + ex.StackTrace);
			                          		
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
			                          		return;
			                          	}
			                          	finally
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
			                          	}
			                          	
			                          	if (report.Count == 0)
			                          	{
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");
			                          		return;
			                          	}
			                          		 
			                          	ShowReportForm(report, REP_ReportStacked, Resources.MainForm_R_Users_per_Day, "StatusCodes", false);
			                          }));
		}
		


		/// <summary>
		/// report on Users and their average Time Taken
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void usersTimeTakenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var logData = getActiveLogLineList_Reports();
			if (logData == null)
			{
				MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			RunThread(new ThreadStart(() => { 	
			                          	var report = new List<ReportXCriteria>();
			                          	try
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);			                          		
			                          		Statistics stats = new Statistics(logData, 50);
			                          		// Each entry supplies a label in Value1 and a value
			                          		// computed as Value2 divided by Value3. Rows follow
			                          		// the order in which the returned collection
			                          		// enumerates.
			                          		var timetaken = stats.GetTimeTakenPerUser();
			                          		
			                          		// Caps the number of rows, as traced at the check
			                          		// below.
			                          		int counter = 0;
			                          		foreach(var tkn in timetaken)
			                          		{
			                          			// The division runs before the limit test, so the
			                          			// row that triggers the break is still added to the
			                          			// report.
			                          			report.Add(new ReportXCriteria(tkn.Value1, (tkn.Value2/tkn.Value3)));
			                          			
			                          			// counter is compared before it is incremented, so
			                          			// the test first succeeds when counter is 21, after
			                          			// 22 rows have been added; the report therefore
			                          			// holds at most 22 rows. An empty result leaves the
			                          			// list empty and leads to the no-matches message.
			                          			if (counter++ > 20)
			                          			{
			                          				break;
			                          			}
			                          		}
			                          	}
			                          	catch(Exception ex)
			                          	{
			                          		Debug.Error("Report Failed " + ex.StackTrace);
			                          		
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
			                          		return;
			                          	}
			                          	finally
			                          	{
			                          		this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
			                          	}
			                          	
			                          	if (report.Count == 0)
			                          	{
			                          		this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");
			                          		return;
			                          	}

			                          	// ReportXCriteria rows use their own definition and the
			                          	// four-argument ShowReportForm call, as the pie reports
			                          	// do.
			                          	ShowReportForm(report, REP_ReportXCriteria, Resources.MainForm_R_Users_and_Average_TimeTaken, false);
			                          }));
		}
	}
}
