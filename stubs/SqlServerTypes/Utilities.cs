// Stand-in for the SqlServerTypes loader that the Microsoft.SqlServer.Types package adds to a
// project: on Windows it loads the native libraries the report renderer needs. The report
// renderer here is a stand-in with no native libraries, so there is nothing to load.
namespace SqlServerTypes
{
    public static class Utilities
    {
        public static void LoadNativeAssemblies(string rootApplicationPath)
        {
        }
    }
}
