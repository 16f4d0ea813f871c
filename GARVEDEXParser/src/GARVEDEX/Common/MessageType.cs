namespace GARVEDEX.Common
{
    /// <summary>
    /// Kind of a Debug message.
    /// </summary>
    public enum MessageType
    {
        Info,
        Error,
        Warning
    }
}
