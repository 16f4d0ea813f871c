/*
 * Holds the settings and loaded state for one log source, and turns its format string into one
 * LogLineComponents value per column. ResetFormats (also called by the three-argument constructor)
 * stores the format, picks a starting split character and clears both cached arrays. Formats then
 * splits the format into tokens, may change split, and rejoins quoted and bracketed pieces.
 * LLC_Formats reads Formats and maps each token to a component, sometimes overwriting dateParse.
 * Fields without XmlIgnore are the ones XmlSerializer writes; setting format directly leaves the
 * caches stale, because only ResetFormats clears them.
 */
using kh;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace GARVEDEX.Parser {
	[Serializable]
	public class LoggerInfo {

		/// <summary>
		/// Used only by ResetFormats to count the non-empty pieces of the format, so runs of the
		/// separator count as one gap.
		/// </summary>
		static string[] spaceSplit = new string[] { kl.ED() };
		
		public string filename;
		public RemoteInfo remoteInfo;
		public string format;
		/// <summary>
		/// LLC_Formats may replace this with null, with kl.ix(), or with a pattern built by
		/// ToDateFormat, depending on which time tokens the format holds.
		/// </summary>
		public string dateParse = kl.JH();
		public double adjustTimeHours;

		public bool readAll = true;

		/// <summary>
		/// The character Formats split on, and the one it uses to rejoin merged pieces.
		/// ResetFormats sets it before Formats runs, and Formats may replace it.
		/// </summary>
		public char split = ' ';
		
		[XmlIgnore]
		public bool compressed;
		[XmlIgnore]
		public DateTime dtStart = DateTime.Now;
		[XmlIgnore]
		public DateTime dtEnd = DateTime.Now;
		[XmlIgnore]
		public List<LogLine> loglines = new List<LogLine>();

		/// <summary>
		/// The three-argument constructor sets 1, 2, 4 or 5 when the format matches one of four
		/// fixed strings exactly; otherwise it stays 0.
		/// </summary>
		public int logtype;

		[XmlIgnore]
		public string strdtstart = string.Empty;

		public HighlightColorCriteriaList Highlight;

		/// <summary>
		/// Null until Formats first runs, and reset to null by ResetFormats.
		/// </summary>
		[XmlIgnore]
		private string[] formatTokens;

		[XmlIgnore]
		public string[] Formats {
			get {
				if (formatTokens != null) { return formatTokens; }

				// The first split uses whatever character ResetFormats chose. Each fallback runs
				// only while the previous try gave at most one token. If none gives more, split
				// ends as '|' and the whole format is a single token.
				formatTokens = format.Split(split);
				if (formatTokens.Length <= 1) { split = '\t'; formatTokens = format.Split(split); }
				if (formatTokens.Length <= 1) { split = '\t'; formatTokens = format.Split(new string[] { kl.Im() }, StringSplitOptions.RemoveEmptyEntries); }
				if (formatTokens.Length <= 1) { split = ';'; formatTokens = format.Split(split); }
				if (formatTokens.Length <= 1) { split = ','; formatTokens = format.Split(split); }
				if (formatTokens.Length <= 1) { split = '|'; formatTokens = format.Split(split); }

				// The removal of kl.IN() is skipped when the format is space-separated.
				if (split != ' ') {
					for (int i = 0; i < formatTokens.Length; i++) { formatTokens[i] = formatTokens[i].Replace(kl.IN(), string.Empty); }
				}

				//now check all "
				for (int i = 0; i < formatTokens.Length; i++) {
					// A token with an odd number of double quotes absorbs only its right-hand
					// neighbour, joined with split, and that neighbour is blanked. For example,
					// with split ' ', ["\"a", "b\"", "c"] becomes ["\"a b\"", "", "c"]; the blank
					// is dropped at the end.
					if (formatTokens[i].Count(a => a == '"') % 2 != 0 && formatTokens.Length - 1 >= i + 1) {
						formatTokens[i] = formatTokens[i] + split + formatTokens[i + 1];
						formatTokens[i + 1] = string.Empty;
					}
				}
				//check [] -> [10/Jan/2010:11:16:03
				int pass = 0;
				// Two passes. In each pass, a token with '[' but no ']' takes in one more piece,
				// so a bracketed value can span up to three pieces. For example, ["[a", "b]", "x"]
				// becomes ["[a b]", "x", ""].
				while (pass++ < 2) {
					for (int i = 0; i < formatTokens.Length; i++) {
						if (formatTokens[i].IndexOf('[') >= 0 && formatTokens[i].IndexOf(']') < 0 && formatTokens.Length - 1 >= i + 1) {
							formatTokens[i] = formatTokens[i] + split + formatTokens[i + 1];
							formatTokens[i + 1] = string.Empty;
							// Shifting the rest left moves the next unread token into i+1, which
							// the loop checks next, and leaves a blank at the end.
							for (int j = i + 1; j < formatTokens.Length - 1; j++) {
								formatTokens[j] = formatTokens[j + 1];
							}
							formatTokens[formatTokens.Length - 1] = string.Empty;
						}
					}
				}
				//check backslash and cleanup
				var l = new List<string>();
				// Drops the blanks left by merging and trims spaces and backslashes from both ends
				// of each token.
				for (int i = 0; i < formatTokens.Length; i++) {
					if (!string.IsNullOrEmpty(formatTokens[i])) { l.Add(formatTokens[i].Trim(new char[] { ' ', '\\' })); }
				}
				formatTokens = l.ToArray();
				return formatTokens;
			}
		}

		/// <summary>
		/// Applies fixed replacements in order, so later ones see the output of earlier ones; two
		/// different sources map to the same kl.JE(). It then trims wrapper characters, including a
		/// lowercase 't', from both ends.
		/// </summary>
		private static string ToDateFormat(string token) {
			token = token.Replace(kl.iZ(), kl.JA());
			token = token.Replace(kl.IR(), kl.fK());
			token = token.Replace(kl.Ja(), kl.JB());
			token = token.Replace(kl.iy(), kl.Jb());
			token = token.Replace(kl.JC(), kl.Jc());
			token = token.Replace(kl.Iu(), kl.JD());
			token = token.Replace(kl.Jd(), kl.JE());
			token = token.Replace(kl.Je(), kl.JE());
			token = token.Replace(kl.IW(), kl.JF());
			token = token.Replace(kl.Jf(), kl.JG());
			token = token.Trim(new char[] { '%', '{', '}', '"', 't', '\\', '[', ']' });
			return token;
		}

		[XmlIgnore]
		public bool addReferer;
		[XmlIgnore]
		public bool addUserAgent;
		/// <summary>
		/// Built in parallel with formatTokens, so index i in both arrays describes the same
		/// column.
		/// </summary>
		[XmlIgnore]
		private LogLineComponents[] llcFormats;

		[XmlIgnore]
		public LogLineComponents[] LLC_Formats {
			get {
				if (llcFormats != null) { return llcFormats; }
				// Reading Formats fills formatTokens and can change split, so llcFormats ends up the
				// same length as formatTokens and the loop below can index both arrays with the same i.
				llcFormats = new LogLineComponents[Formats.Length];

				for (int i = 0; i < formatTokens.Length; i++) {
					// A token that opens with a quote but does not end with kl.In() loses its
					// outer quotes. The trimmed value is written back, so Formats also returns it
					// afterwards.
					if (formatTokens[i].IndexOf('"') == 0 && !formatTokens[i].EndsWith(kl.In())) { formatTokens[i] = formatTokens[i].Trim(new char[] { '"' }); }
					string c = formatTokens[i];
					// The first exact match wins, and each branch moves on with continue. Several
					// spellings map to the same component.
					if (c == kl.IO()) { llcFormats[i] = LogLineComponents.HOST; continue; }
					if (c == kl.IX()) { llcFormats[i] = LogLineComponents.HOST; continue; }
					if (c == kl.Io()) { llcFormats[i] = LogLineComponents.HOST; continue; }
					if (c == kl.ia()) { llcFormats[i] = LogLineComponents.HOST_PORT; continue; }
					if (c == kl.ib()) { llcFormats[i] = LogLineComponents.HOST2; continue; }
					if (c == kl.iF()) { llcFormats[i] = LogLineComponents.HOSTXFF; continue; }
					if (c == kl.iG()) { llcFormats[i] = LogLineComponents.HOSTXFF2; continue; }
					if (c == kl.ig()) { llcFormats[i] = LogLineComponents.HOSTXFF2; continue; }
					if (c == kl.@if()) { llcFormats[i] = LogLineComponents.HOSTXFF; continue; }
					if (c == kl.IP()) { llcFormats[i] = LogLineComponents.LOGNAME; continue; }
					if (c == kl.Ip()) { llcFormats[i] = LogLineComponents.USER; continue; }
					if (c == kl.IQ()) { llcFormats[i] = LogLineComponents.TIME; continue; }
					if (c == kl.Ix()) { llcFormats[i] = LogLineComponents.TIME_Quotes; continue; }
					// These two cases also change dateParse. Tokens are handled left to right, so
					// the last token that sets dateParse decides its value.
					if (c == kl.iB()) { llcFormats[i] = LogLineComponents.TIME_UNIVERSAL; dateParse = null; continue; }
					if (c == kl.iH()) { llcFormats[i] = LogLineComponents.TIME_Brackets; dateParse = kl.ix(); continue; }
					if (c == kl.Iq()) { llcFormats[i] = LogLineComponents.REQUEST1; continue; }
					if (c == kl.iC()) { llcFormats[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.iI()) { llcFormats[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.IY()) { llcFormats[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.IR()) { llcFormats[i] = LogLineComponents.REQUEST1; continue; }
					if (c == kl.Iy()) { llcFormats[i] = LogLineComponents.REQUEST_ADD; continue; }
					if (c == kl.Ir()) { llcFormats[i] = LogLineComponents.REQUEST1; continue; }
					if (c == kl.ic()) { llcFormats[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.IZ()) { llcFormats[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.IS()) { llcFormats[i] = LogLineComponents.STATUS; continue; }
					if (c == kl.ij()) { llcFormats[i] = LogLineComponents.STATUS2; continue; }
					if (c == kl.Iz()) { llcFormats[i] = LogLineComponents.STATUS2; continue; }
					if (c == kl.Is()) { llcFormats[i] = LogLineComponents.SIZE; continue; }
					if (c == kl.iD()) { llcFormats[i] = LogLineComponents.SIZE; continue; }
					if (c == kl.IT()) { llcFormats[i] = LogLineComponents.SIZE; continue; }
					if (c == kl.It()) { llcFormats[i] = LogLineComponents.BYTESREC; continue; }
					if (c == kl.IU()) { llcFormats[i] = LogLineComponents.BYTESSENT; continue; }
					if (c == kl.Iu()) { llcFormats[i] = LogLineComponents.BYTESTRAN; continue; }
					if (c == kl.ik()) { llcFormats[i] = LogLineComponents.REFERER_NQ; continue; }
					if (c == kl.iN()) { llcFormats[i] = LogLineComponents.USERAGENT_NQ; continue; }
					if (c == kl.iQ()) { llcFormats[i] = LogLineComponents.Unknown; continue; }
					if (c == kl.@in()) { llcFormats[i] = LogLineComponents.Unknown; continue; }
					if (c == kl.iR()) { llcFormats[i] = LogLineComponents.REFERER; continue; }
					if (c == kl.iq()) { llcFormats[i] = LogLineComponents.USERAGENT; continue; }
					if (c == kl.iO()) { llcFormats[i] = LogLineComponents.REFERER; continue; }
					if (c == kl.iS()) { llcFormats[i] = LogLineComponents.USERAGENT; continue; }
					if (c == kl.IV() || c == kl.Iv()) { llcFormats[i] = LogLineComponents.VIRTUALHOST; continue; }
					if (c == kl.IW()) { llcFormats[i] = LogLineComponents.TIMETAKEN; continue; }
					if (c == kl.Iw()) { llcFormats[i] = LogLineComponents.TIMETAKEN_MS; continue; }
					if (c == kl.iA()) { llcFormats[i] = LogLineComponents.TIMETAKEN_COMB; continue; }
					if (c == kl.id()) { llcFormats[i] = LogLineComponents.DATE; continue; }
					if (c == kl.iE()) { llcFormats[i] = LogLineComponents.TIME; continue; }
					if (c == kl.@is()) { llcFormats[i] = LogLineComponents.DATE; continue; }
					if (c == kl.iT()) { llcFormats[i] = LogLineComponents.TIME; continue; }
					if (c == kl.iu()) { llcFormats[i] = LogLineComponents.REQUEST1; continue; }
					if (c == kl.ii()) { llcFormats[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.iL()) { llcFormats[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.iv()) { llcFormats[i] = LogLineComponents.REQUEST3; continue; }
					if (c == kl.il()) { llcFormats[i] = LogLineComponents.USER; continue; }
					if (c == kl.iW()) { llcFormats[i] = LogLineComponents.VIRTUALHOST; continue; }
					if (c == kl.io()) { llcFormats[i] = LogLineComponents.HOST; continue; }
					if (c == kl.ie()) { llcFormats[i] = LogLineComponents.HOST; continue; }
					if (c == kl.iJ()) { llcFormats[i] = LogLineComponents.HOST; continue; }
					if (c == kl.iP()) { llcFormats[i] = LogLineComponents.USERAGENT; continue; }
					if (c == kl.iM()) { llcFormats[i] = LogLineComponents.REFERER; continue; }
					if (c == kl.ih()) { llcFormats[i] = LogLineComponents.SIZE; continue; }
					if (c == kl.iV()) { llcFormats[i] = LogLineComponents.STATUS; continue; }
					if (c == kl.it()) { llcFormats[i] = LogLineComponents.TIMETAKEN; continue; }
					if (c == kl.im()) { llcFormats[i] = LogLineComponents.TIMETAKEN_MS; continue; }
					if (c == kl.iU()) { llcFormats[i] = LogLineComponents.HOST; continue; }
					if (c == kl.iw()) { llcFormats[i] = LogLineComponents.HOST; continue; }
					if (c == kl.iX()) { llcFormats[i] = LogLineComponents.HOST; continue; }
					if (c == kl.ip()) { llcFormats[i] = LogLineComponents.Unknown; continue; }
					if (c == kl.ir()) { llcFormats[i] = LogLineComponents.UnknownQuotes; continue; }
					if (c == kl.iK()) { llcFormats[i] = LogLineComponents.HOST; continue; }

					// Tokens that matched nothing fall through here. A token starting with kl.In()
					// becomes DateSimpleQuotes, with a pattern built from it, only if it holds
					// kl.iY() and one of three markers; otherwise it becomes UnknownQuotes.
					if (formatTokens[i].StartsWith(kl.In())) {
						if (formatTokens[i].IndexOf(kl.iY()) >= 0) {
							if (formatTokens[i].IndexOf(kl.iy()) >= 0 || formatTokens[i].IndexOf(kl.IW()) >= 0 || formatTokens[i].IndexOf(kl.iZ()) >= 0) {
								dateParse = ToDateFormat(formatTokens[i]);
								llcFormats[i] = LogLineComponents.DateSimpleQuotes; continue;
							}
						}
						llcFormats[i] = LogLineComponents.UnknownQuotes;
					}
					else {
						// Unquoted tokens may hold kl.iY() or kl.iz(). Here kl.iy() counts only
						// after position 0. A token that fails these checks becomes Unknown.
						if (formatTokens[i].IndexOf(kl.iY()) >= 0 || formatTokens[i].IndexOf(kl.iz()) >= 0) {
							if (formatTokens[i].IndexOf(kl.iy()) > 0 || formatTokens[i].IndexOf(kl.IW()) >= 0 || formatTokens[i].IndexOf(kl.iZ()) >= 0) {
								dateParse = ToDateFormat(formatTokens[i]);
								llcFormats[i] = LogLineComponents.DateSimple; continue;
							}
						}
						llcFormats[i] = LogLineComponents.Unknown;
					}
				}
				return llcFormats;
			}

		}

		[XmlIgnore]
		public long log_position;
		[XmlIgnore]
		public DummyListView lv;
		[XmlIgnore]
		public Filter filter;
		[XmlIgnore]
		public bool partialLoaded;


		/// <summary>
		/// XmlSerializer needs this public parameterless constructor. It sets format without
		/// calling ResetFormats, so split keeps its field default ' ' unless the XML supplies one.
		/// </summary>
		public LoggerInfo() {
			log_position = 0;
			loglines = new List<LogLine>();
			format = kl.Jh();
		}

		/// <summary>
		/// Like the default constructor, but also stores the file name and start position and sets
		/// logtype to 0 explicitly.
		/// </summary>
		public LoggerInfo(string f, long lp) {
			filename = f;
			log_position = lp;
			loglines = new List<LogLine>();
			format = kl.Jh();
			logtype = 0;
		}

		/// <summary>
		/// ResetFormats stores the argument in this.format, so the logtype checks below compare the
		/// text exactly as it was passed in.
		/// </summary>
		public LoggerInfo(string f, long lp, string format) {
			filename = f;
			log_position = lp;
			loglines = new List<LogLine>();
			ResetFormats(format);

			if (this.format == kl.JI()) { logtype = 1; }
			else if (this.format == kl.Ji()) { logtype = 2; }
			else if (this.format == kl.JJ()) { logtype = 4; }
			else if (this.format == kl.Jj()) { logtype = 5; }
		}

		/// <summary>
		/// A format longer than 10 characters that splits into at most three non-empty pieces on
		/// spaceSplit is taken as not space-separated. Split becomes ',', or '\t' if the kl.Jg()
		/// split also gives at most three pieces. Formats still falls back further if the chosen
		/// character gives one token.
		/// </summary>
		public void ResetFormats(string formats) {
			split = ' ';
			format = formats;
			if (format.Length > 10 && format.Split(spaceSplit, StringSplitOptions.RemoveEmptyEntries).Length <= 3) {
				split = ',';
				if (format.Split(new string[] { kl.Jg() }, StringSplitOptions.RemoveEmptyEntries).Length <= 3) { split = '\t'; }
			}
			// Both caches must be cleared, because LLC_Formats returns its own cache without
			// checking formatTokens and would otherwise keep components for the old format.
			formatTokens = null;
			llcFormats = null;
		}
		
	}
		
}
