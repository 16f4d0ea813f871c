using System;
using GARVEDEX.Parser;

// GAP(7): the rest of ReportForm.
public sealed partial class ReportForm
{
    private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
    private string reportName, dataSetName, title;
    private object logList, logListLS, logListErrorL, logListErrorF;

    public ReportForm(bool showRefresh, Prefs prefs)
    {
        throw new NotImplementedException("GAP(7)");
    }

    public string ReportFile { get; set; }
    public string ReportTitle { get; set; }

    public void SetDataSource(string dsName, object data)
    {
        throw new NotImplementedException("GAP(7)");
    }
}
