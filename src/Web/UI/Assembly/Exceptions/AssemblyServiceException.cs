/*
 * Exception for assembly service failures that wraps an inner exception, reusing the inner message
 * when none is given.
 */
using System;

namespace Groupdocs.Web.UI.Assembly.Exceptions
{
    public class AssemblyServiceException : Exception
    {
        public AssemblyServiceException(string message, Exception ex)
            : base(message, ex)
        {
        }

        public AssemblyServiceException(Exception ex)
            : base(ex.Message, ex)
        {
        }
    }
}
