/*
 * Supplies the active permitted diagnoses as primary elements, fetched on each call through a
 * service from the global provider, and returns the ids set on ListIds as the foreign keys.
 */
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// The class has no state beyond Id and ListIds, so instances can be reused between lookups.
    /// </summary>
    internal class PermittedDiagnosisRelation : IDtoRepository<PermittedDiagnosisDTO>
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

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        public IList<PermittedDiagnosisDTO> GetPrimaryAllElements()
        {
            // Disposed automatically when the method returns.
            using var permittedDiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>();
            // ToList materialises the results before the service is disposed.
            return permittedDiagnosisService.GetActives().ToList();
        }

        #endregion Implementation of IDtoRepository


    }
}
