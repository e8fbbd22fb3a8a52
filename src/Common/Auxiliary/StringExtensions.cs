namespace Groupdocs.Auxiliary
{
    public static class StringExtensions
    {
        /// <summary>
        /// Formats the string with the arguments, as string.Format does.
        /// </summary>
        public static string SFormat(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
