// Namespaces that the files import but take nothing from. Declaring them lets the imports
// stand; they hold no types.
namespace GARVEDEX.Report { }
namespace GARVEDEX.ReportLibrary { }
namespace GARVEDEX.RTF { }
namespace GARVEDEX.Export { }
namespace GARVEDEX.Import { }
namespace GARVEDEX.Common.Extras { }
namespace LogsParsing { }
