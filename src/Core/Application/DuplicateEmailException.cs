using System;

namespace Groupdocs.Core.Application
{
    /// <summary>
    /// Exception thrown when account model has duplicate account email
    /// </summary>
    public class DuplicateEmailException : Exception
    {
        private string _email;

#region Constructors

        /// <summary>
        /// Leaves Email null.
        /// </summary>
        public DuplicateEmailException()
        {
                
        }

        /// <summary>
        /// Keeps the conflicting address so callers can report which e-mail was already taken.
        /// </summary>
        public DuplicateEmailException(string email)
        {
            this.Init(email);
        }

#endregion

#region Properties

        /// <summary>
        /// Returns the duplicate account email
        /// </summary>
        public string Email
        {
            get { return _email; }
        }

#endregion

#region Private methods

        private void Init(string email)
        {
            this._email = email;
        }
#endregion

    }
}
