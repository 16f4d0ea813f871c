/*
 * Prepares the report preview. It loads the named report definition for local processing, restores
 * saved page settings from settings.dat in the data folder, sets the titles and binds the first
 * non-null of four row lists as the data source before refreshing. Page settings are read with
 * BinaryFormatter through PageSettingsBinder, which limits the types that the file may name.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GARVEDEX.Parser;

public sealed partial class ReportForm : System.Windows.Forms.Form
{
    private void ReportForm_Load(object sender, System.EventArgs e)
    {
        using (Stream reader = ApacheLogsView.ReportLibrary.GetReport(reportName))
        {
            reportViewer.ProcessingMode = ProcessingMode.Local;
            reportViewer.LocalReport.LoadReportDefinition(reader);
        }
        // A missing file leaves the viewer's default page settings, and any read failure is only
        // logged to Trace while the report still loads.
        string filename = Path.Combine(ApacheLogsView.Utilities.GetDataFolder(), "settings.dat");
        if (System.IO.File.Exists(filename))
        {
            try
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(filename, FileMode.Open))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new PageSettingsBinder();
                    PageSettings ps = null;
                    // The "as" cast yields null when the stored object is some other allowed type,
                    // and the page settings then stay unchanged.
                    ps = bf.Deserialize(fs) as PageSettings;
                    if (ps != null)
                    {
                        this.reportViewer.SetPageSettings(ps);
                    }
                }
            }
            catch (System.Runtime.Serialization.SerializationException sex)
            {
                System.Diagnostics.Trace.WriteLine("SerializationException: " + sex.Message);
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("report.ReportForm_Load: exception");
            }
        }

        this.Text = "Report preview - " + AppInfo.GetVersion() + " - " + title;
        reportViewer.LocalReport.DisplayName = title;
        // Only one data source is added, checked in this order; if all four lists are null, the
        // report is refreshed with none.
        if (logList != null)
        {
            reportViewer.LocalReport.DataSources.Add
                (new Microsoft.Reporting.WinForms.ReportDataSource(dataSetName, logList));
        }
        else if (logListLS != null)
        {
            reportViewer.LocalReport.DataSources.Add
                (new Microsoft.Reporting.WinForms.ReportDataSource(dataSetName, logListLS));
        }
        else if (logListErrorL != null)
        {
            reportViewer.LocalReport.DataSources.Add
                (new Microsoft.Reporting.WinForms.ReportDataSource(dataSetName, logListErrorL));
        }
        else if (logListErrorF != null)
        {
            reportViewer.LocalReport.DataSources.Add
                (new Microsoft.Reporting.WinForms.ReportDataSource(dataSetName, logListErrorF));
        }
        reportViewer.RefreshReport();
    }

    private sealed class PageSettingsBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // A type is accepted if it resolves and is a System.Drawing.Printing type from
            // PageSettings' assembly, a primitive, string, or an array of primitives. For example,
            // int[] passes, while string[] or object[] is rejected. An unresolvable name makes
            // GetType(…, false) return null and is rejected too, and the thrown exception ends
            // deserialization inside a catch in ReportForm_Load.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type != null &&
                ((type.Assembly == typeof(PageSettings).Assembly && type.Namespace == "System.Drawing.Printing") ||
                 type.IsPrimitive ||
                 type == typeof(string) ||
                 (type.IsArray && type.GetElementType().IsPrimitive)))
            {
                return type;
            }
            throw new SerializationException("Type not allowed: " + typeName);
        }
    }
}
