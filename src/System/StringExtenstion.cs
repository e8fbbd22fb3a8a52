/*
 * Adds a string extension that deletes every run of whitespace.
 */
using System.Text.RegularExpressions;
namespace System
{
    public static class StringExtenstion
    {
        public static string RemoveAllSpaces(this string str)
        {
            // \s also matches tabs and newlines, so "a b\tc\n" becomes "abc".
            return Regex.Replace(str, @"\s+", String.Empty);
        }
    }
}
