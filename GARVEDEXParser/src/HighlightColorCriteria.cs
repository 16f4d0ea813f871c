/*
 * A single highlight rule: a colour with a column, a match mode and criteria text, stored in a
 * form XmlSerializer can write. The colour is saved only as the integer colorCode and rebuilt as a
 * Color on demand, while the ipAddresses cache is kept out of the file.
 */
namespace GARVEDEX.Parser
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;


    [Serializable]
    public class HighlightColorCriteria
    {
        /// <summary>
        /// Cache for ColorCode; Color.Empty means it has not been built yet.
        /// </summary>
        private System.Drawing.Color color = Color.Empty;

        /// <summary>
        /// This constructor also runs on deserialization, so ipAddresses is a fresh, empty
        /// dictionary right after loading.
        /// </summary>
        public HighlightColorCriteria()
        {
            this.Criteria = null;
            this.ColorCode = Color.Empty;
            this.IncludeType = IncludeExcludeIgnore.Ignore;
            this.ipAddresses = new System.Collections.Generic.Dictionary<string, int>();
        }

        public int colorCode { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color ColorCode
        {
            // Builds the Color from colorCode on first read. A colorCode of 0 gives transparent
            // black, which is not Color.Empty, so that result is cached too.
            get
            {
                if (this.color == Color.Empty)
                {
                    this.color = Color.FromArgb(this.colorCode);
                }
                return this.color;
            }
            set
            {
                // Assigning Color.Empty keeps the old colorCode but clears the cache. After
                // setting Red and then Empty, reading ColorCode gives Red again, rebuilt from its
                // ARGB value.
                if (value != Color.Empty)
                {
                    this.colorCode = value.ToArgb();
                }
                this.color = value;
            }
        }

        public string Criteria { get; set; }

        public IncludeExcludeIgnore IncludeType { get; set; }

        public LogLineCriteria Column { get; set; }
        /// <summary>
        /// IP Addresses and cache (Dictionary) entries
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.Dictionary<string, int> ipAddresses { get; set; }


        /// <summary>
        /// Returns the mode text, column text and criteria, in that order. Columns other than the
        /// four listed, and modes other than Include and IncludeRegex, both get the kh.kl.Ej()
        /// text.
        /// </summary>
        public string[] Describe()
        {
            string columnText = null;
            string modeText = null;

            switch (this.Column)
            {
                case LogLineCriteria.Request:
                    columnText = kh.kl.EE();
                    break;
                case LogLineCriteria.Referer:
                    columnText = kh.kl.EJ();
                    break;
                case LogLineCriteria.UserAgent:
                    columnText = kh.kl.EG();
                    break;
                case LogLineCriteria.IP:
                    columnText = kh.kl.Eg();
                    break;
                default:
                    columnText = kh.kl.Ej();
                    break;
            }

            switch (this.IncludeType)
            {
                case IncludeExcludeIgnore.Include:
                    modeText = kh.kl.EK();
                    break;
                case IncludeExcludeIgnore.IncludeRegex:
                    modeText = kh.kl.Ek();
                    break;
                default:
                    modeText = kh.kl.Ej();
                    break;
            }

            return new string[] { modeText, columnText, this.Criteria };
        }
    }

}
