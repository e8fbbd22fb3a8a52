using System;
using System.Linq;
using Groupdocs.Core;
using Groupdocs.Core.Exceptions;
using Groupdocs.Utils;

namespace Groupdocs.Data.Json.Account
{
    /// <summary>
    /// Represents json based account repository.
    /// </summary>
    public class AccountRepository : JsonRepository<Groupdocs.Data.Account>, IAccountRepository
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="AccountRepository"/> class.
        /// </summary>
        /// <param name="pathFinder">The path finder.</param>
        public AccountRepository(IRepositoryPathFinder pathFinder)
            : base(pathFinder.Find(AccountRepository.FileName))
        { }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="AccountRepository" /> class.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public AccountRepository(string filePath)
            : base(filePath)
        { }

        #endregion

        #region IAccountRepository Implementation

        /// <summary>
        ///     Select account that were last accessed within last 24 hours.
        /// </summary>
        /// <exception cref="GroupdocsCoreException"></exception>
        public Groupdocs.Data.Account[] GetLastUsedAccounts()
        {
            try
            {
                // An account counts only when LastAccessedOn is set and less than 1440 minutes (24
                // hours) old, so exactly 24 hours is excluded. The span is taken against UtcNow,
                // so stored times must be UTC or the window shifts by the local offset. A time in
                // the future gives a negative span and is included.
                return (from a in this.Data
                       where a.LastAccessedOn.HasValue
                             && (DateTime.UtcNow - a.LastAccessedOn.Value).TotalMinutes < 1440
                       select a
                      ).ToArray();
            }
            catch (JsonFileException e)
            {
                // Only JsonFileException raised while reading Data is wrapped with this code;
                // other exceptions pass through unchanged.
                throw new GroupdocsCoreException(GroupdocsErrorCodes.LastUsedAccountsFailed, e);
            }
        }

        public Groupdocs.Data.Account[] GetUnusedAccounts()
        {
            throw new NotImplementedException();
        }

        public Groupdocs.Data.Account[] GetAccountsByPlanDescription(string type)
        {
            throw new NotImplementedException();
        }

        public Groupdocs.Data.Account[] GetFreeActiveAccounts(double days)
        {
            throw new NotImplementedException();
        }

        public Groupdocs.Data.Account GetAccountByUserId(string userId)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
