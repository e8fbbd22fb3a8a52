/*
 * Adds, removes, updates and fetches State records by forwarding each call to the repository given
 * at construction. Each method first runs its arguments through the IfNull or IfNotGreater helper,
 * and only then calls the repository.
 */
using System.Collections.Generic;
using Groupdocs.Data;
using Groupdocs.Auxiliary;

namespace Groupdocs.Core
{
    public class StateService : ServiceBase<IStateRepository>, IStateService
    {
        public StateService(IStateRepository repository) : base(repository) { }

        public bool AddState(State item)
        {
            item.IfNull("item");
            return _repository.Add(item);
        }

        public bool RemoveState(State item)
        {
            item.IfNull("item");
            return _repository.Remove(item);
        }

        public bool UpdateState(State item)
        {
            item.IfNull("item");
            return _repository.Update(item);
        }

        public State GetState(decimal id)
        {
            id.IfNotGreater(0, "id");
            return _repository.Get(id);
        }

        /// <summary>
        /// Both the country id and the name are checked before the combined lookup, and a missing
        /// state comes back from the repository as null.
        /// </summary>
        public State GetState(decimal countryId, string name)
        {
            countryId.IfNotGreater(0, "countryId");
            name.IfNull("name");

            return _repository.GetState(countryId, name);
        }
    }
}
