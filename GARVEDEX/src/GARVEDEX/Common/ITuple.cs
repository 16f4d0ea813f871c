/*
 * Lets row objects write themselves as one CSV line; CsvUtil passes its date format.
 */
namespace GARVEDEX.Common
{
    public interface ITuple
    {
        string CSV();
        string CSV(string dateFormat);
    }
}
