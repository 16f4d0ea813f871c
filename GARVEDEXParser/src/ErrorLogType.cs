/*
 * Names error log sources; NA follows Apache22, Apache24 and Nginx.
 */
namespace GARVEDEX.Parser
{
    public enum ErrorLogType
    {
        Apache22,
        Apache24,
        Nginx,
        NA
    }

   
}
