/*
 * Gathers an order set's insurance charge lines and fills in each line's charge type, identifiers,
 * billed amount and joined modifier text. Diagnosis and modifier rows come first, optionally with
 * permitted diagnoses added. Seven charge tables are then queried into one shape and merged in the
 * database. That merged set is loaded into memory and matched to the rows by Id, and the list is
 * reordered before it is returned.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
	public partial class  DAOInvoiceInsurance :  DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        /// <summary>
        /// Rows that match no Id in the merged charge set keep the values they came with, because
        /// the loop below updates only matched rows.
        /// </summary>
        private IList<ChargeInsuranceDTO> GetCharges1(IEnumerable<int> orderIds, bool includePermittedDx = false)
        {
            IList<ChargeInsuranceDTO> result = GetDiagnosisModifierCharges(orderIds);

            if (includePermittedDx)
            {
                // The list is passed by reference, so the loop below works on whatever list
                // SetPermittedDX leaves here.
                SetPermittedDX(ref result);
            }

            var rep = _context.GetRepository<TestCharge>();
            var repProcedure = _context.GetRepository<ProcedureCharge>();
            var repAddFee = _context.GetRepository<AdditionalFeeCharge>();
            var repTravelFee = _context.GetRepository<TravelFeeCharge>();
            var repBillingRule = _context.GetRepository<BillingRuleCharge>();
            var repOrganism = _context.GetRepository<OrganismCharge>();
            var repSense = _context.GetRepository<SensitivityCharge>();

            // Every branch projects to an anonymous type with the same member names, types and
            // order, which Union needs. Charges with bill mode NoChargesInvoice are excluded in
            // each branch.
            var upperR = rep.GetAll(false).Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.NoChargesInvoice)
                .Select(t => new { ChargeType = BillingCharge.TestCharge, t.Id, ChargeId = t.TestId, ParentId = 0, t.TestId });

            // ParentId points to the owning charge. For procedure and organism charges it is the
            // test, for sensitivity charges it is the organism, and for top-level charges it is 0.
            var charges = upperR.Union(repProcedure.GetAll(false).Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.NoChargesInvoice)
                .Select(t => new { ChargeType = BillingCharge.ProcedureCharge, t.Id, ChargeId = t.ProcedureId, ParentId = t.TestId, t.TestId }));

            charges = charges.Union(repAddFee.GetAll(false).Where(t => orderIds.Contains(t.OrderId) && 
                t.BillMode != BillingChargeBillMode.NoChargesInvoice).Select(t => new { ChargeType = BillingCharge.AdditionalFeeCharge, t.Id, ChargeId = t.AdditionalFeeId, ParentId = 0, TestId = 0 }));

            charges = charges.Union(repTravelFee.GetAll(false).Where(t => orderIds.Contains(t.OrderId) && 
                t.BillMode != BillingChargeBillMode.NoChargesInvoice).Select(t => new { ChargeType = BillingCharge.TravelFeeCharge, t.Id, ChargeId = t.TravelFeeId, ParentId = 0, TestId = 0 }));

            charges = charges.Union(repBillingRule.GetAll(false).Where(t => orderIds.Contains(t.OrderId) && 
                t.BillMode != BillingChargeBillMode.NoChargesInvoice).Select(t => new { ChargeType = BillingCharge.BillingRuleCharge, t.Id, ChargeId = t.BillingRuleId, ParentId = 0, TestId = 0 }));

            charges = charges.Union(repOrganism.GetAll(false).Where(t => orderIds.Contains(t.OrderId) && 
                t.BillMode != BillingChargeBillMode.NoChargesInvoice).Select(t => new { ChargeType = BillingCharge.OrganismCharge, t.Id, ChargeId = t.OrganismId, ParentId = t.TestId, t.TestId }));

            charges = charges.Union(repSense.GetAll(false)
                .Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.NoChargesInvoice)
                .Select(t => new{ChargeType = BillingCharge.SensitivityCharge, t.Id,
                        ChargeId = t.SensitivityId, ParentId = t.OrganismId, t.TestId}));
            // One round trip runs the combined query. Union also drops rows that are identical in
            // all five members.
            var results = charges.ToList();
            foreach (var t in result)
            {
                var charge = results.FirstOrDefault(value => value.Id == t.Id);
                if (charge != null)
                {
                    t.ChargeType = charge.ChargeType;
                    t.ChargeId = charge.ChargeId;
                    t.ParentId = charge.ParentId;
                    t.TestId = charge.TestId;

                    // Past charges bill nothing. Otherwise Amount is Price times units, so a price
                    // of 12.5 with 3 units gives 37.5.
                    t.Amount = t.ChargeStatus == BillingChargeStatus.Past ? 0 : t.Price * t.NumberOfUnits;

                    // Codes that are present are joined with ", ". For example, Modifier1 "A",
                    // Modifier2 missing and Modifier3 "C" give "A, C".
                    var modifier = t.Modifier1?.Code;

                    if (!string.IsNullOrEmpty(t.Modifier2?.Code))
                        modifier = string.Concat(modifier, ", ", t.Modifier2.Code);

                    if (!string.IsNullOrEmpty(t.Modifier3?.Code))
                        modifier = string.Concat(modifier, ", ", t.Modifier3.Code);

                    if (!string.IsNullOrEmpty(t.Modifier4?.Code))
                        modifier = string.Concat(modifier, ", ", t.Modifier4.Code);

                    t.Modifier = modifier;
                }
            }

            // Ordering happens only after every ParentId and TestId is filled in, since those
            // values are set in the loop above.
            ReorderCharges(result);

            return result;
        }
    }
}
