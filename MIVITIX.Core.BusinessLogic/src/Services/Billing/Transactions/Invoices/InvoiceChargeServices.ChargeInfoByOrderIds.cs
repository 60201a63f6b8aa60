/*
 * Gathers every billable charge on a given set of orders into one flat list of ChargeInfoDTO rows,
 * so that charges stored in seven separate tables can be handled together. Each charge table is
 * filtered by order id, with rows marked NoChargesInvoice left out. Each row is tagged with its
 * BillingCharge type and mapped onto the same shape: its own Id, the catalogue item it bills
 * (ChargeId), the item it sits under (ParentId) and its test (TestId). The seven results are then
 * joined into one sequence.
 */
#region

using AutoMapper;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using Z.EntityFramework.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;

/// <summary>
///     A service layer used to manage charges for invoices.
/// </summary>
public partial class InvoiceChargeServices : IChargeServices, IDisposable
{
    /// <summary>
    /// Every charge kind uses the same order-id and bill-mode filter, so a change to which charges
    /// count must be made in all seven queries.
    /// </summary>
    private IEnumerable<ChargeInfoDTO> GetChargeInfoChunk(IEnumerable<int> chunkIds)
    {
        // A test charge is a top-level row: ParentId is 0, and TestId repeats ChargeId because
        // both come from the test.
        var tests = _context.GetRepository<TestCharge>()
            .GetAll()
            .Where(t => chunkIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.NoChargesInvoice)
            .Select(t => new ChargeInfoDTO
            {
                ChargeType = BillingCharge.Test,
                Id = t.Id,
                ChargeId = t.TestId,
                ParentId = 0,
                TestId = t.TestId
            });
        
        // A procedure hangs under its test, so the test id fills both ParentId and TestId.
        var procedures = _context.GetRepository<ProcedureCharge>()
            .GetAll()
            .Where(t => chunkIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.NoChargesInvoice)
            .Select(t => new ChargeInfoDTO
            {
                ChargeType = BillingCharge.Procedure,
                Id = t.Id,
                ChargeId = t.ProcedureId,
                ParentId = t.TestId,
                TestId = t.TestId
            });

        // Additional fees are not tied to a test, so ParentId and TestId are both 0.
        var additionalFees = _context.GetRepository<AdditionalFeeCharge>()
            .GetAll()
            .Where(t => chunkIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.NoChargesInvoice)
            .Select(t => new ChargeInfoDTO
            {
                ChargeType = BillingCharge.AdditionalFee,
                Id = t.Id,
                ChargeId = t.AdditionalFeeId,
                ParentId = 0,
                TestId = 0
            });

        // Travel fees are also not tied to a test, so ParentId and TestId are both 0.
        var travelFees = _context.GetRepository<TravelFeeCharge>()
            .GetAll()
            .Where(t => chunkIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.NoChargesInvoice)
            .Select(t => new ChargeInfoDTO
            {
                ChargeType = BillingCharge.TravelFee,
                Id = t.Id,
                ChargeId = t.TravelFeeId,
                ParentId = 0,
                TestId = 0
            });

        // Billing rule charges apply to the order as a whole, so ParentId and TestId are both 0.
        var billingRules = _context.GetRepository<BillingRuleCharge>()
            .GetAll()
            .Where(t => chunkIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.NoChargesInvoice)
            .Select(t => new ChargeInfoDTO
            {
                ChargeType = BillingCharge.BillingRule,
                Id = t.Id,
                ChargeId = t.BillingRuleId,
                ParentId = 0,
                TestId = 0
            });

        // An organism hangs under its test, in the same way as a procedure.
        var organisms = _context.GetRepository<OrganismCharge>()
            .GetAll()
            .Where(t => chunkIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.NoChargesInvoice)
            .Select(t => new ChargeInfoDTO
            {
                ChargeType = BillingCharge.Organism,
                Id = t.Id,
                ChargeId = t.OrganismId,
                ParentId = t.TestId,
                TestId = t.TestId
            });

        // A sensitivity is two levels down: for a sensitivity on organism 12 within test 5,
        // ParentId is 12 and TestId is 5.
        var sensitivities = _context.GetRepository<SensitivityCharge>()
            .GetAll()
            .Where(t => chunkIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.NoChargesInvoice)
            .Select(t => new ChargeInfoDTO
            {
                ChargeType = BillingCharge.Sensitivity,
                Id = t.Id,
                ChargeId = t.SensitivityId,
                ParentId = t.OrganismId,
                TestId = t.TestId
            });
        
        // Union, unlike Concat, drops rows that compare equal. Rows from different tables still
        // stay apart, because their ChargeType values differ.
        return tests.Union(procedures)
            .Union(additionalFees)
            .Union(travelFees)
            .Union(billingRules)
            .Union(organisms)
            .Union(sensitivities);
    }
}
