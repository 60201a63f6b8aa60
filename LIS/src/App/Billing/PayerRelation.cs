/*
 * Supplies active payers as primary elements and returns the ids set on ListIds as the foreign
 * keys; each call to GetPrimaryAllElements creates a fresh payer service and queries it again.
 */
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Payers;

using MIVITIX.Core.DataTransferObjects.Billing;

using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Payer relation
    /// </summary>
    internal class PayerRelation : IDtoRepository<PayerDTO>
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

        public IList<PayerDTO> GetPrimaryAllElements()
        {
            // The service is disposed by the using declaration when the method exits.
            using var payerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>();

            // Materialising here means the returned list does not depend on the service after it
            // is disposed.
            IList<PayerDTO> listPayerDTO = payerService.GetActives().ToList();


            return listPayerDTO;

        }
        #endregion Implementation of IDtoRepository
    }
}
