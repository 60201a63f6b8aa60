/*
 * Supplies active pathology prefixes as primary elements and returns the ids set on ListIds as the
 * foreign keys; each call creates, queries and disposes its own prefix service.
 */
using System.Collections.Generic;
using System.Linq;

using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.LIS.Environment;

namespace LIS.Express.AccessDbRelation
{
    public class PathologyPrefixesAccessDbRelation : IDtoRepository<PathologyPrefixDTO>
    {
        #region Implementation of IDtoRepository

        /// <summary>
        /// List of ids for filter
        /// </summary>
        public IList<int> ListIds { get; set; }

        public IList<PathologyPrefixDTO> GetPrimaryAllElements()
        {
            // The service lives only until this method returns.
            using var pathologyPrefixService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPrefixeService>();
            // ToList materialises the prefixes before the service is disposed.
            return pathologyPrefixService.GetActives().ToList();

        }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        #endregion Implementation of IDtoRepository
    }
}
