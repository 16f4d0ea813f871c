namespace ApacheLogsView
{
    /// <summary>
    /// How a date is compared in a search: equal to, after or before the given date.
    /// </summary>
    public enum GLE
    {
        Equal,
        Greater,
        Less
    }
}
