namespace ApacheLogsView
{
    /// <summary>
    /// Licence key check. The key scheme is not part of these files, so the check cannot pass:
    /// every key is refused and the program stays locked.
    /// </summary>
    internal static class KeyDE
    {
        /// <summary>
        /// Returns the serial that a stored key stands for: the key as entered, without spaces
        /// around it.
        /// </summary>
        public static string DecodeKey(string key)
        {
            return key == null ? string.Empty : key.Trim();
        }

        /// <summary>
        /// Always false: no serial is valid.
        /// </summary>
        public static bool CheckKey(string serial)
        {
            return false;
        }
    }
}
