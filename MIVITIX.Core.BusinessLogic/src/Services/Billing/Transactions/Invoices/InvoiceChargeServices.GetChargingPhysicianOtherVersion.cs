/*
 * Collects the billable charges on one invoice for a set of order ids and pairs each charge with
 * its insurance modifier rows. Order ids arrive pre-split into chunks, each chunk runs its own
 * query against the invoice data, and the rows are then copied into
 * BillingChargingPhysicianProjection objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        /// <summary>
        /// Returns a materialized list; the orderIds argument does not shape the query, only the
        /// ids inside chunkedIEnumerable filter the charges.
        /// </summary>
        private IEnumerable<BillingChargingPhysicianProjection> GetChargingPhysician(int invoiceId, IEnumerable<int> orderIds, IQueryable<ChargeInsuranceModifier> modifiersCharges, IEnumerable<IEnumerable<int>> chunkedIEnumerable)
        {
            // Each chunk becomes a separate query and SelectMany concatenates the results in chunk
            // order, so chunks [1,2] and [3] give two queries whose rows are appended. Charges
            // whose BillMode is DoNoteBill are dropped. GroupJoin on charge Id plus DefaultIfEmpty
            // forms a left outer join: a charge with two matching modifier rows yields two
            // results, and a charge with none still yields one, with a null modifier. CptCodeId is
            // cast to int? so the anonymous type can hold a missing value.
            var chargingPhysicianCharges = chunkedIEnumerable.SelectMany(chunkIds => _context.GetRepository<BillingInvoiceData>()
                .GetAll(false)
                .Where(t => t.InvoiceId == invoiceId)
                .Select(t => t.Charge)
                .Where(t => chunkIds.Contains(t.OrderId) &&
                            t.BillMode != BillingChargeBillMode.DoNoteBill)
                .GroupJoin(modifiersCharges, charge => charge.Id, modi => modi.Id,
                    (charge, modi) => modi.Select(x => new { mCharges = charge, mModifier = x })
                        .DefaultIfEmpty(new { mCharges = charge, mModifier = (ChargeInsuranceModifier)null }))
                .SelectMany(y => y)
                .Select(
                    t =>
                        new
                        {
                            Id = t.mCharges.Id,
                            OrderingPhysicianId = t.mCharges.OrderingPhysicianId,
                            Modifier1Id = t.mModifier.Modifier1Id,
                            Modifier2Id = t.mModifier.Modifier2Id,
                            Modifier3Id = t.mModifier.Modifier3Id,
                            Modifier4Id = t.mModifier.Modifier4Id,
                            CptCodeId = (int?)t.mCharges.CptCode.Id,
                            CptCode = t.mCharges.CptCode.Code,
                            Pos = t.mCharges.CptCode.Pos,
                            Tos = t.mCharges.CptCode.Tos,
                            ChargeName = t.mCharges.ChargeName,
                            OrderId = t.mCharges.OrderId,
                            Price = t.mCharges.Price,
                            Units = t.mCharges.Units,
                            Status = t.mCharges.Status,
                            Deductible = t.mCharges.Deductible,
                            CoIns = t.mCharges.CoIns,
                            CoPay = t.mCharges.CoPay,
                            BillMode = t.mCharges.BillMode
                        }
                ));

            // ToList runs every chunk query at once, while _context is still in use, so callers
            // get fixed results rather than a deferred query.
            return chargingPhysicianCharges.Select(
                t =>
                    new BillingChargingPhysicianProjection
                    {
                        Id = t.Id,
                        OrderingPhysicianId = t.OrderingPhysicianId,
                        Modifier1Id = t.Modifier1Id,
                        Modifier2Id = t.Modifier2Id,
                        Modifier3Id = t.Modifier3Id,
                        Modifier4Id = t.Modifier4Id,
                        CptCodeId = t.CptCodeId,
                        CptCode = t.CptCode,
                        Pos = t.Pos,
                        Tos = t.Tos,
                        ChargeName = t.ChargeName,
                        OrderId = t.OrderId,
                        Price = t.Price,
                        Units = t.Units,
                        Status = t.Status,
                        Deductible = t.Deductible,
                        CoIns = t.CoIns,
                        CoPay = t.CoPay,
                        BillMode = t.BillMode
                    }
            ).ToList();
        }
    }
}
