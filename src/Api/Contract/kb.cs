using System;

/// <summary>
/// Lookup of the code's hidden strings. The strings are hidden, so none can be read.
/// </summary>
internal static class kb
{
    public static string bao(int id)
    {
        throw new NotSupportedException("The string " + id + " is hidden.");
    }
}
