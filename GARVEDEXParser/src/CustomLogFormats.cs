//
// CustomLogFormat.cs: Holds information about a log format
//

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace GARVEDEX.Parser
{
	/// <summary>
	/// XmlSerializer writes the public LogFormats field; the static Filename is not part of the
	/// saved document.
	/// </summary>
	[Serializable]
	public class CustomLogFormats
	{
		public static string Filename;
		const string apachelogsviewFolder = "apachelogsview";
		/// <summary>
		/// Runs once before first use and joins the per-user ApplicationData folder, kh.kl.Eb() and
		/// kh.kl.EB(), giving a path one folder below ApplicationData.
		/// </summary>
		static CustomLogFormats()
		{
			Filename = kh.kl.EB();
			Filename = System.IO.Path.Combine(System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),kh.kl.Eb()),Filename);
		}
			
		public List<String> LogFormats = new List<String>();

		public CustomLogFormats()
		{
			
		}
		
		/// <summary>
		/// Linear scan with ordinal, case-sensitive equality: with "a" already stored, adding "a"
		/// returns false while "A" is added. Null or empty strings are refused.
		/// </summary>
		public bool AddToList(string s)
		{
	          if(string.IsNullOrEmpty(s))
	              return false;
	          bool passed = true;
	          foreach(string st in LogFormats)
	          {
				if(st == s)
				{
					passed = false;
					break;
				}	
	          }				          
	          if(passed)
	          {
	             LogFormats.Add(s);
	             return true;
	          }
	          return false;               
		}

		/// <summary>
		/// A missing file yields an empty instance without logging. Any other failure, including a
		/// document with a DTD, which Prohibit rejects, is logged and also yields an empty
		/// instance.
		/// </summary>
		public static CustomLogFormats Load(string fname)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(CustomLogFormats));
		
				using(StreamReader file = new StreamReader(fname))
				{
					XmlReaderSettings settings = new XmlReaderSettings();
					settings.DtdProcessing = DtdProcessing.Prohibit;
					settings.XmlResolver = null;
					CustomLogFormats c;
					using(XmlReader reader = XmlReader.Create(file, settings))
					{
						c = (CustomLogFormats)serializer.Deserialize(reader);
					}
					file.Close();
					return c;
				}
			}
			catch(FileNotFoundException)
			{
					return new CustomLogFormats();
			}
			catch(Exception ex)
			{
                Common.Debug.Error(kh.kl.EC()+ex.Message);
				return new CustomLogFormats();
			}
		}

		/// <summary>
		/// Overwrites an existing file. The target folder must already exist, otherwise
		/// StreamWriter throws and the method logs and returns false.
		/// </summary>
		public static bool Save( string fname, CustomLogFormats p)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(CustomLogFormats));
		
				using(StreamWriter file = new StreamWriter(fname))
				{
					serializer.Serialize(file, p);
					file.Close();
					return true;
				}
			}					
			catch (Exception ex)
			{
                Common.Debug.Error(kh.kl.Ec()+ex.Message);

				return false;
			}
		}
	}
}
