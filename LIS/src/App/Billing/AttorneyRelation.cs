using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys;
using MIVITIX.LIS.Environment;

// ReSharper disable once CheckNamespace

namespace App.Billing
{/// <summary>
    ///     'Attorney Access Relation'
    /// </summary>
    internal class AttorneyRelation : IDtoRepository<AttorneyDTO>
    {/// <summary>
        ///     'Attorney's Identifier'
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        ///     'Attorney's List Identifier's'
        /// </summary>
        public IList<int> ListIds { get; set; }

        /// <summary>
        ///     'Get Primary All Elements'
        /// </summary>
        /// <returns>return Primary All Elements</returns>
        public IList<AttorneyDTO> GetPrimaryAllElements()
        {
            // The service is disposed at the end of the block, and ToList runs first so the caller
            // gets a populated list.
            // AttorneyService is not IDisposable, so it is disposed explicitly rather than by a using block.
            var sv = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AttorneyService>();
            try
            {
                // Only active attorneys are returned. No filter can widen or narrow the set.
                return sv.GetActive().ToList();
            }
            finally
            {
                sv.Dispose();
            }
        }

        /// <summary>
        ///     'Get Foreign Ids'
        /// </summary>
        /// <returns>return Foreign Ids</returns>
        public IList<int> GetForeignIds()
        {
            // Returns null if ListIds was never assigned, because there is no fallback to an empty
            // list.
            return ListIds;
        }
    }

}
