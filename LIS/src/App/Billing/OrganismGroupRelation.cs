/*
 * Supplies the active organism groups as primary elements, read through a service from the global
 * provider on each call, and returns the filter ids set on ListIds as the foreign keys.
 */
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// OrganismGroup relation
    /// </summary>
    internal class OrganismGroupRelation : IDtoRepository<OrganismGroupDTO>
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

        public IList<OrganismGroupDTO> GetPrimaryAllElements()
        {
            // The using declaration disposes the service when the method returns.
            using var organismGroupService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrganismGroupService>();
            // ToList runs the query into a list before the service is disposed.
            return organismGroupService.GetActives().ToList();
        }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        #endregion Implementation of IDtoRepository
    }
}
