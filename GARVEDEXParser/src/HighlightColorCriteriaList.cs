/*
 * Wraps the list of highlight rules so the whole set is saved to and loaded from one XML file.
 * Both static methods log failures through GARVEDEX.Common.Debug.Error and report them by return
 * value instead of throwing.
 */
using System.Xml.Serialization;
using System;
using System.IO;

namespace GARVEDEX.Parser
{
    [Serializable]
    public class HighlightColorCriteriaList
    {
        /// <summary>
        /// A new set starts with an empty list rather than null.
        /// </summary>
        public HighlightColorCriteriaList()
        {
            this.HighlightCriteria = new System.Collections.Generic.List<HighlightColorCriteria>();
        }

        public System.Collections.Generic.List<HighlightColorCriteria> HighlightCriteria { get; set; }


        /// <summary>
        /// Reads the specified highlight criteria file.
        /// </summary>
        /// <param name="fname"></param>
        /// <returns></returns>
        public static HighlightColorCriteriaList Load(string fname)
        {
            // Any failure, from a missing file to malformed XML, is logged and yields null.
            HighlightColorCriteriaList x;
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(HighlightColorCriteriaList));
                using (var tr = new StreamReader(fname))
                {
                    x = (HighlightColorCriteriaList)xs.Deserialize(tr);
                    tr.Close();
                    return x;
                }
            }
            catch (Exception ex)
            {
                GARVEDEX.Common.Debug.Error(kh.kl.EL() + ex.Message); //can't show msg box from here, not from main thread. 
                return null;
            }
        }

        /// <summary>
        /// Unlike Filter.Save, this does not delete the old file first; the StreamWriter overwrites
        /// it, and any failure returns false.
        /// </summary>
        public static bool Save(string fname, HighlightColorCriteriaList p)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(HighlightColorCriteriaList));
                using (var tw = new StreamWriter(fname))
                {
                    xs.Serialize(tw, p);
                    tw.Close();
                }
            }
            catch (Exception ex)
            {

                GARVEDEX.Common.Debug.Error(kh.kl.El() + ex.Message); //can't show msg box from here, not from main thread. 
                return false;
            }
            return true;
        }
    }
}
