using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    /// <summary>
    /// Organism relation
    /// </summary>
    internal class ExternalRelation : IDtoRepository<Organism2>
    {
        #region Implementation of IDtoRepository

        /// <summary>
        /// Int for filter
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// List of ids for filter
        /// </summary>
        public IList<int> ListIds { get; set; }

        /// <summary>
        /// Builds a new lookup on every call; the result is not cached between calls.
        /// </summary>
        public IList<Organism2> GetPrimaryAllElements()
        {
            var organismLookup = new OrganismLookup();
            return organismLookup.GetActiveOrganisms().ToList();

        }

        /// <summary>
        /// Returns the assigned list as is, null if never set.
        /// </summary>
        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        #endregion Implementation of IDtoRepository
    }
}
