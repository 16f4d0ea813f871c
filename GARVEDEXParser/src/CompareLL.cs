/*
 * Sorts LogLine records by one field chosen at construction, through the IComparer interface that
 * sorting routines accept. Compare switches on the stored criterion and returns -1, 0 or 1 for
 * numeric and date fields, or a string.Compare result for text fields. It then negates that result
 * when descending order was requested.
 */
using System;
using System.Collections.Generic;

namespace GARVEDEX.Parser
{
	public class CompareLL : IComparer<LogLine>
	{

		/// <summary>
		/// Chooses which LogLine field Compare reads; a criterion with no case in the switch leaves
		/// the result 0, so every pair compares equal.
		/// </summary>
		private LogLineCriteria criteria;

		private bool ascending = true;

		public CompareLL(LogLineCriteria compareWhat, bool ascending)
		{
			this.criteria = compareWhat;
			this.ascending = ascending;
		}

		/// <summary>
		/// Numeric fields use explicit greater and less tests, which give exactly 1 or -1 with no
		/// overflow for long and ulong values.
		/// </summary>
		public int Compare(LogLine x, LogLine y)
		{
			int num = 0;
			switch (this.criteria)
			{
				case LogLineCriteria.Size:
					{
						if (x.Size > y.Size)
						{
							num = 1;
						}
						else if (x.Size < y.Size)
						{
							num = -1;
						}
						break;
					}
				case LogLineCriteria.Country:
					{
						// Text fields other than Request use culture-sensitive comparison, where
						// null sorts before any string.
						num = string.Compare(x.country, y.country);
						break;
					}
				case LogLineCriteria.City:
					{
						num = string.Compare(x.city, y.city);
						break;
					}
				case LogLineCriteria.Referer:
					{
						num = string.Compare(x.referrer, y.referrer);
						break;
					}
				case LogLineCriteria.Request:
					{
						// Request is compared ordinally and ignoring case, so values that differ
						// only in letter case tie.
						num = string.Compare(x.Request, y.Request, StringComparison.OrdinalIgnoreCase);
						break;
					}
				case LogLineCriteria.UserAgent:
					{
						num = string.Compare(x.useragent, y.useragent);
						break;
					}
				case LogLineCriteria.User:
					{
						num = string.Compare(x.User, y.User);
						break;
					}
				case LogLineCriteria.TimeTaken:
					{
						if (x.timetaken > y.timetaken)
						{
							num = 1;
						}
						else if (x.timetaken < y.timetaken)
						{
							num = -1;
						}
						break;
					}
				case LogLineCriteria.Date:
					{
						if (x.DateT > y.DateT)
						{
							num = 1;
						}
						else if (x.DateT < y.DateT)
						{
							num = -1;
						}
						else
						{
							num = 0;
						}
						break;
					}
				case LogLineCriteria.StatusCode:
					{
						if (x.Code > y.Code)
						{
							num = 1;
						}
						else if (x.Code < y.Code)
						{
							num = -1;
						}
						break;
					}
				case LogLineCriteria.IP:
					{
						if (x.IPAddressL > y.IPAddressL)
						{
							num = 1;
						}
						else if (x.IPAddressL < y.IPAddressL)
						{
							num = -1;
						}
						break;
					}
				case LogLineCriteria.VirtualHost:
					{
						num = string.Compare(x.VHost, y.VHost);
						break;
					}
				case LogLineCriteria.BytesRec:
					{
						if (x.Bytes_Rec > y.Bytes_Rec)
						{
							num = 1;
						}
						else if (x.Bytes_Rec < y.Bytes_Rec)
						{
							num = -1;
						}
						break;
					}
				case LogLineCriteria.BytesSent:
					{
						if (x.Bytes_Sent > y.Bytes_Sent)
						{
							num = 1;
						}
						else if (x.Bytes_Sent < y.Bytes_Sent)
						{
							num = -1;
						}
						break;
					}
				case LogLineCriteria.BytesTran:
					{
						if (x.Bytes_Trans > y.Bytes_Trans)
						{
							num = 1;
						}
						else if (x.Bytes_Trans < y.Bytes_Trans)
						{
							num = -1;
						}
						break;
					}
			}
			// Descending order negates the result: sizes 10 and 20 give -1 ascending and 1
			// descending, and equal items stay 0.
			if (!this.ascending)
			{
				return num * -1;
			}
			return num;
		}
	}
}
