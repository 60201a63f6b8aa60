/*
 * Supplies the active microbiology sources as primary elements, fetched through a service from the
 * global provider on each call, and returns the ids set on ListIds as the foreign keys.
 */
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Source Relation
    /// </summary>
    internal class SourceRelation : IDtoRepository<SourceDTO>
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

        public IList<SourceDTO> GetPrimaryAllElements()
        {
            // The using declaration disposes the service when the method returns.
            using var sourceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SourceService>();
            // ToList reads every active source into memory before that disposal.
            return sourceService.GetActives().ToList();
        }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        #endregion Implementation of IDtoRepository
    }
}
