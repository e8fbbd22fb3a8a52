using System;

namespace Groupdocs.Engine.Viewing
{
    /// <summary>
    /// A document cannot be viewed
    /// </summary>
    public class ViewingException : Exception
    {
        public ViewingException(string message)
            : base(message)
        {
        }
    }
}
