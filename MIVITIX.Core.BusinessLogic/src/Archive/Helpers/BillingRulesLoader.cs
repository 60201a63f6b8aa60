/*
 * Loads, from the unit of work's repository, the active test billing rules that match a billing
 * filter. The filter is set once in the constructor and read on each GetBillingRules call, and
 * Dispose only drops the unit of work reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.", false)]
    public class BillingRulesLoader : IDisposable
    {
        private IUnitOfWork _context;
        private readonly BillingFilter _billingFilters;
        public BillingRulesLoader(IUnitOfWork context, BillingFilter billingFilters)
        {
            _context = context;
            _billingFilters = billingFilters;
        }

        /// <summary>
        /// Besides being active with the same billing type, a rule matches when each of its client,
        /// bill type, payer and patient ids is either null, acting as a wildcard, or equal to the
        /// filter value. Example: a rule with only PayerId 7 set matches any client and patient
        /// when the filter's PayerId is 7.
        /// </summary>
        public List<TestBillingRule> GetBillingRules()
        {
            var patientId = _billingFilters.PatientId;
            var clientId = _billingFilters.ClientId;
            var billTypeId = _billingFilters.BillTypeId;
            var payerId = _billingFilters.PayerId;
            var billTo = _billingFilters.BillingInfoType;
            return _context.GetRepository<TestBillingRule>()
                          .GetAll(false)
                          .Where(
                              m => m.Active && m.BillingInfoType == billTo
                                   && (!m.ClientId.HasValue || m.ClientId == clientId)
                                   && (!m.BillTypeId.HasValue || m.BillTypeId == billTypeId)
                                   && (!m.PayerId.HasValue || m.PayerId == payerId)
                                   && (!m.PatientId.HasValue || m.PatientId == patientId)).ToList();
        }
        public void Dispose()
        {
            // The unit of work itself is not disposed here.
            _context = null;
        }
    }
}
