/*
 * Stores named column widths in columns.xml, in the same application-data folder as Prefs, and
 * looks them up by name. The Columns list must stay sorted with PrefColumnComparar, because
 * AddColumn and GetColumnSize find entries by binary search. Load sorts after reading, Save sorts
 * before writing, and AddColumn inserts at the sorted position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using GARVEDEX.Common;

namespace GARVEDEX.Parser
{
  [Serializable]
  public class PrefsColumns
  {
    //this is initialised at the bottom to a value
    public static String Filename;

    private const String apachelogsviewFolder = Prefs.apachelogsviewFolder;
    public List<PrefColumn> Columns;

    public PrefsColumns()
    {
      Columns = new List<PrefColumn>();
    }

    public Boolean AddColumn( String name, Int32 size )
    {
      PrefColumn nc = new PrefColumn( name, size );
      // BinarySearch returns the index when the name exists, and otherwise the bitwise complement
      // of the insertion point. Example: with "Date" and "Host" stored, "Request" gives ~2, that
      // is -3, and ~col puts it at index 2.
      Int32 col = Columns.BinarySearch( nc, new PrefColumnComparar() );
      if ( col < 0 )
      {
        Columns.Insert( ~col, nc );
        return true;
      }
      else
      {
        //change size of the existing column
        Columns[ col ] = nc;
        // False means an existing entry with the same name was replaced rather than a new one
        // added.
        return false;
      }
    }

    public void ClearColumns()
    {
      Columns.Clear();
    }

    public Int32 GetColumnSize( String name )
    {
      // The 50 is only a probe value; the comparer looks at names alone. A missing name returns
      // -1.
      PrefColumn nc = new PrefColumn( name, 50 );
      Int32 col = Columns.BinarySearch( nc, new PrefColumnComparar() );
      if ( col >= 0 )
      {
        return Columns[ col ].ColumnSize;
      }
      return -1;
    }

    public static PrefsColumns Load( String fname )
    {
      try
      {
        XmlSerializer s = new XmlSerializer( typeof( PrefsColumns ) );

        using ( TextReader r = new StreamReader( fname ) )
        {
          PrefsColumns p = ( PrefsColumns ) s.Deserialize( r );
          r.Close();

          // Sorting here restores the order that binary search depends on, even if the file was
          // written or edited unsorted.
          p.Columns.Sort( new PrefColumnComparar() );

          return p;
        }
      }
      catch ( FileNotFoundException )
      {
        return new PrefsColumns();
      }
      catch ( Exception ex )
      {
        Common.Debug.Error( "Load columns settings exception: " + ex.Message );
        return new PrefsColumns();
      }
    }

    /// <summary>
    /// Backs up the previous file to .bak, ignoring backup errors, and returns false only if
    /// writing the XML fails.
    /// </summary>
    public static Boolean Save( String fname, PrefsColumns p )
    {
      try
      {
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
      try
      {
        // Sorts the caller's list in place before writing it.
        p.Columns.Sort( new PrefColumnComparar() );

        XmlSerializer s = new XmlSerializer( typeof( PrefsColumns ) );

        using ( TextWriter w = new StreamWriter( fname ) )
        {
          s.Serialize( w, p );
          w.Close();
        }
      }
      catch ( Exception ex )
      {
        Common.Debug.Error( "Save columns settings exception: " + ex.Message );
        return false;
      }

      return true;
    }

    static PrefsColumns()
    {
      Filename = "columns.xml";
      Filename = Path.Combine( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), apachelogsviewFolder ), Filename );
    }
  }

  [Serializable]
  public class PrefColumn
  {
    private String columnName;
    private Int32 columnSize;

    public String ColumnName
    {
      get { return columnName; }
      set { columnName = value; }
    }

    public Int32 ColumnSize
    {
      get { return columnSize; }
      set { columnSize = value; }
    }

    /// <summary>
    /// Used by XmlSerializer; an empty name and a width of 60 are the defaults.
    /// </summary>
    public PrefColumn()
    {
      ColumnName = String.Empty;
      ColumnSize = 60;
    }

    public PrefColumn( String name, Int32 size )
    {
      ColumnName = name;
      ColumnSize = size;
    }

    public override String ToString()
    {
      return ColumnName;
    }
  }

  public class PrefColumnComparar : IComparer<PrefColumn>
  {
    #region IComparer<PrefColumn> Members

    /// <summary>
    /// Compares names with current-culture rules; String.Compare orders a null name before any
    /// string.
    /// </summary>
    public int Compare( PrefColumn x, PrefColumn y )
    {
      return String.Compare( x.ColumnName, y.ColumnName );
    }

    #endregion
  }
}
