/*
 * Loads billable charges for a set of order ids as flat ChargeDataModel records, each joined with
 * its diagnosis and modifier data. The ids are split into chunks, and each chunk runs one database
 * query. Charges with cash or facility-charges-only bill modes are dropped, as are voided or
 * cancelled charges. The rows from each query are turned into models in memory and added to one
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Services;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        /// <summary>
        /// The ids are matched against Charge.OrderId. Empty input gives no chunks and an empty
        /// list.
        /// </summary>
        public IEnumerable<ChargeDataModel> GetOrderCharges(IEnumerable<int> invoiceIds)
        {
            var chargesDataList = new List<ChargeDataModel>();
            // These two queries are not run here. They stay as expressions and become left joins
            // inside each chunk's query. AsExpandable is LinqKit's wrapper that lets composed
            // expressions be translated.
            var diagnosisCharges = _context.GetRepository<ChargeInsuranceDiagnosis>().GetAll().AsExpandable();
            var modifiersCharges = _context.GetRepository<ChargeInsuranceModifier>().GetAll().AsExpandable();

            // Each id in a chunk becomes one SQL parameter, so the chunk size stays one below the
            // limit. For example, with a limit of 2100, 5000 ids run as three queries of 2099,
            // 2099 and 802 ids.
            foreach (var chunkIds in invoiceIds.Chunk(_sqlMaximumParametersNumber - 1))
            {
                // Each GroupJoin and SelectMany pair with DefaultIfEmpty forms a left outer join
                // on the charge Id. A charge with no diagnosis or modifier row is still returned,
                // with those fields null. The (int?) casts let a missing CptCode or PriceRule come
                // back as null rather than fail.
                var query = _context.GetRepository<Charge>().GetAll(false)
                                    .Where(t => chunkIds.Contains(t.OrderId))
                                    .Where(t => t.BillMode != BillingBillingMode.Cash && t.BillMode != BillingBillingMode.FacilityChargesOnly)
                                    .Where(t => t.Status != BillingChargeStatus.Voided && t.Status != BillingChargeStatus.Cancelled)
                                    .GroupJoin(diagnosisCharges, charge => charge.Id, diag => diag.Id, (charge, diag) => new { mCharges = charge, mDiagnosis = diag })
                                    .SelectMany(x => x.mDiagnosis.DefaultIfEmpty(), (x, y) => new { mCharges = x.mCharges, mDiagnosis = y })

                                    .GroupJoin(modifiersCharges, charge => charge.mCharges.Id, modi => modi.Id, (charge, modi) => new { mCharges = charge.mCharges, mDiagnosis = charge.mDiagnosis, mModifier = modi })
                                    .SelectMany(x => x.mModifier.DefaultIfEmpty(), (x, y) => new { mCharges = x.mCharges, mDiagnosis = x.mDiagnosis, mModifier = y })

                                    .Select(t => new
                                    {
                                        ChargeId = t.mCharges.Id,
                                        PhysicianId = t.mCharges.OrderingPhysicianId,
                                        PermittedDiagnosis1 = t.mDiagnosis.PermittedDiagnosis1Id,
                                        PermittedDiagnosis2 = t.mDiagnosis.PermittedDiagnosis2Id,
                                        PermittedDiagnosis3 = t.mDiagnosis.PermittedDiagnosis3Id,
                                        PermittedDiagnosis4 = t.mDiagnosis.PermittedDiagnosis4Id,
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

                // ToArray runs the query first, so the ChargeDataModel constructor, which SQL
                // cannot express, is called only on rows already in memory.
                var result = query.ToArray().Select(x => new ChargeDataModel((int)x.ChargeId, (int)x.OrderId, x.PhysicianId, x.PermittedDiagnosis1, x.PermittedDiagnosis2, x.PermittedDiagnosis3, x.PermittedDiagnosis4, x.PermittedDiagnosisRuleId, x.Modifier1Id, x.Modifier2Id, x.Modifier3Id, x.Modifier4Id, x.CptCodeId, x.CptCode, x.POS, x.TOS, x.ChargeName, x.Price, x.Units, (int)x.Status, x.PriceRuleId)).ToList();
                // Results from all chunks build up in one list, in chunk order.
                chargesDataList.AddRange(result);
            }

            return chargesDataList;
        }
    }
}
