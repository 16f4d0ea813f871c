/*
 * Immutable pair of a criterion label and a numeric count, set in the constructor and exposed
 * through read-only properties.
 */
namespace GARVEDEX.Parser
{
	public class ReportXCriteria
	{
		private string criteria;
		private double count;

		public ReportXCriteria(string crit, double count)
		{
			this.criteria = crit;
			this.count = count;
		}

		public string Criteria
		{
			get
			{
				return this.criteria;
			}
		}

		public double Count
		{
			get
			{
				return count;
			}
		}
	}
}
