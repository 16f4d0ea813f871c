/*
 * Sets up the report viewer when it loads. It reads the report definition for _ReportRes from
 * ReportLibrary in local processing mode, restores page settings saved in a binary file in the
 * data folder when that file exists, sets the window and report titles, attaches one data list and
 * refreshes. PageSettingsBinder limits which types the deserializer may build from that file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using GARVEDEX.ReportLibrary;
using DevExpress.XtraEditors.Repository;
using Microsoft.Reporting.WinForms;
using System.Reflection;

namespace ApacheLogsView
{
    public sealed partial class ReportViewerForm : Form
    {
        private void reportViewer1_Load(object sender, EventArgs e)
        {
            // The stream is disposed as soon as LoadReportDefinition has read it.
            using (Stream rs = ReportLibrary.GetReport(_ReportRes))
            {
                reportViewer1.ProcessingMode = ProcessingMode.Local;
                reportViewer1.LocalReport.LoadReportDefinition(rs);
            }

            var filename = Path.Combine(Utilities.GetDataFolder(), ReportLibrary.LastReportRunFile);
            if (File.Exists(filename))
            {
                try
                {
                    // Failures while reading the saved settings are only traced, and the report is
                    // still shown with default page settings.
                    using (var s = new FileStream(filename, FileMode.Open))
                    {
                        var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        formatter.Binder = new PageSettingsBinder();
                        PageSettings lastRun = null;
                        lastRun = formatter.Deserialize(s) as PageSettings;
                        if (lastRun != null)
                        {
                            reportViewer1.SetPageSettings(lastRun);
                        }
                    }
                }
                catch (System.Runtime.Serialization.SerializationException secx)
                {
                    Trace.WriteLine("Couldn't deserialize PageSettings: " + secx.Message);
                }
                catch
                {
                    Trace.WriteLine("Couldn't deserialize PageSettings");
                }
            }

            Text = "Report: " + AppInfo.GetTitle() + ": " + rTitle;
            reportViewer1.LocalReport.DisplayName = rTitle;
            // Only one data source is added, tried in this order: myUAList, myLines, myErrorLines,
            // myStatsList. Each uses reportDataSetName, and if all are null no source is added.
            if (myUAList != null)
            {
                this.reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(reportDataSetName, myUAList));
            }
            else if (myLines != null)
            {
                this.reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(reportDataSetName, myLines));
            }
            else if (myErrorLines != null)
            {
                this.reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(reportDataSetName, myErrorLines));
            }
            else if (myStatsList != null)
            {
                this.reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(reportDataSetName, myStatsList));
            }

            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Only lets the saved page settings types be read back.
        /// </summary>
        private sealed class PageSettingsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Both names are checked by prefix. The comma in "System.Drawing," requires that
                // exact assembly name, so an assembly name such as "System.Drawing.Common, ..." is
                // refused.
                if (typeName != null && assemblyName != null &&
                    typeName.StartsWith("System.Drawing.Printing.", StringComparison.Ordinal) &&
                    assemblyName.StartsWith("System.Drawing,", StringComparison.Ordinal))
                {
                    // The true argument makes GetType throw when the name does not exist in that
                    // assembly.
                    return typeof(PageSettings).Assembly.GetType(typeName, true);
                }

                // A refused type raises SerializationException, which the load handler catches and
                // traces.
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }
    }
}
