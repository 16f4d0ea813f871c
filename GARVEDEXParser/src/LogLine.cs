/*
 * Holds one parsed web server log entry: address, timestamp and zone offset, request, status,
 * size, identity and location fields, referrer, user agent, byte counters, extra fields and
 * display colours. Private fields cache three values on first read: the numeric IPv4 address, a
 * Base64 key from address and time, and a request-type code. Getters for logname, user and virtual
 * host return a placeholder for null. ToRawLogLine rebuilds a log text line from the stored
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Drawing;

namespace GARVEDEX.Parser
{
	[Serializable]
	public class LogLine
	{
		public string ipaddr;
		public DateTime dt;
		public string request;
		public int code;
		public long size;
		public int timeshift;
		private string logname;
		private string user;
		public string vhost;
		public int timetaken;
		public string country;   
		public string city;   
		public string referrer;
		public string useragent;
		/// <summary>
		///  Количество переданных байт
		/// </summary>
		private long bytesRec;
		/// <summary>
		/// Количество отправленных байт
		/// </summary>
		private long bytesSent;
		/// <summary>
		/// Количество переданных и отправленных байт суммарно
		/// </summary>
		private long bytesTrans;
		private List<string> additional;
		/// <summary>
		/// Cache for IPAddressL, where 0 means not yet computed.
		/// </summary>
		private ulong ipAddressNumber;
		/// <summary>
		/// Cache for UniqueTuple, where null means not yet built.
		/// </summary>
		private string uniqueTuple;
		/// <summary>
		/// Цвет IP адреса
		/// </summary>
		public Color IPAddressColor = Color.White;
		/// <summary>
		/// Цвет запроса
		/// </summary>
		public Color RequestColor = Color.White;
		/// <summary>
		/// Цвет юзер-агента
		/// </summary>
		public Color UserAgentColor = Color.White;
		/// <summary>
		/// Цвет реферера
		/// </summary>
		public Color ReferrerColor = Color.White;
		/// <summary>
		/// Cache for RType, where 0 means not yet classified.
		/// </summary>
		private byte requestType;
		/// <summary>
		/// Only the parameterless constructor reads this, so changing it affects instances created
		/// afterwards, not existing ones.
		/// </summary>
		public static bool DarkMode;

		public LogLine():base()
		{
			logname = null;
			user = null;
			referrer = null;
			useragent = null;
			additional = new List<string>();
			if (DarkMode)
			{
				IPAddressColor = Color.FromArgb(32, 32, 32);
				RequestColor = Color.FromArgb(32, 32, 32);
				UserAgentColor = Color.FromArgb(32, 32, 32);
				ReferrerColor = Color.FromArgb(32, 32, 32);
			}
		}

		public LogLine(string ipaddr, DateTime dt, string request, int code, int size, int timeshift, string logname, string user, string country):base()
		{
			// Trim needs ipaddr and request to be non-null; size is widened from int to long.
			this.ipaddr = ipaddr.Trim();
			this.dt = dt;
			this.request = request.Trim();
			this.code = code;
			this.size = size;
			this.timeshift = timeshift;
			this.logname = logname;
			this.user = user;
			// A null, empty or whitespace country is replaced by the default country.
			this.SetCountry(country);
			this.referrer = null;
			this.useragent = null;
			this.additional = new List<string>();
		}

		public LogLine(LogLine ll2):base()
		{
			ipaddr = ll2.ipaddr;
			dt = ll2.dt;
			request = ll2.request;
			code = ll2.code;
			size = ll2.size;
			timeshift = ll2.timeshift;
			logname = ll2.logname;
			user = ll2.user;
			country = ll2.country;
			referrer = ll2.referrer;
			useragent = ll2.useragent;
			// The extra fields go into a new list, so adding to one instance's list leaves the
			// other's unchanged.
			string[] str = new string[ll2.additional.Count];
			ll2.additional.CopyTo(str);
			additional = new List<string>(str);
		}

		public void SetCountry(string country)
		{
			if (string.IsNullOrWhiteSpace(country))
			{
				this.country = Strings.DefaultCountry();
				return;
			}
			this.country = country;
		}

		public string IPAddress
		{
			get
			{
				return ipaddr;
			}
		}

		private static ulong IPToNumber(string address)
		{
			IPAddress iPAddress;
			if (System.Net.IPAddress.TryParse(address, out iPAddress))
			{
				byte[] addressBytes = iPAddress.GetAddressBytes();
				return (ulong)addressBytes[0] << 24 | (ulong)((uint)(addressBytes[1] << 16)) | (ulong)((uint)(addressBytes[2] << 8)) | (ulong)addressBytes[3];
			}
			return 0;
		}

		public ulong IPAddressL
		{
			get
			{
				// An address that fails to parse yields 0, so it is parsed again on every read.
				if (ipAddressNumber == 0)
				{
					ipAddressNumber = LogLine.IPToNumber(ipaddr);
				}
				return ipAddressNumber;
			}
		}

		public DateTime DateT
		{
			get
			{
				return dt;
			}
		}

		public string Request
		{
			get
			{
				return request;
			}
		}

		public int Code
		{
			get
			{
				return code;
			}
		}

		public long Size
		{
			get
			{
				return size;
			}
		}

		public int Timeshift
		{
			get
			{
				return timeshift;
			}
		}

		/// <summary>
		/// A null logname reads as the NoValue placeholder, and the setter ignores that
		/// placeholder, so writing back a value read from the getter leaves the field null; User
		/// and VHost follow the same rule.
		/// </summary>
		public string Logname
		{
			get
			{
				if (this.logname == null)
				{
					return Strings.NoValue();
				}
				return this.logname;
			}
			set
			{
				if (value != Strings.NoValue())
				{
					this.logname = value;
				}
			}
		}

		public string City
		{
			get
			{
				return  this.city;
			}
			set
			{
                this.city= value;
			}
		}

		public string User
		{
			get
			{
				if (this.user == null)
				{
					return Strings.NoValue();
				}
				return this.user;
			}
			set
			{
				if (value != Strings.NoValue())
				{
					this.user = value;
				}
			}
		}

		public string VHost
		{
			get
			{
				if (this.vhost == null)
				{
					return Strings.NoValue();
				}
				return this.vhost;
			}
			set
			{
				if (value!= Strings.NoValue())
				{
					this.vhost = value;
				}
			}
		}

		public string Country
		{
			get
			{
				return country;
			}
		}

		public string CountryNC
		{
			get
			{
				if (this.country == null)
				{
					return string.Empty;
				}
				// Commas become dots only when the first comma is past index 0, so "A, B" gives
				// "A. B", while a string starting with a comma comes back unchanged.
				if (this.country.IndexOf(',') > 0)
				{
					return this.country.Replace(',', '.');

				}
				return this.country;
			}
		}

		public string Referrer
		{
			get
			{
				return referrer;
			}
		}

		public string UserAgent
		{
			get
			{
				return useragent;
			}
		}

		public long Bytes_Rec
		{
			get
			{
				return bytesRec;
			}
			set
			{
				bytesRec = value;
			}
		}

		public long Bytes_Sent
		{
			get
			{
				return bytesSent;
			}
			set
			{
				bytesSent = value;
			}
		}

		public long Bytes_Trans
		{
			get
			{
				return bytesTrans;
			}
			set
			{
				bytesTrans = value;
			}
		}

		public List<string> Additional
		{
			get
			{
				return additional;
			}
			set
			{
				additional = value;
			}
		}

		public void AddAdditional(string Add)
		{
			additional.Add(Add);
		}

		public string UniqueTuple
		{
			get
			{
				if (uniqueTuple == null)
				{
					// Built from the IP text followed by the formatted date, as ASCII bytes
					// encoded in Base64; later changes to ipaddr or dt do not alter the cached
					// key.
					string str = IPAddress + dt.ToString(Strings.UniqueTupleDateFormat());
					uniqueTuple = Convert.ToBase64String(Encoding.ASCII.GetBytes(str));
				}
				return uniqueTuple;
			}
		}

		public string ToRawLogLine()
		{
			// Codes above 10 produce the common or combined format; a code of 10 or less produces
			// the short format from date, user agent, referrer and request.
			if (this.code > 10)
			{
				// The common format is used only when both referrer and user agent are null; if
				// either is set, the combined format receives the other as null.
				if (this.referrer == null && this.useragent == null)
				{
					// The sign is chosen separately; the shift itself is printed without one.
					return string.Format(Strings.CommonLogFormat(), new object[] { this.ipaddr, Logname, User, dt.ToString(Strings.LogDateFormat(), System.Globalization.DateTimeFormatInfo.InvariantInfo), timeshift >= 0 ? Strings.PositiveTimeshiftSign() : Strings.NegativeTimeshiftSign(), timeshift, this.request, this.code, this.size });
				}
				return string.Format(Strings.CombinedLogFormat(), new object[] { this.ipaddr, Logname, User, dt.ToString(Strings.LogDateFormat(), System.Globalization.DateTimeFormatInfo.InvariantInfo), timeshift >= 0 ? Strings.PositiveTimeshiftSign() : Strings.NegativeTimeshiftSign(), timeshift, this.request, this.code, this.size, this.referrer, this.useragent });
			}
			else
			{
				return string.Format(Strings.ShortLogFormat(), dt.ToString(Strings.ShortLogDateFormat(), System.Globalization.DateTimeFormatInfo.InvariantInfo), useragent, referrer, request);
			}

		}

		public byte RType
		{
			get
			{
				if (this.requestType == 0)
				{
					if (this.request == null)
					{
						// A null request returns 9 without caching it, so a later read checks
						// again.
						return 9;
					}
					// Prefixes are tried in the order 1, 3, 2, 4 and the first match wins; 9 means
					// none matched.
					if (this.request.StartsWith(Strings.RequestPrefix1()))
					{
						this.requestType = 1;
					}
					else if (this.request.StartsWith(Strings.RequestPrefix3()))
					{
						this.requestType = 3;
					}
					else if (this.request.StartsWith(Strings.RequestPrefix2()))
					{
						this.requestType = 2;
					}
					else if (this.request.StartsWith(Strings.RequestPrefix4()))
					{
						this.requestType = 4;
					}
					else
					{
						this.requestType = 9;
					}
					return requestType;
				}
				else
				{
					return requestType;
				}
			}
		}
	}
}
