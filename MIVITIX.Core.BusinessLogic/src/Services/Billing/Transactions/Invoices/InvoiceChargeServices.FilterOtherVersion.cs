/*
 * Loads billing charges for a list of charge ids and flattens each charge, together with its
 * insurance diagnosis rows and modifier rows, into BillingCharge objects. Filter splits the ids
 * into chunks. For each chunk it builds one repository query that left-joins Charge to
 * ChargeInsuranceDiagnosis and then to ChargeInsuranceModifier, and it concatenates the chunk
 * results. The returned sequence is lazy: no query runs until the caller enumerates it, and each
 * further enumeration runs the chunk queries again. All data is read through the class's _context
 * repositories.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        /// <summary>
        /// Returns one BillingCharge for each combination of a charge with one of its diagnosis
        /// rows and one of its modifier rows. A charge with 2 diagnosis rows and 3 modifier rows
        /// yields 6 items that share the same Id. A charge with neither kind of row yields one item
        /// whose diagnosis and modifier fields come from no row. Ids with no matching Charge
        /// produce nothing, and an empty id list produces an empty sequence without running any
        /// query.
        /// </summary>
        public IEnumerable<BillingCharge> Filter(SqlConnection connection, IEnumerable<int> chargeIds)
        {
            // Caps how many ids go into each query's Contains filter. Ids are assigned to chunks
            // by position, so 4500 ids form chunks of 2000, 2000 and 500 and cause three queries.
            int chunkSize = 2000;
            // These are queryables, not loaded lists, so they are composed into every chunk's
            // query rather than fetched once. Both are joined by matching their own Id to the
            // charge Id.
            IQueryable<ChargeInsuranceDiagnosis> diagnosisCharges = _context.GetRepository<ChargeInsuranceDiagnosis>().GetAll(false);
            IQueryable<ChargeInsuranceModifier> modifiersCharges = _context.GetRepository<ChargeInsuranceModifier>().GetAll(false);

            // Pairs each id with its position and groups by position divided by chunkSize, so
            // index 1999 lands in chunk 0 and index 2000 in chunk 1. This grouping and the
            // SelectMany run in memory over chargeIds. An id repeated in different chunks returns
            // its charge rows once per chunk, while repeats inside one chunk collapse through
            // Contains.
            IEnumerable<BillingCharge> result = chargeIds.Select((id, index) => new { index, id })
                                                        .GroupBy(x => x.index / chunkSize)
                                                        .Select(x => x.Select(p => p.id))
                                                        .SelectMany(chunkIds => {
                                                            // Each GroupJoin followed by DefaultIfEmpty and
                                                            // SelectMany acts as a left join. A charge with no
                                                            // diagnosis row keeps one row with mDiagnosis null,
                                                            // and the modifier join does the same with
                                                            // mModifier. Because the joins multiply, every
                                                            // diagnosis row is paired with every modifier row.
                                                            // This chain up to the anonymous projection is what
                                                            // the query provider translates, and the casts to
                                                            // int? let CptCodeId and PriceRuleId hold null. The
                                                            // BillingCharge Select that follows is applied in
                                                            // memory to the rows each chunk query returns.
                                                            return _context.GetRepository<Charge>()
                                                                        .GetAll(false)
                                                                        .Where(t => chunkIds.Contains(t.Id))
                                                                        .GroupJoin(diagnosisCharges,
                                                                            charge => charge.Id,
                                                                            diag => diag.Id,
                                                                            (charge, diag) => diag.Select(x => new { mCharges = charge, mDiagnosis = x })
                                                                                                  .DefaultIfEmpty(new { mCharges = charge, mDiagnosis = (ChargeInsuranceDiagnosis)null })
                                                                            )
                                                                        .SelectMany(x => x)
                                                                        .GroupJoin(modifiersCharges,
                                                                            charge => charge.mCharges.Id,
                                                                            modi => modi.Id,
                                                                            (charge, modi) => modi.Select(x => new { mCharges = charge.mCharges, mDiagnosis = charge.mDiagnosis, mModifier = x })
                                                                                                  .DefaultIfEmpty(new { mCharges = charge.mCharges, mDiagnosis = charge.mDiagnosis, mModifier = (ChargeInsuranceModifier)null })
                                                                            )
                                                                        .SelectMany(y => y)
                                                                        .Select(t => new
                                                                        {
                                                                            Id = t.mCharges.Id,
                                                                            OrderingPhysicianId = t.mCharges.OrderingPhysicianId,
                                                                            PermittedDiagnosis1Id = t.mDiagnosis.PermittedDiagnosis1Id,
                                                                            PermittedDiagnosis2Id = t.mDiagnosis.PermittedDiagnosis2Id,
                                                                            PermittedDiagnosis3Id = t.mDiagnosis.PermittedDiagnosis3Id,
                                                                            PermittedDiagnosis4Id = t.mDiagnosis.PermittedDiagnosis4Id,
                                                                            PermittedDiagnosisRuleId = t.mDiagnosis.PermittedDiagnosisRuleId,
                                                                            Modifier1Id = t.mModifier.Modifier1Id,
                                                                            Modifier2Id = t.mModifier.Modifier2Id,
                                                                            Modifier3Id = t.mModifier.Modifier3Id,
                                                                            Modifier4Id = t.mModifier.Modifier4Id,
                                                                            CptCodeId = (int?)t.mCharges.CptCode.Id,
                                                                            CptCode = t.mCharges.CptCode.Code,
                                                                            POS = t.mCharges.POS,
                                                                            TOS = t.mCharges.TOS,
                                                                            ChargeName = t.mCharges.ChargeName,
                                                                            OrderId = t.mCharges.OrderId,
                                                                            Price = t.mCharges.Price,
                                                                            Units = t.mCharges.Units,
                                                                            Status = t.mCharges.Status,
                                                                            PriceRuleId = (int?)t.mCharges.PriceRule.Id
                                                                        });
                                                            })
                                                        .Select(t => new BillingCharge
                                                        {
                                                            Id = t.Id,
                                                            OrderingPhysicianId = t.OrderingPhysicianId,
                                                            PermittedDiagnosis1Id = t.PermittedDiagnosis1Id,
                                                            PermittedDiagnosis2Id = t.PermittedDiagnosis2Id,
                                                            PermittedDiagnosis3Id = t.PermittedDiagnosis3Id,
                                                            PermittedDiagnosis4Id = t.PermittedDiagnosis4Id,
                                                            PermittedDiagnosisRuleId = t.PermittedDiagnosisRuleId,
                                                            Modifier1Id = t.Modifier1Id,
                                                            Modifier2Id = t.Modifier2Id,
                                                            Modifier3Id = t.Modifier3Id,
                                                            Modifier4Id = t.Modifier4Id,
                                                            CptCodeId = t.CptCodeId,
                                                            CptCode = t.CptCode,
                                                            POS = t.POS,
                                                            TOS = t.TOS,
                                                            ChargeName = t.ChargeName,
                                                            OrderId = t.OrderId,
                                                            Price = t.Price,
                                                            Units = t.Units,
                                                            Status = t.Status,
                                                            PriceRuleId = t.PriceRuleId
                                                        });
            // The sequence is deferred, so a caller that enumerates it more than once, or calls
            // Count before looping, sends the database queries each time; use ToList when repeated
            // passes are needed. Enumeration must also happen while _context can still run
            // queries, since nothing has been fetched at this point.
            return result;
        }
    }
}
