using kh;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace GARVEDEX.Parser {
	[Serializable]
	public class LoggerInfo {

		static string[] spaceSplit = new string[] { kl.ED() };
		
		public string filename;
		public RemoteInfo remoteInfo;
		public string format;
		public string dateParse = kl.JH();
		public double adjustTimeHours;

		public bool readAll = true;

		public char split = ' ';
		
		[XmlIgnore]
		public bool compressed;
		[XmlIgnore]
		public DateTime dtStart = DateTime.Now;
		[XmlIgnore]
		public DateTime dtEnd = DateTime.Now;
		[XmlIgnore]
		public List<LogLine> loglines = new List<LogLine>();

		public int logtype;

		[XmlIgnore]
		public string strdtstart = string.Empty;

		public HighlightColorCriteriaList Highlight;

		[XmlIgnore]
		private string[] lz;

		[XmlIgnore]
		public string[] Formats {
			get {
				// The token array is built once and cached; ResetFormats clears it so a new format
				// string is split again.
				if (lz != null) { return lz; }

				// Splits with the current separator first and, whenever fewer than two tokens
				// result, tries tab, a string separator, ';', ',' and '|' in turn; split keeps the
				// last one tried, so reading Formats can change split.
				lz = format.Split(split);
				if (lz.Length <= 1) { split = '\t'; lz = format.Split(split); }
				if (lz.Length <= 1) { split = '\t'; lz = format.Split(new string[] { kl.Im() }, StringSplitOptions.RemoveEmptyEntries); }
				if (lz.Length <= 1) { split = ';'; lz = format.Split(split); }
				if (lz.Length <= 1) { split = ','; lz = format.Split(split); }
				if (lz.Length <= 1) { split = '|'; lz = format.Split(split); }

				// Only applies when the separator is not a space.
				if (split != ' ') {
					for (int i = 0; i < lz.Length; i++) { lz[i] = lz[i].Replace(kl.IN(), string.Empty); }
				}

				//now check all "
				for (int i = 0; i < lz.Length; i++) {
					// A token with an odd number of quote characters is joined to the next token
					// with the separator between them, and the next slot is emptied. For example,
					// a quoted token split at an inner separator is rejoined here.
					if (lz[i].Count(a => a == '"') % 2 != 0 && lz.Length - 1 >= i + 1) {
						lz[i] = lz[i] + split + lz[i + 1];
						lz[i + 1] = string.Empty;
					}
				}
				//check [] -> [10/Jan/2010:11:16:03
				int pass = 0;
				// Runs twice so that a bracket opened in one token and closed two tokens later is
				// still joined.
				while (pass++ < 2) {
					for (int i = 0; i < lz.Length; i++) {
						// A token with '[' but no ']' is joined to the next token, and the rest of
						// the array is shifted left by one so that the tail slot becomes empty.
						if (lz[i].IndexOf('[') >= 0 && lz[i].IndexOf(']') < 0 && lz.Length - 1 >= i + 1) {
							lz[i] = lz[i] + split + lz[i + 1];
							lz[i + 1] = string.Empty;
							for (int j = i + 1; j < lz.Length - 1; j++) {
								lz[j] = lz[j + 1];
							}
							lz[lz.Length - 1] = string.Empty;
						}
					}
				}
				//check backslash and cleanup
				var l = new List<string>();
				// Empty slots left by the joins are dropped, so Formats can be shorter than the
				// raw split. Each kept token loses leading and trailing spaces and backslashes.
				for (int i = 0; i < lz.Length; i++) {
					if (!string.IsNullOrEmpty(lz[i])) { l.Add(lz[i].Trim(new char[] { ' ', '\\' })); }
				}
				lz = l.ToArray();
				return lz;
			}
		}

		/// <summary>
		/// Rewrites a date pattern token through a fixed set of replacements, then trims the
		/// wrapper characters around it; the result is stored in dateParse.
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
		[XmlIgnore]
		private LogLineComponents[] ma;

		[XmlIgnore]
		public LogLineComponents[] LLC_Formats {
			get {
				if (ma != null) { return ma; }
				// Reading Formats fills lz and can change split, so ma ends up the same length as
				// lz and the loop below can index both arrays with the same i.
				ma = new LogLineComponents[Formats.Length];

				for (int i = 0; i < lz.Length; i++) {
					// Strips quotes from a token that starts with a quote, unless it ends with the
					// string tested here.
					if (lz[i].IndexOf('"') == 0 && !lz[i].EndsWith(kl.In())) { lz[i] = lz[i].Trim(new char[] { '"' }); }
					string c = lz[i];
					// The first match wins and the loop continues with the next token, so an
					// earlier line here takes priority if two tests match the same token.
					if (c == kl.IO()) { ma[i] = LogLineComponents.HOST; continue; }
					if (c == kl.IX()) { ma[i] = LogLineComponents.HOST; continue; }
					if (c == kl.Io()) { ma[i] = LogLineComponents.HOST; continue; }
					if (c == kl.ia()) { ma[i] = LogLineComponents.HOST_PORT; continue; }
					if (c == kl.ib()) { ma[i] = LogLineComponents.HOST2; continue; }
					if (c == kl.iF()) { ma[i] = LogLineComponents.HOSTXFF; continue; }
					if (c == kl.iG()) { ma[i] = LogLineComponents.HOSTXFF2; continue; }
					if (c == kl.ig()) { ma[i] = LogLineComponents.HOSTXFF2; continue; }
					if (c == kl.@if()) { ma[i] = LogLineComponents.HOSTXFF; continue; }
					if (c == kl.IP()) { ma[i] = LogLineComponents.LOGNAME; continue; }
					if (c == kl.Ip()) { ma[i] = LogLineComponents.USER; continue; }
					if (c == kl.IQ()) { ma[i] = LogLineComponents.TIME; continue; }
					if (c == kl.Ix()) { ma[i] = LogLineComponents.TIME_Quotes; continue; }
					// These two entries also set dateParse, overriding any pattern taken from the
					// format or from an earlier token.
					if (c == kl.iB()) { ma[i] = LogLineComponents.TIME_UNIVERSAL; dateParse = null; continue; }
					if (c == kl.iH()) { ma[i] = LogLineComponents.TIME_Brackets; dateParse = kl.ix(); continue; }
					if (c == kl.Iq()) { ma[i] = LogLineComponents.REQUEST1; continue; }
					if (c == kl.iC()) { ma[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.iI()) { ma[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.IY()) { ma[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.IR()) { ma[i] = LogLineComponents.REQUEST1; continue; }
					if (c == kl.Iy()) { ma[i] = LogLineComponents.REQUEST_ADD; continue; }
					if (c == kl.Ir()) { ma[i] = LogLineComponents.REQUEST1; continue; }
					if (c == kl.ic()) { ma[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.IZ()) { ma[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.IS()) { ma[i] = LogLineComponents.STATUS; continue; }
					if (c == kl.ij()) { ma[i] = LogLineComponents.STATUS2; continue; }
					if (c == kl.Iz()) { ma[i] = LogLineComponents.STATUS2; continue; }
					if (c == kl.Is()) { ma[i] = LogLineComponents.SIZE; continue; }
					if (c == kl.iD()) { ma[i] = LogLineComponents.SIZE; continue; }
					if (c == kl.IT()) { ma[i] = LogLineComponents.SIZE; continue; }
					if (c == kl.It()) { ma[i] = LogLineComponents.BYTESREC; continue; }
					if (c == kl.IU()) { ma[i] = LogLineComponents.BYTESSENT; continue; }
					if (c == kl.Iu()) { ma[i] = LogLineComponents.BYTESTRAN; continue; }
					if (c == kl.ik()) { ma[i] = LogLineComponents.REFERER_NQ; continue; }
					if (c == kl.iN()) { ma[i] = LogLineComponents.USERAGENT_NQ; continue; }
					if (c == kl.iQ()) { ma[i] = LogLineComponents.Unknown; continue; }
					if (c == kl.@in()) { ma[i] = LogLineComponents.Unknown; continue; }
					if (c == kl.iR()) { ma[i] = LogLineComponents.REFERER; continue; }
					if (c == kl.iq()) { ma[i] = LogLineComponents.USERAGENT; continue; }
					if (c == kl.iO()) { ma[i] = LogLineComponents.REFERER; continue; }
					if (c == kl.iS()) { ma[i] = LogLineComponents.USERAGENT; continue; }
					if (c == kl.IV() || c == kl.Iv()) { ma[i] = LogLineComponents.VIRTUALHOST; continue; }
					if (c == kl.IW()) { ma[i] = LogLineComponents.TIMETAKEN; continue; }
					if (c == kl.Iw()) { ma[i] = LogLineComponents.TIMETAKEN_MS; continue; }
					if (c == kl.iA()) { ma[i] = LogLineComponents.TIMETAKEN_COMB; continue; }
					if (c == kl.id()) { ma[i] = LogLineComponents.DATE; continue; }
					if (c == kl.iE()) { ma[i] = LogLineComponents.TIME; continue; }
					if (c == kl.@is()) { ma[i] = LogLineComponents.DATE; continue; }
					if (c == kl.iT()) { ma[i] = LogLineComponents.TIME; continue; }
					if (c == kl.iu()) { ma[i] = LogLineComponents.REQUEST1; continue; }
					if (c == kl.ii()) { ma[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.iL()) { ma[i] = LogLineComponents.REQUEST2; continue; }
					if (c == kl.iv()) { ma[i] = LogLineComponents.REQUEST3; continue; }
					if (c == kl.il()) { ma[i] = LogLineComponents.USER; continue; }
					if (c == kl.iW()) { ma[i] = LogLineComponents.VIRTUALHOST; continue; }
					if (c == kl.io()) { ma[i] = LogLineComponents.HOST; continue; }
					if (c == kl.ie()) { ma[i] = LogLineComponents.HOST; continue; }
					if (c == kl.iJ()) { ma[i] = LogLineComponents.HOST; continue; }
					if (c == kl.iP()) { ma[i] = LogLineComponents.USERAGENT; continue; }
					if (c == kl.iM()) { ma[i] = LogLineComponents.REFERER; continue; }
					if (c == kl.ih()) { ma[i] = LogLineComponents.SIZE; continue; }
					if (c == kl.iV()) { ma[i] = LogLineComponents.STATUS; continue; }
					if (c == kl.it()) { ma[i] = LogLineComponents.TIMETAKEN; continue; }
					if (c == kl.im()) { ma[i] = LogLineComponents.TIMETAKEN_MS; continue; }
					if (c == kl.iU()) { ma[i] = LogLineComponents.HOST; continue; }
					if (c == kl.iw()) { ma[i] = LogLineComponents.HOST; continue; }
					if (c == kl.iX()) { ma[i] = LogLineComponents.HOST; continue; }
					if (c == kl.ip()) { ma[i] = LogLineComponents.Unknown; continue; }
					if (c == kl.ir()) { ma[i] = LogLineComponents.UnknownQuotes; continue; }
					if (c == kl.iK()) { ma[i] = LogLineComponents.HOST; continue; }

					// A token that matches no known name can still be a date pattern. When it
					// contains the marker characters, its text becomes dateParse; otherwise the
					// column is marked unknown, or unknown in quotes for a quoted token.
					if (lz[i].StartsWith(kl.In())) {
						if (lz[i].IndexOf(kl.iY()) >= 0) {
							if (lz[i].IndexOf(kl.iy()) >= 0 || lz[i].IndexOf(kl.IW()) >= 0 || lz[i].IndexOf(kl.iZ()) >= 0) {
								dateParse = ToDateFormat(lz[i]);
								ma[i] = LogLineComponents.DateSimpleQuotes; continue;
							}
						}
						ma[i] = LogLineComponents.UnknownQuotes;
					}
					else {
						if (lz[i].IndexOf(kl.iY()) >= 0 || lz[i].IndexOf(kl.iz()) >= 0) {
							// This index test uses > 0, while the quoted branch above uses >= 0,
							// so here a match at position 0 does not count.
							if (lz[i].IndexOf(kl.iy()) > 0 || lz[i].IndexOf(kl.IW()) >= 0 || lz[i].IndexOf(kl.iZ()) >= 0) {
								dateParse = ToDateFormat(lz[i]);
								ma[i] = LogLineComponents.DateSimple; continue;
							}
						}
						ma[i] = LogLineComponents.Unknown;
					}
				}
				return ma;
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


		public LoggerInfo() {
			log_position = 0;
			loglines = new List<LogLine>();
			format = kl.Jh();
		}

		public LoggerInfo(string f, long lp) {
			filename = f;
			log_position = lp;
			loglines = new List<LogLine>();
			format = kl.Jh();
			logtype = 0;
		}

		public LoggerInfo(string f, long lp, string format) {
			filename = f;
			log_position = lp;
			loglines = new List<LogLine>();
			ResetFormats(format);

			// logtype is set only when the whole format string equals one of these values;
			// otherwise it keeps its default of 0.
			if (this.format == kl.JI()) { logtype = 1; }
			else if (this.format == kl.Ji()) { logtype = 2; }
			else if (this.format == kl.JJ()) { logtype = 4; }
			else if (this.format == kl.Jj()) { logtype = 5; }
		}

		/// <summary>
		/// Guesses the separator from the format string. A string longer than 10 characters that
		/// gives three or fewer space-separated tokens is taken to be comma-separated, or
		/// tab-separated if the comma-style split also gives three or fewer. The cached arrays are
		/// cleared so that both properties rebuild from the new format.
		/// </summary>
		public void ResetFormats(string formats) {
			split = ' ';
			format = formats;
			if (format.Length > 10 && format.Split(spaceSplit, StringSplitOptions.RemoveEmptyEntries).Length <= 3) {
				split = ',';
				if (format.Split(new string[] { kl.Jg() }, StringSplitOptions.RemoveEmptyEntries).Length <= 3) { split = '\t'; }
			}
			lz = null;
			ma = null;
		}
		
	}
		
}
