using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GARVEDEX.Parser;

/// <summary>
/// The report preview: a report viewer filling the form. The callers set the data source, the
/// report definition (ReportFile) and the title, then run the form; the report is loaded when
/// the form loads (ReportForm_Load). The window's size is kept in prefs for the next report.
/// </summary>
public sealed partial class ReportForm
{
    private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
    private readonly Prefs prefs;
    private string reportName, dataSetName, title;
    private object logList, logListLS, logListErrorL, logListErrorF;

    /// <param name="showRefresh">shows the viewer's refresh button: the reports that are given
    /// the log's own list show its lines as they are when refreshed.</param>
    public ReportForm(bool showRefresh, Prefs prefs)
    {
        this.prefs = prefs;
        InitializeComponent();
        reportViewer.ShowRefreshButton = showRefresh;
    }

    private void InitializeComponent()
    {
        reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
        SuspendLayout();
        reportViewer.Dock = DockStyle.Fill;
        reportViewer.Name = "reportViewer";
        ClientSize = new Size(800, 600);
        Controls.Add(reportViewer);
        Name = "ReportForm";
        StartPosition = FormStartPosition.CenterScreen;
        Load += ReportForm_Load;
        FormClosing += ReportForm_FormClosing;
        ResumeLayout(false);
    }

    private void ReportForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (WindowState == FormWindowState.Normal)
        {
            prefs.graphsizex = Width;
            prefs.graphsizey = Height;
        }
    }

    public string ReportFile
    {
        get { return reportName; }
        set { reportName = value; }
    }

    public string ReportTitle
    {
        get { return title; }
        set { title = value; }
    }

    /// <summary>
    /// dsName is the data set name of the report definition; a list of log lines is kept apart
    /// from the report rows (criteria lists and counts).
    /// </summary>
    public void SetDataSource(string dsName, object data)
    {
        dataSetName = dsName;
        if (data is List<LogLine>)
        {
            logList = data;
        }
        else
        {
            logListLS = data;
        }
    }
}
