/*
 * Keeps the application's user settings as public fields that XmlSerializer writes to and reads
 * back from prefs.xml in an application-data subfolder, and describes the log view's columns. The
 * static constructor sets Filename before any member runs. Load and Save take a path, while
 * CreateDataFolder and DeletePrefs work on Filename. Save and DeletePrefs both leave the previous
 * file as a .bak copy. Colours are stored as ARGB integers behind Color properties. LogColumn
 * holds one column's Show, Size and LeftA values, repairs a stored list, and folds the shown
 * columns into a bitmask of LogColumnDef values, matching parsed log-line parts through
 * LLComponentToColumnDef.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace GARVEDEX.Parser
{
  /// <summary>
  /// Every public instance field and property not marked XmlIgnore becomes an element in the saved
  /// XML. Renaming or retyping a field therefore changes the file format: an element under the old
  /// name is ignored on load, and the field keeps its initializer value.
  /// </summary>
  [Serializable]
  public class Prefs
  {
    //this is initialised at the bottom to a value
    public static String Filename;
	
    /// <summary>
    /// Folder name under the application data directory; PrefsColumns reuses this constant, so both
    /// settings files sit in the same folder.
    /// </summary>
    public const String apachelogsviewFolder = "apachelogsview";

    public int x;
    public int y;
    public int sizex;
    public int sizey;
    public bool trunctateLogs = true;
    public int truncateSize = 9265152;
    public List<LoggerInfo> logsToView = new List<LoggerInfo>();
    public bool checkupdates = true;
    public bool monitorAuto = true;
    public bool refreshAuto = true;
    public int addlogError;
    public int addlogType = 1;
    public decimal addLogTimeAdjust;
    public String addlogFormat = String.Empty;
    public int graphsizex;
    public int graphsizey;
    public int refreshtimeout = 30;
    public bool maximised;
    public bool defaultLogFormat = true;
    public bool cleancompressed = true;
    public int topNumber = 10;

    /// <summary>
    /// Stored as Int32 ARGB values because these integers are what gets serialized; the Color
    /// properties below convert on each access, so C1xx and c1xx always reflect the same setting.
    /// </summary>
    public Int32 c1xx = Color.Gray.ToArgb();
    public Int32 c2xx = Color.Blue.ToArgb();
    public Int32 c3xx = Color.Green.ToArgb();
    public Int32 c4xx = Color.Red.ToArgb();
    public Int32 c5xx = Color.Orange.ToArgb();

    public Int32 ec1 = Color.Red.ToArgb();
    public Int32 ec2 = Color.Maroon.ToArgb();
    public Int32 ec3 = Color.Plum.ToArgb();
    public Int32 ec4 = Color.DarkRed.ToArgb();
    public Int32 ec5 = Color.Orange.ToArgb();
    public Int32 ec6 = Color.Purple.ToArgb();
    public Int32 ec7 = Color.Green.ToArgb();
    public Int32 ec8 = Color.Gray.ToArgb();

    public Int32 columnW1 = -1;
    public Int32 columnW2 = -1;
    public Int32 columnW3 = -1;
    public Int32 columnW4 = -1;
    public Int32 columnW5 = -1;
    public Int32 columnW6 = -1;
    public Int32 columnW7 = -1;
    public Int32 columnW8 = -1;

    public Int32 columnE_W1 = -1;
    public Int32 columnE_W2 = -1;
    public Int32 columnE_W3 = -1;
    public Int32 columnE_W4 = -1;
    public Int32 columnE_W5 = -1;
    public Int32 columnE_W6 = -1;
    public Int32 columnE_W7 = -1;

    public String font = String.Empty;

    public Int32 selTab = -1;

    public Boolean scroll_last;

    public Boolean statFull;
    public Boolean repFull;
    public Boolean graphFull;
	
	public Boolean parseCustomColumns;
    public Boolean useCity;

    /// <summary>
    /// Empty on a fresh Prefs; passing it through LogColumn.CheckLogColumns gives the full set of
    /// sixteen columns with only HOST shown.
    /// </summary>
    public List<LogColumn> logColumns = new List<LogColumn>();
    public String Key;
    public String InstallID;
	public String Theme;

    /// <summary>
    /// Marked XmlIgnore so the colour is serialized once, through the c1xx field. Each get builds a
    /// new Color from the stored ARGB value and each set overwrites it; the remaining colour
    /// properties follow the same pattern.
    /// </summary>
    [XmlIgnore]
    public Color C1xx
    {
      get { return Color.FromArgb(c1xx); }
      set { c1xx = value.ToArgb(); }
    }

    [XmlIgnore]
    public Color C2xx
    {
      get { return Color.FromArgb(c2xx); }
      set { c2xx = value.ToArgb(); }
    }

    [XmlIgnore]
    public Color C3xx
    {
      get { return Color.FromArgb( c3xx ); }
      set { c3xx = value.ToArgb(); }
    }

    [XmlIgnore]
    public Color C4xx
    {
      get { return Color.FromArgb( c4xx ); }
      set { c4xx = value.ToArgb(); }
    }

    [XmlIgnore]
    public Color C5xx
    {
      get { return Color.FromArgb( c5xx ); }
      set { c5xx = value.ToArgb(); }
    }

    /// <summary>
    /// EC1 to EC8 wrap ec1 to ec8 in the same way as the status colours above.
    /// </summary>
    [XmlIgnore]
    public Color EC1
    {
      get { return Color.FromArgb( ec1 ); }
      set { ec1 = value.ToArgb(); }
    }

    [XmlIgnore]
    public Color EC2
    {
      get { return Color.FromArgb( ec2 ); }
      set { ec2 = value.ToArgb(); }
    }

    [XmlIgnore]
    public Color EC3
    {
      get { return Color.FromArgb( ec3 ); }
      set { ec3 = value.ToArgb(); }
    }

    [XmlIgnore]
    public Color EC4
    {
      get { return Color.FromArgb( ec4 ); }
      set { ec4 = value.ToArgb(); }
    }

    [XmlIgnore]
    public Color EC5
    {
      get { return Color.FromArgb( ec5 ); }
      set { ec5 = value.ToArgb(); }
    }

    [XmlIgnore]
    public Color EC6
    {
      get { return Color.FromArgb( ec6 ); }
      set { ec6 = value.ToArgb(); }
    }

    [XmlIgnore]
    public Color EC7
    {
      get { return Color.FromArgb( ec7 ); }
      set { ec7 = value.ToArgb(); }
    }

    [XmlIgnore]
    public Color EC8
    {
      get { return Color.FromArgb( ec8 ); }
      set { ec8 = value.ToArgb(); }
    }

    /// <summary>
    /// XmlSerializer needs this public parameterless constructor. It creates the object with the
    /// field initializer values and then overwrites only the members present in the file, so
    /// settings missing from an older file keep these defaults.
    /// </summary>
    public Prefs()
    {
    }

    /// <summary>
    /// Returns false, after logging, only when locating or creating the folder or building the path
    /// throws; CreateDirectory is skipped when the folder already exists.
    /// </summary>
    public static Boolean CreateDataFolder()
    {
      try
      {
        String dataFolder = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), apachelogsviewFolder );
        if ( !Directory.Exists( dataFolder ) )
        {
          Directory.CreateDirectory( dataFolder );
        }

        // When Filename is already rooted, as the static constructor makes it, Path.Combine
        // returns it unchanged, so calling this more than once does not nest the folder name.
        Filename = Path.Combine( dataFolder, Filename );
      }
      catch ( Exception ex )
      {
        Common.Debug.Error( "Create data folder exception: " + ex.Message );
        return false;
      }

      return true;
    }

    /// <summary>
    /// Any failure gives a new Prefs with default values instead of an exception. Callers therefore
    /// cannot tell a missing file from a damaged one except through the log.
    /// </summary>
    public static Prefs Load( String fname )
    {
      try
      {
        XmlSerializer s = new XmlSerializer( typeof( Prefs ) );

        using ( TextReader r = new StreamReader( fname ) )
        {
          // Deserialize throws InvalidOperationException when the XML does not match the Prefs
          // shape, and that lands in the general catch below.
          Prefs p = ( Prefs ) s.Deserialize( r );
          r.Close();

          return p;
        }
      }
      catch ( FileNotFoundException )
      {
        return new Prefs();
      }
      catch ( Exception ex )
      {
        Common.Debug.Error( "Load prefs exception: " + ex.Message );
        return new Prefs();
      }
    }

    /// <summary>
    /// Returns true only when the XML was written; a failure while making the backup is ignored and
    /// does not stop the save.
    /// </summary>
    public static Boolean Save( String fname, Prefs p )
    {
      try
      {
        // The previous file is copied to fname.bak first. The old .bak is deleted before the copy
        // because File.Copy without overwrite throws when the target exists.
        if ( File.Exists( fname ) )
        {
          String newfname = fname + ".bak";
          File.Delete( newfname );
          File.Copy( fname, newfname );
        }
      }
      catch
      {
      }

      // Runs even when the backup step failed, so a problem with the .bak file cannot block saving
      // the settings.
      try
      {
        XmlSerializer s = new XmlSerializer( typeof( Prefs ) );

        // StreamWriter creates the file or truncates an existing one, so the XML replaces the old
        // content entirely.
        using ( TextWriter w = new StreamWriter( fname ) )
        {
          s.Serialize( w, p );
          w.Close();
        }
      }
      catch ( Exception ex )
      {
        Common.Debug.Error( "Save prefs exception: " + ex.Message );
        return false;
      }

      return true;
    }

    /// <summary>
    /// Moves the current prefs file aside to Filename.bak; once the move succeeds, the next Load
    /// finds no file and returns defaults. Each step has its own empty catch, so a failure in one
    /// does not skip the others, and nothing is reported to the caller.
    /// </summary>
    public static void DeletePrefs()
    {
      //make sure we still keep a copy of the old settings
      //there could have been an issue with the prefs
      //if so keep a renamed version of the original
      try
      {
        // Cleared first because File.Move throws when the destination already exists.
        File.Delete( Filename + ".bak" );
      }
      catch
      {
      }

      try
      {
        // File.Delete does not throw when the file is absent, so this catch only covers errors
        // such as denied access.
        File.Delete( Filename + ".orig" );
      }
      catch
      {
      }

      try
      {
        // If this throws, for example because prefs.xml does not exist, the folder is left without
        // any .bak, since the old one was already deleted.
        File.Move( Filename, Filename + ".bak" );
      }
      catch
      {
      }
    }

    /// <summary>
    /// Runs before any static member is used, so Filename points at prefs.xml in the apachelogsview
    /// folder even if CreateDataFolder has not been called, although the folder may not exist yet.
    /// </summary>
    static Prefs()
    {
      Filename = "prefs.xml";
      Filename = Path.Combine( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), apachelogsviewFolder ), Filename );
    }
  }

  /// <summary>
  /// One column of the log view as stored in Prefs.logColumns: which LogColumnDef it is, plus its
  /// Show, Size and LeftA values.
  /// </summary>
  [Serializable]
  public class LogColumn
  {
    public LogColumnDef Column;
    /// <summary>
    /// A value of 0 or more counts as shown in ColumnsToAdd and ColumnsToAddError; the defaults use
    /// -1 for hidden columns and 0 to 7 for visible ones.
    /// </summary>
    public int Show;
    public int Size;
    public bool LeftA;

    /// <summary>
    /// Needed by XmlSerializer when it reads logColumns back.
    /// </summary>
    public LogColumn()
    {
    }

    public LogColumn( LogColumnDef llc, int shw, int size, bool la )
    {
      Column = llc;
      Show = shw;
      Size = size;
      LeftA = la;
    }

    // reset the log columns to their defaults
    public static List<LogColumn> ResetLogColumns()
    {
      // Sixteen entries, one per definition that CheckLogColumns handles. Eight have Show values 0
      // to 7 (HOST, DATE, REQUEST, STATUS, SIZE, COUNTRY, REFERER, USERAGENT) and the rest are -1,
      // with widths between 40 and 250.
      return new List<LogColumn>( new LogColumn[]
                                  {
                                    new LogColumn( LogColumnDef.VIRTUALHOST, -1, 150, true ),
                                    new LogColumn( LogColumnDef.HOST, 0, 150, true ),
                                    new LogColumn( LogColumnDef.USER, -1, 150, true ),
                                    new LogColumn( LogColumnDef.LOGNAME, -1, 150, true ),
                                    new LogColumn( LogColumnDef.DATE, 1, 150, true ),
                                    new LogColumn( LogColumnDef.TIMETAKEN, -1, 70, false ),
                                    new LogColumn( LogColumnDef.REQUEST, 2, 250, true ),
                                    new LogColumn( LogColumnDef.STATUS, 3, 40, false ),
                                    new LogColumn( LogColumnDef.SIZE, 4, 70, false ),
                                    new LogColumn( LogColumnDef.COUNTRY, 5, 70, false ),
                                    new LogColumn( LogColumnDef.CITY, -1, 70, false ),
                                    new LogColumn( LogColumnDef.REFERER, 6, 250, true ),
                                    new LogColumn( LogColumnDef.USERAGENT, 7, 150, true ),
                                    new LogColumn( LogColumnDef.BYTESREC, -1, 70, true ),      // nginx
                                    new LogColumn( LogColumnDef.BYTESSENT, -1, 70, true ),     // nginx
                                    new LogColumn( LogColumnDef.BYTESTRAN, -1, 70, true )      // nginx
                                  } );
    }

    //At least one column must be displayed
    public static void CheckLogColumns( ref List<LogColumn> llcol )
    {
      // Rebuilds the list in this fixed order, one entry per definition. Entries for other
      // definitions and duplicates are dropped, and any missing definition is added hidden. This
      // order differs from ResetLogColumns, which puts VIRTUALHOST first.
      List<LogColumn> newList = new List<LogColumn>();
      newList.Add( GetColumn( LogColumnDef.HOST, llcol ) );
      newList.Add( GetColumn( LogColumnDef.USER, llcol ) );
      newList.Add( GetColumn( LogColumnDef.LOGNAME, llcol ) );
      newList.Add( GetColumn( LogColumnDef.DATE, llcol ) );
      newList.Add( GetColumn( LogColumnDef.TIMETAKEN, llcol ) );
      newList.Add( GetColumn( LogColumnDef.REQUEST, llcol ) );
      newList.Add( GetColumn( LogColumnDef.STATUS, llcol ) );
      newList.Add( GetColumn( LogColumnDef.SIZE, llcol ) );
      newList.Add( GetColumn( LogColumnDef.COUNTRY, llcol ) );
      newList.Add( GetColumn( LogColumnDef.CITY, llcol ) );
      newList.Add( GetColumn( LogColumnDef.REFERER, llcol ) );
      newList.Add( GetColumn( LogColumnDef.USERAGENT, llcol ) );
      newList.Add( GetColumn( LogColumnDef.VIRTUALHOST, llcol ) );
      newList.Add( GetColumn( LogColumnDef.BYTESREC, llcol ) );
      newList.Add( GetColumn( LogColumnDef.BYTESSENT, llcol ) );
      newList.Add( GetColumn( LogColumnDef.BYTESTRAN, llcol ) );

      //make host column visible by default
      newList[ 0 ].Show = 0;

      // Replaces the caller's list through ref; the old list is left unchanged because GetColumn
      // copies each entry. Example: a stored list holding only DATE with Show 1 comes back as
      // sixteen entries, with HOST at Show 0, DATE at Show 1 and the rest at -1.
      llcol = newList;
    }

    //return the LogColumns which should be shown
    public static int ColumnsToAdd( List<LogColumn> llcol, LogLineComponents[] llcArr )
    {
      // Each shown column's LogColumnDef value is OR'ed into this integer, so the result is a set
      // of columns. Example: HOST is shown and the format holds HOST2, which
      // LLComponentToColumnDef maps to HOST, so the HOST value is added.
      int result = 0;

      foreach ( LogColumn llc in llcol )
      {
        if ( llc.Show >= 0 )
        {
          // Country and city are added whenever they are shown, without needing a matching part in
          // llcArr.
          if ( llc.Column == LogColumnDef.COUNTRY )
          {
            result |= ( int )llc.Column;
          }
          else if ( llc.Column == LogColumnDef.CITY )
          {
            result |= ( int ) llc.Column;
          }
          else
          {
            // Other columns count only when at least one parsed component maps to them; with an
            // empty llcArr, only COUNTRY and CITY can be set.
            foreach ( LogLineComponents x in llcArr )
            {
              if ( llc.Column == LLComponentToColumnDef( x ) )
              {
                result |= ( int )llc.Column;
                break;
              }
            }
          }
        }
      }
      return result;
    }

    //return the LogColumns which should be shown
    public static int ColumnsToAddError( List<LogColumn> llcol, bool isNginx )
    {
      // Only DATE, REQUEST, STATUS, COUNTRY and CITY can be set here, and REFERER only when
      // isNginx is true. Every other column is left out even if shown.
      int result = 0;

      foreach ( LogColumn llc in llcol )
      {
        if ( llc.Show >= 0 && llc.Column == LogColumnDef.DATE )
        {
          result |= ( int )llc.Column;
        }
        if ( llc.Show >= 0 && llc.Column == LogColumnDef.REQUEST )
        {
          result |= ( int )llc.Column;
        }
        if ( llc.Show >= 0 && llc.Column == LogColumnDef.STATUS )
        {
          result |= ( int )llc.Column;
        }
        if ( llc.Show >= 0 && llc.Column == LogColumnDef.COUNTRY )
        {
          result |= ( int )llc.Column;
        }
        if ( llc.Show >= 0 && llc.Column == LogColumnDef.CITY )
        {
          result |= ( int )llc.Column;
        }
	
        if ( isNginx && llc.Show >= 0 && llc.Column == LogColumnDef.REFERER )
        {
          result |= ( int )llc.Column;
        }
      }
      return result;
    }

    /// <summary>
    /// Copies the entry for llc from llcol, or makes a hidden one (Show -1, width 150, LeftA true)
    /// when there is none.
    /// </summary>
    private static LogColumn GetColumn( LogColumnDef llc, List<LogColumn> llcol )
    {
      LogColumn llc2 = null;
      // There is no break, so when the list holds the same definition more than once, the last
      // entry wins.
      foreach ( LogColumn x in llcol )
      {
        if ( llc == x.Column )
        {
          llc2 = x;
        }
      }

      if ( llc2 == null )
        return new LogColumn( llc, -1, 150, true );

      // Returns a new object rather than llc2 itself, so changes to the rebuilt list, such as
      // forcing HOST visible, do not alter the caller's original entries.
      return new LogColumn( llc2.Column, llc2.Show, llc2.Size, llc2.LeftA );
    }

    /// <summary>
    /// Header text for each column; a definition not listed here, such as Unknown, gets "Unknown".
    /// </summary>
    public static String GetColumnName( LogColumnDef llc )
    {
      switch ( llc )
      {
        case LogColumnDef.DATE:
          return "Date";

        case LogColumnDef.HOST:
          return "Host";

        case LogColumnDef.REQUEST:
          return "Request";

        case LogColumnDef.STATUS:
          return "Status";

        case LogColumnDef.SIZE:
          return "Size";

        case LogColumnDef.COUNTRY:
          return "Country";

        case LogColumnDef.REFERER:
          return "Referer";

        case LogColumnDef.USERAGENT:
          return "User agent";

        case LogColumnDef.TIMETAKEN:
          return "Time taken";

        case LogColumnDef.USER:
          return "User";

        case LogColumnDef.LOGNAME:
          return "Log/Ident.";

        case LogColumnDef.VIRTUALHOST:
          return "Virtual host";

        case LogColumnDef.BYTESREC:
          return "Bytes received";

        case LogColumnDef.BYTESSENT:
          return "Bytes sent";

        case LogColumnDef.BYTESTRAN:
          return "Bytes transferred";
        case LogColumnDef.CITY:
		       return "City";

        default:
          return "Unknown";
      }
    }

    /// <summary>
    /// Every listed column sorts "asc"; any other value returns an empty string.
    /// </summary>
    public static String GetColumnSortOrder( LogColumnDef llc )
    {
      switch ( llc )
      {
        case LogColumnDef.DATE:
          return "asc";
		
        case LogColumnDef.HOST:
          return "asc";

        case LogColumnDef.REQUEST:
          return "asc";

        case LogColumnDef.STATUS:
          return "asc";

        case LogColumnDef.SIZE:
          return "asc";

        case LogColumnDef.COUNTRY:
          return "asc";

        case LogColumnDef.REFERER:
          return "asc";

        case LogColumnDef.USERAGENT:
          return "asc";

        case LogColumnDef.TIMETAKEN:
          return "asc";

        case LogColumnDef.USER:
          return "asc";

        case LogColumnDef.LOGNAME:
          return "asc";

        case LogColumnDef.VIRTUALHOST:
          return "asc";

        case LogColumnDef.BYTESREC:
          return "asc";

        case LogColumnDef.BYTESSENT:
          return "asc";

        case LogColumnDef.BYTESTRAN:
          return "asc";
        
        case LogColumnDef.CITY:
		      return "asc";
		
        default:
          return String.Empty;
      }
    }

    /// <summary>
    /// Several parsed-component variants collapse onto one column: the four HOST variants all give
    /// HOST, and seven time or date forms give DATE. Components with no column return
    /// LogColumnDef.Unknown.
    /// </summary>
    public static LogColumnDef LLComponentToColumnDef( LogLineComponents llc )
    {
      switch ( llc )
      {
        case LogLineComponents.HOST:
          return LogColumnDef.HOST;

        case LogLineComponents.HOST2:
          return LogColumnDef.HOST;

        case LogLineComponents.HOSTXFF:
          return LogColumnDef.HOST;

        case LogLineComponents.HOSTXFF2:
          return LogColumnDef.HOST;

        case LogLineComponents.LOGNAME:
          return LogColumnDef.LOGNAME;

        case LogLineComponents.USER:
          return LogColumnDef.USER;

        case LogLineComponents.TIME:
        case LogLineComponents.TIME_UNIVERSAL:
        case LogLineComponents.TIME_Quotes:
        case LogLineComponents.TIME_Brackets:
        case LogLineComponents.DATE:
        case LogLineComponents.DateSimpleQuotes:
        case LogLineComponents.DateSimple:
          return LogColumnDef.DATE;

        case LogLineComponents.REQUEST1:
        case LogLineComponents.REQUEST2:
        case LogLineComponents.REQUEST3:
          return LogColumnDef.REQUEST;

        case LogLineComponents.STATUS:
        case LogLineComponents.STATUS2:
          return LogColumnDef.STATUS;

        case LogLineComponents.SIZE:
          return LogColumnDef.SIZE;

        case LogLineComponents.REFERER:
          return LogColumnDef.REFERER;

        case LogLineComponents.USERAGENT:
          return LogColumnDef.USERAGENT;

        case LogLineComponents.REFERER_NQ:
          return LogColumnDef.REFERER;

        case LogLineComponents.USERAGENT_NQ:
          return LogColumnDef.USERAGENT;

        case LogLineComponents.VIRTUALHOST:
          return LogColumnDef.VIRTUALHOST;

        case LogLineComponents.TIMETAKEN:
        case LogLineComponents.TIMETAKEN_MS:
        case LogLineComponents.TIMETAKEN_COMB:
          return LogColumnDef.TIMETAKEN;

        case LogLineComponents.BYTESREC:
          return LogColumnDef.BYTESREC;

        case LogLineComponents.BYTESSENT:
          return LogColumnDef.BYTESSENT;

        case LogLineComponents.BYTESTRAN:
          return LogColumnDef.BYTESTRAN;

        default:
          return LogColumnDef.Unknown;
      }
    }
  }
}
