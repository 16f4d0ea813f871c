/*
 * Pulls parts out of a request line or URL taken from a log entry: the folder path, the path
 * without its query, the host name, whether a path is a page rather than a resource, and a q or p
 * search value. The two path methods share their first steps, which drop the method before the
 * first space and the protocol from the last "HTTP". Unusable input yields "/", "?" or null.
 * StatusToolStripCodes holds two fixed label lists.
 */
using System;

namespace GARVEDEX.Parser
{
  public static class RequestHelper
  {
      public static String GetPathFromRequest( String request )
      {
          if ( String.IsNullOrEmpty( request ) )
          {
              return "/";
          }

          // Substring(i) keeps the leading space, which the final Trim removes.
          Int32 i = request.IndexOf( ' ' );
          if ( i > 1 )
          {
              request = request.Substring( i );
          }

          // The i - 1 also drops the space before "HTTP".
          i = request.LastIndexOf( "HTTP" );
          if ( i > 1 )
          {
              request = request.Substring( 0, i - 1 );
          }

          // Example: "GET /docs/a/page.html?x=1 HTTP/1.1" becomes " /docs/a/page.html?x=1"; the
          // last '/' is at 8 and the '?' at 18, so the result is "/docs/a". A path with only a
          // leading slash, such as "/page.html", ends up empty and returns "/".
          i = request.LastIndexOf( '/' );
          if ( i <= 0 )
          {
              return "/";
          }

          Int32 j = request.IndexOf( '?' );
          String s = null;
          // When the '?' comes before the last '/', that slash is inside the query string, so the
          // query is cut off first and the last slash is searched for again.
          if ( j <= 0 || j > i )
          {
              s = request.Substring( 0, i );
          }
          else
          {
              request = request.Substring( 0, j );
              i = request.LastIndexOf('/');
              if ( i == -1 )
              {
                  return "/";
              }

              s = request.Substring( 0, i );
          }

          s = s.Trim();
          if ( String.IsNullOrEmpty( s ) )
          {
              return "/";
          }

          return s;
      }

      public static String RemoveParametersIfAvailable( String request )
      {
          if ( String.IsNullOrEmpty( request ) )
          {
              return "/";
          }

          Int32 i = request.IndexOf( ' ' );
          if ( i > 1 )
          {
              request = request.Substring( i );
          }

          i = request.LastIndexOf( "HTTP" );
          if ( i > 1 )
          {
              request = request.Substring( 0, i - 1 );
          }

          // Unlike GetPathFromRequest, this keeps the last segment: "GET /a/b?x=1 HTTP/1.1" gives
          // "/a/b", and "GET /index.html HTTP/1.1" gives "/index.html".
          i = request.LastIndexOf( '/' );
          if ( i <= 0 )
          {
              return "/";
          }

          Int32 j = request.IndexOf( '?' );
          if ( j <= 0 )
          {
              return request.Trim();
          }

          return request.Substring( 0, j ).Trim();
      }

      public static String ExtractDomainNameFromURL( String Url )
      {
          try
          {
              // A scheme is added when missing because Uri rejects a bare host such as
              // "example.com/path"; any exception, including one from a null Url, returns "?".
              if ( !Url.Contains( "://" ) )
                  Url = "http://" + Url;

              Uri uri = new Uri( Url );
              return uri.Host;
          }
          catch ( Exception )
          {
              return "?";
          }
      }

    public static Boolean IsPageNotResource( String req )
    {
      // "/" and any path without a dot count as pages. Otherwise the extensions below are matched
      // anywhere after the first character, ignoring case, so "/img/A.JPG?v=2" is a resource.
      if ( req == @"/" )
      {
        return true;
      }
      
      //hopefully this doesn't exclude too many pages
      if ( req.IndexOf('.') < 0 )
      {
          return true;
      }
        
      // Make case-insensitive checks.
      if ( req.IndexOf( ".jpg", StringComparison.InvariantCultureIgnoreCase ) > 0 )
      {
        return false;
      }
      if ( req.IndexOf( ".gif", StringComparison.InvariantCultureIgnoreCase ) > 0 )
      {
        return false;
      }
      if ( req.IndexOf( ".png", StringComparison.InvariantCultureIgnoreCase ) > 0 )
      {
        return false;
      }
      if ( req.IndexOf( ".css", StringComparison.InvariantCultureIgnoreCase ) > 0 )
      {
        return false;
      }
      if ( req.IndexOf( ".js", StringComparison.InvariantCultureIgnoreCase ) > 0 )
      {
        return false;
      }
      
      if ( req.IndexOf( ".swf", StringComparison.InvariantCultureIgnoreCase ) > 0 )
      {
        return false;
      }
      
      return true;
    }

      public static String GetSearchTerms( String request )
      {
          try
          {
              // Only the first q or p parameter is used; if its value is empty after decoding,
              // null is returned without checking later pairs.
              Int32 i = request.IndexOf( '?' );
              if ( i > 0 )
              {
                  String[] s = request.Substring( i + 1 ).Split( new[] { '&' }, StringSplitOptions.RemoveEmptyEntries );
                  foreach ( String pair in s )
                  {
                      Int32 j = pair.IndexOf( '=' );
                      if ( j > 0 )
                      {
                          String key = pair.Substring( 0, j );
                          String value = pair.Substring( j + 1 );

                          if ( String.Equals( "q", key, StringComparison.InvariantCultureIgnoreCase ) ||
                               String.Equals( "p", key, StringComparison.InvariantCultureIgnoreCase ) )
                          {
                              // Decodes only '+', %22 and %2B, and other escapes stay as they are.
                              // Example: "/s?q=foo+%22bar%22" gives foo "bar".
                              String terms = value.Replace( '+', ' ' );
                              terms = terms.Replace( "%22", "\"" );
                              terms = terms.Replace( "%2b", "+" );
                              terms = terms.Replace( "%2B", "+" );
                              terms = terms.Trim();

                              if ( String.IsNullOrEmpty( terms ) )
                              {
                                  return null;
                              }

                              return terms;
                          }
                      }
                  }
              }
          }
          catch
          {
          }
          // A null request throws inside the try and ends here, so it also yields null.
          return null;
      }
  }

  public static class StatusToolStripCodes
  {
    public static String[] AccessCodes = new[]
    {
      "100", "101", "102", "200", "201", "202", "203", "204", "205", "206", "207", "300", "301", "302", "303",
      "304", "305", "306", "307", "400", "401", "402", "403", "404", "405", "406", "407", "408", "409", "410",
      "411", "412", "413", "414", "415", "416", "417", "418", "422", "423", "424", "426", "500", "501", "502",
      "503", "504", "505", "506", "507", "TOT", "AV"
    };

    public static String[] ErrorCodes = new[]
    {
      "InternalServerError", "SynchronisationError", "MaxClientsSpawned", "CoreDumped", "ServerError", "MemoryError", "ChildExecutionError",
      "XacmlResolveError", "TOTE", "AV"
    };
  }
}
