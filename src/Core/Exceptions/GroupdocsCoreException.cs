/*
 * Exception type whose only constructor takes a message and an inner exception.
 */
using System;

namespace Groupdocs.Core.Exceptions
{
    public class GroupdocsCoreException : Exception
    {
        public GroupdocsCoreException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
