/*
 * Maps IP address strings to country codes, and optionally city names, using a MaxMind GeoIP2
 * database opened once in the constructor. The constructor sizes the caches from application
 * settings or the process bitness, builds two lookup tables from the static ShortName and LongName
 * arrays, and picks a database file. It looks in the application-data folder first, then the
 * assembly folder, and falls back from city data to country data. getCountryName and
 * getCountryCityName each check their own dictionary cache first, answer two address prefixes
 * without the database, query the reader otherwise, and normalize the country through
 * GetCountryCode. Every outcome, failures included, is stored in the cache, so an address is not
 * looked up again until the cache is wiped by size or by ClearCache.
 */
using MaxMind.GeoIP2;
using MaxMind.GeoIP2.Model;
using MaxMind.GeoIP2.Responses;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GARVEDEX.Parser
{
    /// <summary>
    /// This class takes an IP address and will return the 2-4 letter code for the country
    /// it belongs to.
    /// </summary>
    public class IP2Country : IDisposable
    {
        private const string mmdbFileName = "GeoLite2-Country.mmdb";

        /// <summary>
        /// Country code
        /// </summary>
        private Dictionary<string, string> IPCache;
        /// <summary>
        /// Country and City, item1 is city, item2 is country
        /// </summary>
        private Dictionary<string, Tuple<string, string>> CityIPCache;

        private const string LongNATo = "N/A";

        /// <summary>
        /// The constructor pairs ShortName[i] with LongName[i], so the order here defines the
        /// pairing. Static initializers run in declaration order, so this array must stay declared
        /// above LongName, which reads it.
        /// </summary>
        internal static string[] ShortName = new string[]
            {
                #region Country Names
                Locale.UNK,Locale.A1,Locale.A2,Locale.O1,
                Locale.AD,Locale.AE,Locale.AF,Locale.AG,Locale.AI,Locale.AL,
                Locale.AM,Locale.AO,Locale.AP,Locale.AQ,Locale.AR,Locale.AS,
                Locale.AT,Locale.AU,Locale.AW,Locale.AX,Locale.AZ,Locale.BA,
                Locale.BB,Locale.BD,Locale.BE,Locale.BF,Locale.BG,Locale.BH,
                Locale.BI,Locale.BJ,Locale.BL,Locale.BM,Locale.BN,Locale.BO,
                Locale.BQ,Locale.BR,Locale.BS,Locale.BT,Locale.BV,
                Locale.BW,Locale.BY,Locale.BZ,Locale.CA,
                Locale.CC,Locale.CD,Locale.CF,Locale.CG,Locale.CH,Locale.CI,
                Locale.CK,Locale.CL,Locale.CM,Locale.CN,Locale.CO,Locale.CR,
                Locale.CS,Locale.CU,Locale.CV,Locale.CW,Locale.CX,Locale.CY,
                Locale.CZ,Locale.DE,Locale.DJ,Locale.DK,Locale.DM,Locale.DO,
                Locale.DZ,Locale.EC,Locale.EE,Locale.EG,Locale.EH,Locale.ER,
                Locale.ES,Locale.ET,Locale.EU,Locale.FI,Locale.FJ,
                Locale.FK,Locale.FM,Locale.FO,Locale.FR,Locale.FX,Locale.GA,
                Locale.GB,Locale.GD,Locale.GE,Locale.GF,Locale.GG,Locale.GH,
                Locale.GI,Locale.GL,Locale.GM,Locale.GN,Locale.GP,Locale.GQ,
                Locale.GR,Locale.GS,Locale.GT,Locale.GU,Locale.GW,Locale.GY,
                Locale.HK,Locale.HM,Locale.HN,Locale.HR,Locale.HT,Locale.HU,
                Locale.ID,Locale.IE,Locale.IL,Locale.IM,Locale.IN,Locale.IO,
                Locale.IQ,Locale.IR,Locale.IS,Locale.IT,Locale.JE,Locale.JM,
                Locale.JO,Locale.JP,Locale.KE,Locale.KG,Locale.KH,Locale.KI,
                Locale.KM,Locale.KN,Locale.KP,
                Locale.KR,Locale.KW,Locale.KY,Locale.KZ,Locale.LA,Locale.LB,
                Locale.LC,Locale.LI,Locale.LK,Locale.LR,Locale.LS,Locale.LT,
                Locale.LU,Locale.LV,Locale.LY,Locale.MA,Locale.MC,Locale.MD,
                Locale.ME,Locale.MF,Locale.MG,Locale.MH,Locale.MK,Locale.ML,
                Locale.MM,Locale.MN,Locale.MO,Locale.MP,Locale.MQ,Locale.MR,
                Locale.MS,Locale.MT,Locale.MU,Locale.MV,Locale.MW,Locale.MX,
                Locale.MY,Locale.MZ,Locale.NA,Locale.NC,
                Locale.NE,Locale.NF,Locale.NG,Locale.NI,Locale.NL,Locale.NO,
                Locale.NP,Locale.NR,Locale.NU,Locale.NZ,Locale.OM,Locale.PA,
                Locale.PE,Locale.PF,Locale.PG,Locale.PH,Locale.PK,Locale.PL,
                Locale.PM,Locale.PN,Locale.PR,Locale.PS,Locale.PT,Locale.PW,
                Locale.PY,Locale.QA,Locale.RE,Locale.RO,Locale.RS,Locale.RU,
                Locale.RW,Locale.SA,Locale.SB,Locale.SC,Locale.SD,Locale.SE,
                Locale.SG,Locale.SH,Locale.SI,Locale.SJ,Locale.SK,Locale.SL,
                Locale.SM,Locale.SN,Locale.SO,Locale.SR,Locale.SS,Locale.ST,
                Locale.SU,Locale.SV,Locale.SX,Locale.SY,Locale.SZ,
                Locale.TC,Locale.TD,Locale.TF,Locale.TG,Locale.TH,Locale.TJ,
                Locale.TK,Locale.TL,Locale.TM,Locale.TN,Locale.TO,Locale.TP,
                Locale.TR,Locale.TT,Locale.TV,Locale.TW,Locale.TZ,Locale.UA,
                Locale.UG,Locale.UM,Locale.US,Locale.UY,Locale.UZ,
                Locale.VA,Locale.VC,Locale.VE,Locale.VG,Locale.VI,Locale.VN,
                Locale.VU,Locale.WF,Locale.WS,Locale.YE,Locale.YT,Locale.ZA,
                Locale.ZM,Locale.ZW
                #endregion
            };

        /// <summary>
        /// Index-aligned copy of ShortName where only A1, A2 and O1 get descriptive names and every
        /// other entry is the code itself. Each lambda is wrapped in a Func and invoked at once so
        /// a switch with early returns can be used inside Select.
        /// </summary>
        internal static string[] LongName =
            ShortName.Select(c => new System.Func<string>(() =>
                {// Country Name Universal
                    switch (c)
                    {
                        case Locale.A1: return "Anonymous Proxy";
                        case Locale.A2: return "Satellite Provider";
                        case Locale.O1: return "Other";
                    }
                    return c;
                })()
            ).ToArray();

        /// <summary>
        /// S2L maps each ShortName entry to its LongName and L2S maps back. Both are filled once in
        /// the constructor and not changed afterwards.
        /// </summary>
        private Dictionary<string, string> S2L;
        /// <summary>
        /// Keys are LongName values, so GetCountryCode finds an ISO code here only when it equals
        /// one of those strings.
        /// </summary>
        private Dictionary<string, string> L2S;
        /// <summary>
        /// Stays null when loading failed. Lookups then throw inside their try blocks and cache
        /// UNK.
        /// </summary>
        private DatabaseReader reader;
        private bool winform;
        /// <summary>
        /// IP Location Data ?
        /// </summary>
        public readonly bool CityData;

        private bool disposed;

        /// <summary>
        /// Upper bound on entries per cache before it is wiped. Every constructor path overwrites
        /// this initial value.
        /// </summary>
        private readonly int nCachedIPMax = 30000;

        public IP2Country(bool winform, bool cityInformation)
        {
            var nCachedIP =
            ConfigurationManager.AppSettings[ConfigKey.NCachedIP];

            if (!string.IsNullOrWhiteSpace(nCachedIP))
            {
                // TryParse writes 0 for a non-numeric value, which the next check raises to 10000.
                // For example "500" also becomes 10000, while "50000" is kept.
                int.TryParse(nCachedIP, out nCachedIPMax);
                if (nCachedIPMax < 1000)
                {
                    nCachedIPMax = 10000;
                }

                Trace.Write(
                    ConfigKey.NCachedIP + nCachedIPMax.ToString());
            }
            else
            {
                // With no setting, a 32-bit process (pointer size 4) gets 9000 entries and a
                // 64-bit one 30000.
                if (IntPtr.Size == 4)
                {
                    nCachedIPMax = 9000;
                }
                else
                {
                    nCachedIPMax = 30000;
                }
            }

            this.CityData = cityInformation;
            this.winform = winform;
            S2L = new Dictionary<string, string>();
            L2S = new Dictionary<string, string>();
            // Dictionary.Add throws on a duplicate key, so ShortName entries and LongName values
            // must each be unique or construction fails.
            for (var i = 0; i < ShortName.Length; i++)
            {
                S2L.Add(ShortName[i], LongName[i]);
                L2S.Add(LongName[i], ShortName[i]);
            }

            string db = null;
            var path = Path.Combine(
                System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.ApplicationData),
                    ConfigKey.FolderName);

            if (cityInformation)
            {
                db = Path.Combine(path, ConfigKey.MmdbName);
            }
            else
            {
                db = Path.Combine(path, ConfigKey.MmdbNameLite);
            }

            // When the chosen file is missing from the application-data folder, the assembly
            // folder is tried. If the city file is missing there too, the country file in the
            // assembly folder is used and CityData is turned off, so callers should read CityData
            // rather than trust the constructor argument.
            if (!File.Exists(db))
            {
                path = Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);

                if (cityInformation)
                {
                    db = Path.Combine(path, ConfigKey.MmdbName);
                    if (!File.Exists(db))
                    {
                        // swap
                        db = Path.Combine(path, ConfigKey.MmdbNameLite);
                        this.CityData = false;
                        // The local flag is reset as well so the loading code below treats this as
                        // the country database.
                        cityInformation = false;
                    }
                }
                else
                {
                    db = Path.Combine(path, ConfigKey.MmdbNameLite);
                }
            }

            // try to load db
            try
            {
                // A 32-bit process always memory-maps the file. A 64-bit process loads the city
                // database fully into memory with FileAccessMode.Memory and memory-maps the
                // country one.
                if (IntPtr.Size == 4)
                {
                    reader =
                    new DatabaseReader(db, MaxMind.Db.FileAccessMode.MemoryMapped);
                }
                else
                {
                    if (cityInformation)
                    {
                        reader =
                            new DatabaseReader(
                                db, MaxMind.Db.FileAccessMode.Memory);
                    }
                    else
                    {
                        reader =
                            new DatabaseReader(
                                db, MaxMind.Db.FileAccessMode.MemoryMapped);
                    }
                }

                Trace.Write(reader.Metadata);
            }
            catch (FileNotFoundException)
            {
                // A missing file is reported, and the object is still constructed with a null
                // reader instead of throwing.
                Trace.Write(ConfigKey.MmdbNotFound);

                if (winform)
                {
                    Process.Start(
                        Path.Combine(
                            Path.GetDirectoryName(
                                Process.GetCurrentProcess().MainModule.FileName),
                                    ConfigKey.GeoLiteUrl));
                }
                else
                {
                    Console.WriteLine(ConfigKey.MmdbNotFound);
                    Console.WriteLine(ConfigKey.GeoLiteUrl);
                }

                reader = null;
            }
            catch (Exception)
            {
                // Any other load error is only traced, and construction still succeeds with a null
                // reader.
                Trace.Write(ConfigKey.UnexpectedLoading);
                reader = null;
            }

            // The caches are created after the try so they exist even when the reader failed to
            // load.
            IPCache = new Dictionary<string, string>();
            CityIPCache = new Dictionary<string, Tuple<string, string>>();
        }

        /// <summary>
        /// Tries to find the country and city that this IP belongs to.
        /// </summary>
        /// <param name="ip">The IP address to get the country and city for</param>
        /// <param name="country">The country, or UNK in case of failure</param>
        /// <param name="city">The city, or UNK in case of failure</param>
        public void getCountryCityName(
            string ip, out string country, out string city)
        {
            // ip must not be null, because ContainsKey throws ArgumentNullException here, outside
            // the try. A hit returns at once, including UNK results stored for earlier failures.
            if (CityIPCache.ContainsKey(ip))
            {
                var cached = CityIPCache[ip];
                city = cached.Item1;
                country = cached.Item2;
                return;
            }

            try
            {
                // The cache is wiped entirely rather than trimmed once it holds more than
                // nCachedIPMax entries.
                if (CityIPCache.Count > nCachedIPMax)
                {
                    CityIPCache.Clear();
                }

                // Only the "192.168." and "127." prefixes skip the database lookup. These are plain
                // string prefix tests. Any other address, private or not, goes to the reader.
                if (ip.StartsWith("192.168."))
                {
                    city = Locale.UNK;
                    country = Locale.UNK;
                    CityIPCache.Add(ip, Tuple.Create<string, string>(Locale.UNK, Locale.UNK));
                }
                else if (ip.StartsWith("127."))
                {
                    city = Locale.UNK;
                    country = Locale.UNK;
                    CityIPCache.Add(ip, Tuple.Create<string, string>(Locale.UNK, Locale.UNK));
                }
                else
                {
                    // Any exception from this call, including the one raised when reader is null,
                    // goes to the catch below and is cached as UNK.
                    var response = reader.City(ip);
                    if (response == null)
                    {
                        city = Locale.UNK;
                        country = Locale.UNK;
                        CityIPCache.Add(ip, Tuple.Create<string, string>(Locale.UNK, Locale.UNK));
                    }
                    else
                    {
                        // GetCountryCode returns either a code found in L2S, the continent name, UNK, or the
                        // database's own country name.
                        country = GetCountryCode(response.Country, response.Continent);

                        // A missing city name still caches the resolved country with city UNK, so
                        // a country-only answer is not looked up again either.
                        if (response.City != null && response.City.Name != null)
                        {
                            city = response.City.Name;
                            // Guards against a double Add.
                            if (!CityIPCache.ContainsKey(ip))
                            {
                                CityIPCache.Add(ip, Tuple.Create<string, string>(city, country));
                            }
                        }
                        else
                        {
                            city = Locale.UNK;
                            if (!CityIPCache.ContainsKey(ip))
                            {
                                CityIPCache.Add(ip, Tuple.Create<string, string>(city, country));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                CityIPCache.Add(ip, Tuple.Create<string, string>(Locale.UNK, Locale.UNK));
                city = Locale.UNK;
                country = Locale.UNK;
            }
        }

        /// <summary>
        /// Tries to find the two character country code that this IP belongs to.
        /// </summary>
        /// <param name="ip">The IP address to get the country code for</param>
        /// <returns>
        /// Two character string that is the code of the country this IP belongs
        /// to or UNK in case of failure.
        /// </returns>
        public string getCountryName(string ip)
        {
            // This cache is separate from CityIPCache, so results from getCountryCityName are not
            // visible here and vice versa.
            if (IPCache.ContainsKey(ip))
            {
                return IPCache[ip];
            }

            try
            {
                // Same clear-all policy as the city cache.
                if (IPCache.Count > nCachedIPMax)
                {
                    IPCache.Clear();
                }

                if (ip.StartsWith("192.168."))
                {
                    IPCache.Add(ip, Locale.UNK);
                    return Locale.UNK;
                }

                if (ip.StartsWith("127."))
                {
                    IPCache.Add(ip, Locale.UNK);
                    return Locale.UNK;
                }

                var response = reader.Country(ip);
                // An empty response is cached as UNK like the prefix cases.
                if (response == null)
                {
                    IPCache.Add(ip, Locale.UNK);
                    return Locale.UNK;
                }

                var c = GetCountryCode(response.Country, response.Continent);

                IPCache.Add(ip, c);
                return c;
            }
            catch (Exception)
            {
                IPCache.Add(ip, Locale.UNK);
                return Locale.UNK;
            }
        }

        /// <summary>
        /// Resolves the country in three steps. With no ISO code it uses the continent name, or UNK
        /// when there is no continent. An ISO code found among the LongName keys of L2S maps to its
        /// ShortName entry. Any other ISO code returns the database's country name, so the result
        /// is not always a short code. c is read without a null check, and both callers catch the
        /// resulting exception.
        /// </summary>
        private string GetCountryCode(Country c, Continent t)
        {
            string country;
            if (c.IsoCode == null)
            {
                if (t != null)
                {
                    country = t.Name;
                }
                else
                {
                    country = Locale.UNK;
                }
            }
            else if (L2S.ContainsKey(c.IsoCode))
            {
                country = L2S[c.IsoCode];
            }
            else
            {
                country = c.Name;
            }

            return country;
        }

        /// <summary>
        /// Empties both caches while the reader and the lookup tables stay loaded.
        /// </summary>
        public void ClearCache()
        {
            IPCache.Clear();
            CityIPCache.Clear();
        }

        /// <summary>
        /// Converts a two character country code into the full country name
        /// </summary>
        /// <param name="s">Two character code of country</param>
        /// <returns>Full length name of the Country</returns>
        public string ShortNameToLong(string s)
        {
            // A code outside ShortName yields String.Empty, not UNK.
            if (S2L.ContainsKey(s))
            {
                return S2L[s];
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Disposes the reader without nulling the field or setting the disposed flag.
        /// </summary>
        public void Close()
        {
            if (reader != null)
                reader.Dispose();
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. The reader is released and nulled
        /// only on the disposing path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // clean
                    if (reader != null)
                        reader.Dispose();
                    reader = null;
                }

                disposed = true;
            }
        }

        public void Dispose()
        {
            // Takes the disposing path so the reader is released.
            this.Dispose(true);
        }
    }
}
