using System;

namespace ApacheLogsView
{
    /// <summary>
    /// One value of a report series: the series Name, its Date and a Count. Reports keep them in
    /// a Dictionary keyed by DateTime and hand the values to the report as its data set.
    /// </summary>
    public class ReportCount
    {
        public DateTime Date { get; set; }
        public string Name { get; set; }
        public long Count { get; set; }
    }

    /// <summary>
    /// Hits (or bytes) of one series, such as a status code class, on one date.
    /// </summary>
    public class StatusCodesCount : ReportCount
    {
        public StatusCodesCount()
        {
        }

        public StatusCodesCount(DateTime date)
        {
            Date = date;
        }
    }

    /// <summary>
    /// Bytes sent in one period; Count is the number of lines that added to it.
    /// </summary>
    public class BandwidthCount : ReportCount
    {
        public long Bandwidth { get; set; }

        public BandwidthCount(DateTime date, long bandwidth)
        {
            Date = date;
            Bandwidth = bandwidth;
        }

        public void IncrementBW(long bytes)
        {
            Bandwidth += bytes;
            Count++;
        }
    }

    /// <summary>
    /// Time taken in one hour. Made from one line, so Count starts at one; IncrementTT adds a
    /// further line to the TT total and to Count.
    /// </summary>
    public class TimeTakenCount : ReportCount
    {
        public long TT { get; set; }

        public TimeTakenCount(DateTime date, int timeTaken)
        {
            Date = date;
            TT = timeTaken;
            Count = 1;
        }

        public void IncrementTT(int timeTaken)
        {
            TT += timeTaken;
            Count++;
        }
    }
}
