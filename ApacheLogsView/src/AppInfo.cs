using System.Reflection;

/// <summary>
/// Name and version of the program, for window titles.
/// </summary>
public static class AppInfo
{
    public static string GetVersion()
    {
        return Assembly.GetExecutingAssembly().GetName().Version.ToString();
    }

    public static string GetTitle()
    {
        return GARVEDEX.Common.Info.AppName + " " + GetVersion();
    }
}
