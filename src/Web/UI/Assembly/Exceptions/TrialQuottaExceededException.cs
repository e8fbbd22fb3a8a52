/*
 * Signals an exceeded trial quota; the parameterless constructor takes its message from the
 * internal string resources, the other from the caller.
 */
using System;
using DefaultResources = Groupdocs.Web.UI.Assembly.Resources.Strings.Internal;

namespace Groupdocs.Web.UI.Assembly.Exceptions
{
    public class TrialQuottaExceededException : Exception
    {
        public TrialQuottaExceededException()
            : this(DefaultResources.TrialQuottaExceeded)
        {
        }

        public TrialQuottaExceededException(string message)
            : base(message)
        {
        }
    }
}
