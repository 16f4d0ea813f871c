/*
 * Immutable record pairing a request string with a criterion string and a date, all set once in
 * the constructor and exposed read-only.
 */
using System;

namespace GARVEDEX.Parser
{
	public class ReportCriteria
	{
		private string criteria;
		private string request;
		private DateTime date;

		public ReportCriteria(string req, string crit, DateTime dt)
		{
			this.request = req;
			this.criteria = crit;
			this.date = dt;
		}

		public string Criteria
		{
			get
			{
				return criteria;
			}
		}

		public string Request
		{
			get
			{
				return this.request;
			}
		}

		public DateTime DateT
		{
			get
			{
				return date;
			}
		}
	}
}
