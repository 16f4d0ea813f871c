using System;
using System.IO;

namespace ApacheLogsView
{
    // GAP(7)
    public static class ReportLibrary
    {
        public const string LastReportRunFile = "GAP";

        public static Stream GetReport(string name)
        {
            throw new NotImplementedException("GAP(7)");
        }
    }
}
