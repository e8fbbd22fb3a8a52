/*
 * Passes requests for SignupsPerDay records straight to the repository given at construction, with
 * no checks or changes of its own.
 */
using Groupdocs.Auxiliary;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public class SignupsPerDayService: ServiceBase<ISignupsPerDayRepository>, ISignupsPerDayService
    {
        public SignupsPerDayService(ISignupsPerDayRepository repository) : base(repository) { }

        public SignupsPerDay[] GetSignupsPerDay()
        {
            return _repository.GetSignupsPerDay();
        }
    }
}
