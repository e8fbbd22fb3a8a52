using System;

namespace Groupdocs.Data.Json
{
    /// <summary>
    /// Raised when a repository's JSON file cannot be read or written.
    /// </summary>
    public class JsonFileException : Exception
    {
        public JsonFileException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
