using System;
using System.Diagnostics;

namespace Groupdocs.Logging
{
    /// <summary>
    /// Writes the application's log through System.Diagnostics.Trace.
    /// </summary>
    public static class Logger
    {
        public static void Error(string message, Exception exception)
        {
            Trace.TraceError("{0}{1}{2}", message, Environment.NewLine, exception);
        }
    }
}
