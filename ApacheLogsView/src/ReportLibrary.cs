using System.IO;
using System.Reflection;

namespace ApacheLogsView
{
    /// <summary>
    /// The report definitions (.rdlc) embedded in the program under the names of the REP_
    /// constants, e.g. "ApacheLogsView.RepHitsMonth.rdlc".
    /// </summary>
    public static class ReportLibrary
    {
        /// <summary>The report definition of that name, or null when the program has none.</summary>
        public static Stream GetReport(string name)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
        }
    }
}
