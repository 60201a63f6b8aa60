/*
 * Builds, for a set of charge ids, a list of charge DTOs carrying up to four billing modifiers
 * each. The charge modifier rows are read first, their modifier ids are then collected and used to
 * fetch the matching modifier codes and names in one query, and these are finally matched back
 * onto each charge in memory.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        private IList<ChargeClientPatientDTO> GetModifierCharges(IEnumerable<int> chargeIds)
        {
            var modifiersCharges = _context.GetRepository<ChargeInsuranceModifier>().GetAll(false);

            // The ids are passed through Split(1000) and each resulting group is queried
            // separately. Rows without Modifier1Id are dropped, even if later modifiers are set.
            var result = chargeIds.Split(1000).SelectMany(ids => modifiersCharges.Select(t => new
            {
                ChargeId = t.Id,
                t.Modifier1Id,
                t.Modifier2Id,
                t.Modifier3Id,
                t.Modifier4Id
            }).Where(t => ids.Contains(t.ChargeId) && t.Modifier1Id.HasValue)).ToList();

            var modifierIds = new List<int>();
            modifierIds.AddRange(result.Where(t => t.Modifier1Id.HasValue).Select(t => (int)t.Modifier1Id));
            modifierIds.AddRange(result.Where(t => t.Modifier2Id.HasValue).Select(t => (int)t.Modifier2Id));
            modifierIds.AddRange(result.Where(t => t.Modifier3Id.HasValue).Select(t => (int)t.Modifier3Id));
            modifierIds.AddRange(result.Where(t => t.Modifier4Id.HasValue).Select(t => (int)t.Modifier4Id));
            // Duplicate ids are removed here. For example, a row with Modifier1Id 5 and
            // Modifier3Id 5 gives the list [5, 5] and the set {5}.
            var distinctModifierIds = new HashSet<int>(modifierIds);

            // Only the modifiers referenced by the kept rows are loaded.
            var modifiers = _context.GetRepository<BillingModifier>().GetAll(false).Where(t=> distinctModifierIds.Contains(t.Id)).Select(t => new ItemDTO
            {
                Id = t.Id,
                Code = t.Code,
                Name = t.Name
            }).ToList();

            // FirstOrDefault leaves a slot null when its modifier id has no matching
            // BillingModifier.
            return result.Select(t => new ChargeClientPatientDTO
            {
                ChargeId = t.ChargeId,
                Modifier1 = t.Modifier1Id.HasValue ? modifiers.FirstOrDefault(m => m.Id == t.Modifier1Id) : null,
                Modifier2 = t.Modifier2Id.HasValue ? modifiers.FirstOrDefault(m => m.Id == t.Modifier2Id) : null,
                Modifier3 = t.Modifier3Id.HasValue ? modifiers.FirstOrDefault(m => m.Id == t.Modifier3Id) : null,
                Modifier4 = t.Modifier4Id.HasValue ? modifiers.FirstOrDefault(m => m.Id == t.Modifier4Id) : null
            }).ToList();
        }
    }
}
