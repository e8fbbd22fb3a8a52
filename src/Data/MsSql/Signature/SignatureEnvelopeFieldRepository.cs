namespace Groupdocs.Data.MsSql.Signature
{
    using System.Collections.Generic;
    using System.Linq;

    using Groupdocs.Data.Signature;

    /// <summary> Envelope field entity repository for SQL database. </summary>
    public class SignatureEnvelopeFieldRepository : EntitiesRepository<SignatureEnvelopeField>, IRepository<SignatureEnvelopeField>, ISignatureEnvelopeFieldRepository
    {
        /// <summary>
        /// Used to delete a field's placements before the field itself.
        /// </summary>
        private readonly ISignatureEnvelopeFieldLocationRepository _locationRepository;

        /// <summary> Initializes a new instance of the <see cref="SignatureEnvelopeFieldRepository"/> class. </summary>
        /// <param name="context">DB context.</param>
        /// <param name="locationRepository">Location repository.</param>
        public SignatureEnvelopeFieldRepository(IWelletraDb context, ISignatureEnvelopeFieldLocationRepository locationRepository)
            : base(context)
        {
            this._locationRepository = locationRepository;
        }

        /// <summary>Remove provided item collection.</summary>
        /// <param name="entities">Items to remove.</param>
        /// <returns>True if success.</returns>
        bool IRepository<SignatureEnvelopeField>.Remove(IEnumerable<SignatureEnvelopeField> entities)
        {
            return this.Remove(entities);
        }

        /// <summary>Remove provided item collection.</summary>
        /// <param name="entities">Items to remove.</param>
        /// <returns>True if success.</returns>
        public override bool Remove(IEnumerable<SignatureEnvelopeField> entities)
        {
            // Materialized once, so a lazy source is enumerated a single time and the same
            // instances are passed to both removals.
            var fields = entities.ToList();
            foreach (var entity in fields.ToList())
            {
                // The navigation collection is copied because removing its items may change it
                // while it is being read. The result of this removal is ignored.
                this._locationRepository.Remove(entity.SignatureEnvelopeFieldLocations.ToList());
            }

            // Runs only after every field's placements were handed to the location repository. The
            // return value reflects the field removal alone.
            return base.Remove(fields);
        }

        /// <summary>Remove provided item.</summary>
        /// <param name="entity">Item to remove.</param>
        /// <returns>True if item removed.</returns>
        bool IRepository<SignatureEnvelopeField>.Remove(SignatureEnvelopeField entity)
        {
            return this.Remove(entity);
        }

        /// <summary>Remove provided item.</summary>
        /// <param name="entity">Item to remove.</param>
        /// <returns>True if success.</returns>
        public override bool Remove(SignatureEnvelopeField entity)
        {
            // Placements go first, as in the collection overload.
            this._locationRepository.Remove(entity.SignatureEnvelopeFieldLocations.ToList());
            return base.Remove(entity);
        }
    }
}
