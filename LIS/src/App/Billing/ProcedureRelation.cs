/*
 * Supplies active microbiology procedures as primary elements and returns the ids set on ListIds
 * as the foreign keys; each call opens and disposes its own procedure service.
 */
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Procedure relation
    /// </summary>
    internal class ProcedureRelation : IDtoRepository<ProcedureDTO>
    {
        #region Implementation of IDtoRepository

        /// <summary>
        /// List of ids for filter
        /// </summary>
        public IList<int> ListIds { get; set; }

        public IList<ProcedureDTO> GetPrimaryAllElements()
        {
            // The using declaration ends the service's lifetime at method exit.
            using var procedureService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ProcedureService>();
            // ToList fills the list while the service is still alive.
            return procedureService.GetActives().ToList();
        }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        #endregion Implementation of IDtoRepository
    }
}
