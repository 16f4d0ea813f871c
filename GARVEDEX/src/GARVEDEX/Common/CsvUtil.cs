/*
 * Turns dictionaries and sequences into comma-separated text, one row per key or item, with header
 * helpers that build the matching first line. Every value goes through FormatValue, so DateTime
 * values use the format given to the constructor and everything else uses ToString. Nested
 * dictionaries contribute their values, other non-string sequences contribute only their string
 * and primitive items, and ITuple items format themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace GARVEDEX.Common
{
    public class CsvUtil
    {
        /// <summary>
        /// Day-month-four-digit-year pattern used when the parameterless constructor is called.
        /// </summary>
        private string dateTimeFormat = "dd-MM-yyyy";

        public CsvUtil()
        {
        }

        public CsvUtil(string dateTimeFormat)
        {
            this.dateTimeFormat = dateTimeFormat;
        }

        private string FormatValue(object o)
        {
            if (o is DateTime)
                return ((DateTime)o).ToString(dateTimeFormat);
            else
                return o.ToString();
        }

        /// <summary>
        /// Each key starts its own row; a key whose value is a dictionary or a sequence is followed
        /// by the nested items on the same row.
        /// </summary>
        public string ConvertTo<K, V>(IDictionary<K, V> dict)
        {

            StringBuilder sb = new StringBuilder();

            foreach (K key in dict.Keys)
            {
                object val = dict[key];
                
                if ( val is IDictionary)
                {
                    sb.AppendFormat("{0},", FormatValue(key));
                    IDictionary nested = (IDictionary)val;
                    foreach (object nestedKey in nested.Keys)
                    {
                        sb.AppendFormat("{0},", FormatValue(nested[nestedKey]));
                    }
                    // Drops the comma after the last value; when the nested dictionary is empty
                    // this is the key's own comma, leaving just the key.
                    sb.Remove(sb.Length - 1, 1);
                    sb.AppendLine();
                }
                else                    
                if (val is System.Collections.IEnumerable && !(val is string))
                {
                    sb.AppendFormat("{0},", FormatValue(key));
                    foreach (object obj in (System.Collections.IEnumerable)val)
                    {
                        // Items that are neither strings nor primitives, such as decimal or
                        // DateTime, are skipped without a placeholder, so rows can have different
                        // column counts.
                        if (obj is string || obj.GetType().IsPrimitive)
                        {
                            sb.AppendFormat("{0},", FormatValue(obj));
                        }
                    }
                    sb.Remove(sb.Length - 1, 1);
                    sb.AppendLine();
                }
                else
                {
                    sb.AppendFormat("{0},{1}\r\n", FormatValue(key), FormatValue(val));
                }

               
            }

            return sb.ToString();
        }


        public string ConvertTo_Header<K, V>(IDictionary<K, V> dict,string firstColumn, string secondColumn, string thirdColumn,string forthColumn)
        {

            StringBuilder sb = new StringBuilder();

            // Every branch ends with break, so only the first key's value is examined, and an
            // empty dictionary gives an empty string.
            foreach (K key in dict.Keys)
            {
                object val = dict[key];
                if (val is IDictionary)
                {
                    sb.AppendFormat("{0},",firstColumn);
                    foreach (object nestedKey in ((IDictionary) val).Keys)
                    {
                        sb.AppendFormat("{0},",FormatValue(nestedKey));
                    }
                    sb.Remove(sb.Length - 1, 1);
                    sb.AppendLine();
                    break;
                }

                if (val is System.Collections.IEnumerable && !(val is string))
                {
                    sb.AppendFormat("{0},", firstColumn);
                    sb.Remove(sb.Length - 1, 1);
                    sb.AppendLine();
                    break;
                }

                // For plain values the header width depends on which optional names are non-blank:
                // a non-blank forthColumn gives four columns even if thirdColumn is blank.
                if (!string.IsNullOrWhiteSpace(forthColumn))
                {
                    sb.AppendFormat("{0},{1},{2},{3}\r\n", firstColumn, secondColumn,thirdColumn,forthColumn);
                    break;
                }
                if (!string.IsNullOrWhiteSpace(thirdColumn))
                {
                    sb.AppendFormat("{0},{1},{2}\r\n",firstColumn, secondColumn, thirdColumn);
                    break;
                }
                sb.AppendFormat("{0},{1}\r\n", firstColumn, secondColumn);
                break;
            }

            return sb.ToString();
        }


        public string ConvertTo<T>(IEnumerable<T> list)
        {
            StringBuilder sb = new StringBuilder();

            foreach (T t in list)
            {
                if (t is IDictionary)
                {
                    IDictionary dict = (IDictionary) t;
                    foreach (object key in dict.Keys)
                    {
                        sb.AppendFormat("{0},", FormatValue(dict[key]));
                    }
                    // The trailing-comma check covers the empty case: an empty dictionary leaves
                    // the builder empty or ending in a newline, nothing is removed, and a blank
                    // line is written.
                    if (sb.Length > 0 && sb[sb.Length - 1] == ',')
                        sb.Remove(sb.Length - 1, 1);
                    sb.AppendLine();
                }
                else
                    if (t is System.Collections.IEnumerable && !(t is string))
                    {
                        foreach (object obj in (System.Collections.IEnumerable) t)
                        {
                            if (obj is string || obj.GetType().IsPrimitive)
                            {
                                sb.AppendFormat("{0},", FormatValue(obj));
                            }
                        }
                        if (sb.Length > 0 && sb[sb.Length - 1] == ',')
                            sb.Remove(sb.Length - 1, 1);
                        sb.AppendLine();
                    }
                    else
                        if (t is ITuple)
                        {
                            ITuple tuple = (ITuple) t;
                            sb.AppendLine(tuple.CSV(dateTimeFormat));

                        }
                        else
                        {
                            sb.AppendFormat("{0}\r\n", FormatValue(t));
                        }
            }

            return sb.ToString();
        }


        /// <summary>
        /// The list is never read; the header depends only on which names are non-blank, e.g.
        /// ("Date","Hits",null,null) gives Date,Hits\r\n.
        /// </summary>
        public string ConvertTo_Header<T>(IEnumerable<T> list, string firstColumn, string secondColumn, string thirdColumn,string forthColumn)
        {
            if (!string.IsNullOrWhiteSpace(forthColumn))
            {
                return firstColumn + "," + secondColumn + "," + thirdColumn +"," + forthColumn + "\r\n";
            }

            if (!string.IsNullOrWhiteSpace(thirdColumn))
            {
                return firstColumn + "," + secondColumn + "," + thirdColumn + "\r\n";
            }

            // Unlike the dictionary overload, a blank firstColumn with blank third and fourth
            // names yields an empty string instead of a two-column line.
            if (!string.IsNullOrWhiteSpace(firstColumn))
            {
                    return firstColumn + "," + secondColumn + "\r\n";
            }

            return string.Empty;
        }
    }
}
