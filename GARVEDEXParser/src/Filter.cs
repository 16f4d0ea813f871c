/*
 * Holds one filter's settings for log lines, each text criterion paired with an
 * IncludeExcludeIgnore mode, and round-trips them through XmlSerializer. ValidFilter and the
 * public ValidRegex check a filter before use. ComputeStatusCode turns the Status text into a
 * numeric code range and may switch status filtering off, and CheckUnlocked clears the criteria
 * that depend on the unlocked flag. The public fields are the XML shape used by Load and Save, so
 * renaming a field changes the file format.
 */
using System.Xml.Serialization;
using System;
using System.IO;

namespace GARVEDEX.Parser
{
    [Serializable]
    public class Filter
    {
        public bool UniqueIPs;
        public string Status;
        public IncludeExcludeIgnore StatusInclude;
        public string IPAddress;
        public IncludeExcludeIgnore IPAddressInclude;
        public string Referer;
        public IncludeExcludeIgnore RefererInclude;
        public string Request;
        public IncludeExcludeIgnore RequestInclude;
        public string UserAgent;
        public IncludeExcludeIgnore UserAgentInclude;
        public string User;
        public IncludeExcludeIgnore UserInclude;
        public string VHost;
        public IncludeExcludeIgnore VHostInclude;
        public string RequestType;
        public IncludeExcludeIgnore RequestTypeInclude;
        public byte RequestTypeB;
        public System.DateTime DtStart;
        public System.DateTime DtEnd;
        public IncludeExcludeIgnore DtRangeInclude;


        /// <summary>
        /// True when at least one of the listed modes is not Ignore. UniqueIPs, RequestTypeB and
        /// the Status text are not consulted, so a filter with only UniqueIPs set returns false.
        /// </summary>
        public bool ValidFilter()
        {
            if ((this.StatusInclude == IncludeExcludeIgnore.Ignore) &&
                (this.IPAddressInclude == IncludeExcludeIgnore.Ignore) &&
                (this.RefererInclude == IncludeExcludeIgnore.Ignore) &&
                (this.RequestTypeInclude == IncludeExcludeIgnore.Ignore) &&
                (this.RequestInclude == IncludeExcludeIgnore.Ignore) &&
                (this.RefererInclude == IncludeExcludeIgnore.Ignore) &&
                (this.UserAgentInclude == IncludeExcludeIgnore.Ignore) &&
                (this.DtRangeInclude == IncludeExcludeIgnore.Ignore) &&
                (this.UserInclude == IncludeExcludeIgnore.Ignore) &&
                (this.VHostInclude == IncludeExcludeIgnore.Ignore))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compiles the pattern by matching it against an empty string. Null or empty patterns, and
        /// ones such as "(abc" that throw ArgumentException, count as invalid.
        /// </summary>
        private static bool ValidRegex(string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
            {
                return false;
            }
            try
            {
                System.Text.RegularExpressions.Regex.Match(string.Empty, pattern);
            }
            catch (ArgumentException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks only fields in a regex mode, in the order request, referer, user, vhost, user
        /// agent, IP. The first bad pattern sets error and stops the check, and text in plain
        /// Include mode is never compiled.
        /// </summary>
        public bool ValidRegex(out string error)
        {
            if (this.RequestInclude == IncludeExcludeIgnore.ExcludeRegex || this.RequestInclude == IncludeExcludeIgnore.IncludeRegex)
                if (!ValidRegex(this.Request))
                {
                    error = kh.kl.EE();
                    return false;
                }

            if (this.RefererInclude == IncludeExcludeIgnore.ExcludeRegex || this.RefererInclude == IncludeExcludeIgnore.IncludeRegex)
                if (!ValidRegex(this.Referer))
                {
                    error = kh.kl.Ee();
                    return false;
                }

            if (this.UserInclude == IncludeExcludeIgnore.ExcludeRegex || this.UserInclude == IncludeExcludeIgnore.IncludeRegex)
                if (!ValidRegex(this.User))
                {
                    error = kh.kl.EF();
                    return false;
                }

            if (this.VHostInclude == IncludeExcludeIgnore.ExcludeRegex || this.VHostInclude == IncludeExcludeIgnore.IncludeRegex)
                if (!ValidRegex(this.VHost))
                {
                    error = kh.kl.Ef();
                    return false;
                }

            if (this.UserAgentInclude == IncludeExcludeIgnore.ExcludeRegex || this.UserAgentInclude == IncludeExcludeIgnore.IncludeRegex)
                if (!ValidRegex(this.UserAgent))
                {
                    error = kh.kl.EG();
                    return false;
                }

            if (this.IPAddressInclude == IncludeExcludeIgnore.ExcludeRegex || this.IPAddressInclude == IncludeExcludeIgnore.IncludeRegex)
                if (!ValidRegex(this.IPAddress))
                {
                    error = kh.kl.Eg();
                    return false;
                }

            // Success leaves error as an empty string rather than null.
            error = string.Empty;
            return true;
        }


        /// <summary>
        /// Turns Status into an inclusive code range. Both outputs stay -1 when Status is null or
        /// empty, cannot be parsed, or is not found among the error codes.
        /// </summary>
        public void ComputeStatusCode(out int lowercode, out int uppercode)
        {
            var st = Status;
            bool ignoreStatus = false;
            lowercode = -1;
            uppercode = -1;
            if (string.IsNullOrEmpty(st))
            {
                return;
            }

            // Class form: only the first character is parsed, so text beginning with '4' gives 400
            // to 499. A non-digit first character makes TryParse yield 0, giving the range 0 to
            // 99.
            if (st.Contains(kh.kl.EH()))
            {
                st = st.Substring(0, 1);
                lowercode = 0;
                int.TryParse(st, out lowercode);
                lowercode = lowercode * 100;
                uppercode = lowercode + 99;
            }
            else
            {
                // These texts select the full 0 to 800 range and turn status filtering off at the
                // end. The Ei text gives the same range but leaves StatusInclude unchanged.
                if (st == string.Empty || st == kh.kl.Eh() || st == kh.kl.EI())
                {
                    lowercode = 0;
                    uppercode = 800;
                    ignoreStatus = true;
                }
                else if (st == kh.kl.Ei())
                {
                    lowercode = 0;
                    uppercode = 800;
                    ignoreStatus = false;
                }
                else
                {
                    // Error-log codes are 1-based positions in StatusToolStripCodes.ErrorCodes, so
                    // a match at index 3 gives 4 to 4, the numbering that the error-log colours in
                    // DummyListView switch on.
                    if (st.StartsWith(kh.kl.ED()))
                    {

                        for (int i = 0; i < StatusToolStripCodes.ErrorCodes.Length; i++)
                        {
                            if (StatusToolStripCodes.ErrorCodes[i] == st)
                            {
                                lowercode = i + 1;
                                uppercode = i + 1;
                                break;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // Exact code from the first three characters: '404 Not Found' gives
                            // 404 to 404. Text shorter than three characters, or not numeric,
                            // throws and returns with -1.
                            st = st.Substring(0, 3);
                            int i = System.Convert.ToInt32(st);
                            lowercode = i;
                            uppercode = i;
                        }
                        catch
                        {
                            return;
                        }
                    }
                }
            }
            // This changes StatusInclude on the object itself, so later ValidFilter calls see the
            // status criterion as ignored.
            if (ignoreStatus)
                this.StatusInclude = IncludeExcludeIgnore.Ignore;
        }

        /// <summary>
        /// The wide 1970 to 2100 span is also what CheckUnlocked restores. XmlSerializer calls this
        /// constructor, so fields missing from a file keep these defaults.
        /// </summary>
        public Filter()
        {
            this.DtStart = new System.DateTime(1970, 1, 1);
            this.DtEnd = new System.DateTime(2100, 1, 1);
        }

        /// <summary>
        /// When unlocked is false, resets the date range and the referer, request, user agent, user
        /// and vhost criteria to empty text and Ignore. Status, IP, request type and UniqueIPs are
        /// kept.
        /// </summary>
        public void CheckUnlocked(bool unlocked)
        {
            if (!unlocked)
            {
                this.DtStart = new System.DateTime(1970, 1, 1);
                this.DtEnd = new System.DateTime(2100, 1, 1);
                this.DtRangeInclude = IncludeExcludeIgnore.Ignore;
                this.Referer = string.Empty;
                this.RefererInclude = IncludeExcludeIgnore.Ignore;
                this.Request = string.Empty;
                this.RequestInclude = IncludeExcludeIgnore.Ignore;
                this.UserAgent = string.Empty;
                this.UserAgentInclude = IncludeExcludeIgnore.Ignore;
                this.User = string.Empty;
                this.UserInclude = IncludeExcludeIgnore.Ignore;
                this.VHost = string.Empty;                
                this.VHostInclude = IncludeExcludeIgnore.Ignore;
            }
        }

        /// <summary>
        /// Returns null on any failure, including a missing file, so callers must check the result
        /// before use.
        /// </summary>
        public static Filter Load(string fname)
        {
            Filter p;
            try
            {
                System.Xml.Serialization.XmlSerializer x = new XmlSerializer(typeof(Filter));
                using (var tr = new StreamReader(fname))
                {
                    p = (Filter)x.Deserialize(tr);
                    tr.Close();
                    return p;
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes any existing file first and ignores failures of that delete. A failure while
        /// writing returns false, and by then the earlier file has already been removed.
        /// </summary>
        public static bool Save(string fname, Filter f)
        {
            try
            {
                if (System.IO.File.Exists(fname))
                {
                    System.IO.File.Delete(fname);
                }
            }
            catch
            { }

            try
            {
                System.Xml.Serialization.XmlSerializer x = new XmlSerializer(typeof(Filter));
                using (var tw = new StreamWriter(fname))
                {
                    x.Serialize(tw, f);
                    tw.Close();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }

}
