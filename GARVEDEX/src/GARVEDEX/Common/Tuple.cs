/*
 * Tuple and TupleII hold three or four values of any types and turn them into one comma-separated
 * row through the ITuple contract, which CsvUtil.ConvertTo uses by calling CSV with its date
 * format. CSV() uses each value's default string form, while CSV(string) first passes each value
 * through a private FormatValue that applies the date format to DateTime values. Values are
 * written in order, Value1 first.
 */
using System;

namespace GARVEDEX.Common
{
    /// <summary>
    /// Three values that write themselves as one CSV row.
    /// </summary>
    [Serializable]
    public class Tuple<T, X, Y> : ITuple
    {
        public T Value1 { get; set; }
        public X Value2 { get; set; }

        public Y Value3 { get; set; }

        public Tuple()
        {
            Value1 = default(T);
            Value2 = default(X);
            Value3 = default(Y);
        }

        /// <summary>
        /// Argument order sets column order: Value1 becomes the first CSV field.
        /// </summary>
        public Tuple(T t, X x, Y y)
        {
            Value1 = t;
            Value2 = x;
            Value3 = y;
        }

        public string  CSV()
        {
            // Values are formatted without escaping or date formatting; a null value becomes
            // empty.
            return string.Format("{0},{1},{2}", Value1, Value2, Value3);
        }

        /// <summary>
        /// For example, values "GET", 12 and "/index" give "GET,12,/index"; only DateTime values
        /// differ from CSV().
        /// </summary>
        public string CSV(string dateFormat)
        {
            return string.Format("{0},{1},{2}", FormatValue( Value1,  dateFormat),
                 FormatValue(Value2, dateFormat), FormatValue(Value3, dateFormat));
        }

        /// <summary>
        /// Throws NullReferenceException for a null value, unlike CSV() without a format.
        /// </summary>
        private string FormatValue(object o, string dateTimeFormat)
        {
            // A nullable DateTime that holds a value boxes to a plain DateTime, so it also takes
            // the date format.
            if (o is DateTime)
                return ((DateTime) o).ToString(dateTimeFormat);
            else
                return o.ToString();
        }
    }

    /// <summary>
    /// Four-value version of Tuple, with the same CSV rules.
    /// </summary>
    [Serializable]
    public class TupleII<T, X, Y,Z> : ITuple
    {
        public T Value1 { get; set; }
        public X Value2 { get; set; }
        public Y Value3 { get; set; }
        public Z Value4 { get; set; }

        public TupleII()
        {
            Value1 = default(T);
            Value2 = default(X);
            Value3 = default(Y);
            Value4 = default(Z);
        }

        /// <summary>
        /// Column order follows argument order, as in Tuple.
        /// </summary>
        public TupleII(T t, X x, Y y,Z z)
        {
            Value1 = t;
            Value2 = x;
            Value3 = y;
            Value4 = z;
        }

        public string  CSV()
        {
            return string.Format("{0},{1},{2},{3}", Value1, Value2, Value3,Value4);
        }

        /// <summary>
        /// Each of the four values goes through FormatValue, so a null value throws here as it does
        /// in Tuple.
        /// </summary>
        public string CSV(string dateFormat)
        {
            return string.Format("{0},{1},{2},{3}",
                FormatValue(Value1, dateFormat),
                 FormatValue(Value2, dateFormat),
                 FormatValue(Value3, dateFormat),
                 FormatValue(Value4, dateFormat));
        }

        private string FormatValue(object o, string dateTimeFormat)
        {
            if (o is DateTime)
                return ((DateTime)o).ToString(dateTimeFormat);
            else
                return o.ToString();
        }
    }
}
