/*
 * Holds private helpers over a unit of work for order-billing relations and billing information.
 * One deletes M2MOrderBilling relations by id; it checks entities the context already tracks
 * before querying, and skips ids that resolve to nothing. The other picks out the billing
 * information in force at the moment of the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing
{
    [Obsolete("This wont be used anymore.")]
    public class InsuranceBillingInformationBussinesObject
    {
        private readonly IUnitOfWork _context;

        public InsuranceBillingInformationBussinesObject(IUnitOfWork context)
        {
            _context = context;
        }        

        #region Cleanner Methods

        private void DeleteBillingInformations(IEnumerable<int> billingsInformationId)
        {
            foreach (var billingInformationId in billingsInformationId)
            {
                var relation = _context.GetRepository<M2MOrderBilling>().Local.FirstOrDefault(m => m.Id == billingInformationId);
                relation ??= _context.GetRepository<M2MOrderBilling>().GetById(billingInformationId);
                if (relation is null) continue;

                _context.Delete(relation);
            }
        }

        #endregion

        #region Billing Procedures

        /// <summary>
        /// Keeps active entries whose optional start date is not after now and whose optional end
        /// date is not before now, ordered by BillingOrder; a missing date leaves that side open.
        /// </summary>
        private static IEnumerable<BillingInformation> GetActiveBillingInformations(IEnumerable<BillingInformation> collection)                                    
            => collection.Where(m => m.Active && (!m.StarDate.HasValue || m.StarDate <= DateTime.Now) && (!m.EndDate.HasValue || m.EndDate >= DateTime.Now)).OrderBy(m => m.BillingOrder);

        #endregion
    }
}
