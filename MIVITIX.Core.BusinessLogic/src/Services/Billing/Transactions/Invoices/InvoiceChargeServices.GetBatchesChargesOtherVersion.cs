/*
 * Builds the billable charge rows for a set of orders: charges are filtered by order, bill mode
 * and status, left-joined to their insurance modifiers and projected into grouping items. The
 * filter depends on the shared IsOnlyForPatientResponsability flag, and the join uses the
 * modifiersCharges collection held by the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        /// <summary>
        /// Takes order ids, not charge ids, and yields one item per charge/modifier pairing for
        /// those orders.
        /// </summary>
        private IEnumerable<BillingAddendumChargeGroupByItem> GetBatchesCharges(IEnumerable<int> chunkIds)
        {
            // Suspended charges and those not Invoiced or PrepareForBilling are dropped; the flag
            // then keeps only PatientResponsability charges when true, or all others when false.
            // GroupJoin plus DefaultIfEmpty and SelectMany form a left join on charge Id. A charge
            // with two modifier rows yields two items sharing one Id, and a charge with none still
            // yields one item with a null modifier.
            var query = _context.GetRepository<Charge>().GetAll(false).Where(t => chunkIds.Contains(t.OrderId)
                                                                                  && t.BillMode != BillingChargeBillMode.Suspended
                                                                                  && (t.Status == BillingChargeStatus.Invoiced || t.Status == BillingChargeStatus.PrepareForBilling)
                                                                                  && (IsOnlyForPatientResponsability ? t.BillMode == BillingChargeBillMode.PatientResponsability : t.BillMode != BillingChargeBillMode.PatientResponsability))
                .GroupJoin(modifiersCharges, charge => charge.Id, modi => modi.Id, (charge, modi) => modi
                    .Select(x => new
                    {
                        mCharges = charge,
                        mModifier = x
                    }).DefaultIfEmpty(new
                    {
                        mCharges = charge,
                        mModifier = (ChargeInsuranceModifier)null
                    })).SelectMany(y => y).Select(t => new BillingAddendumChargeGroupByItem
                {
                    Id = t.mCharges.Id,
                    OrderingPhysicianId = t.mCharges.OrderingPhysicianId,
                    Modifier1Id = t.mModifier.Modifier1Id,
                    Modifier2Id = t.mModifier.Modifier2Id,
                    Modifier3Id = t.mModifier.Modifier3Id,
                    Modifier4Id = t.mModifier.Modifier4Id,
                    CptCodeId = (int?)t.mCharges.CptCode.Id,
                    #region add cptCodeId and pos to group by to generate a new batch for everyone
                    CptCode = t.mCharges.CptCode.Code,
                    Pos = t.mCharges.CptCode.Pos,
                    Tos = t.mCharges.CptCode.Tos,
                    #endregion
                    ChargeName = t.mCharges.ChargeName,
                    OrderId = t.mCharges.OrderId,
                    Price = t.mCharges.Price,
                    Units = t.mCharges.Units,
                    Status = t.mCharges.Status,
                    Deductible = t.mCharges.Deductible,
                    CoIns = t.mCharges.CoIns,
                    CoPay = t.mCharges.CoPay,
                    PatientResponsabilityAmount = t.mCharges.PatientResponsabilityAmount,
                    BillMode = t.mCharges.BillMode,
                    PriceRuleId = (int?)t.mCharges.PriceRule.Id
                });
            // The query is deferred, so nothing runs and the flag is not read until the caller
            // enumerates the result.
            return query;
        }
    }
}
