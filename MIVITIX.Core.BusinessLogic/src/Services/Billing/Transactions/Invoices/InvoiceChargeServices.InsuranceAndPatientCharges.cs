/*
 * Builds the charge lines for insurance and patient invoices. Each line is taken from one charge
 * query and joined by Id with a second query that gives charge type, charge id, parent and test.
 * The join also sets the line's amount and a comma-joined modifier string. Insurance lines and
 * general lines are loaded by order ids, and their positions are then renumbered by
 * ReorderCharges. Patient invoice lines are loaded by the charge ids in the invoice data, take
 * their units from it, and keep their order. A line with no matching join row stays exactly as
 * loaded.
 */
#region Using

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion Using

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        /// <summary>
        /// Loads the link rows for every referenced rule in a single query, then fills each item's
        /// Diagnosis list in memory. Items without a rule id keep whatever Diagnosis they already
        /// had.
        /// </summary>
        private void SetPermittedDX(ref IList<ChargeInsuranceDTO> items)
        {
            var ids = items.Where(t => t.PermittedDXRuleId != null).Select(t => t.PermittedDXRuleId.Value).Distinct();
            // Only the four needed columns are projected, and ToList runs the query once so the
            // per-item filtering below does not hit the database again.
            var m2Ms = _context.GetRepository<M2MBillingPermittedDiagnosisBillingDiagnosis>()
                .GetAll(false)
                .Where(t => ids.Contains(t.BillingPermittedDiagnosisId))
                .Select(t => new
                {
                    t.BillingDiagnosisId,
                    t.BillingPermittedDiagnosisId,
                    t.BillingDiagnosis.Code,
                    t.BillingDiagnosis.Name
                }).ToList();

            foreach (var item in items)
            {
                if (item.PermittedDXRuleId != null)
                {
                    // A rule with no link rows gives its items an empty list rather than null. Two
                    // items sharing a rule id each get their own new list of new DTOs.
                    item.Diagnosis = m2Ms
                        .Where(t => t.BillingPermittedDiagnosisId == item.PermittedDXRuleId)
                        .Select(t => new DiagnosisInsuranceDTO { Id = t.BillingDiagnosisId, Code = t.Code, Name = t.Name })
                        .ToList();
                }
            }
        }

        /// <summary>
        /// When requested, permitted diagnoses are attached before the charge info is merged. The
        /// final step renumbers the lines across orders.
        /// </summary>
        public IList<ChargeInsuranceDTO> GetInsuranceCharges(IEnumerable<int> orderIds, bool includePermittedDx = false)
        {
            var itemsList = GetDiagnosisModifierCharges(orderIds);
            if (includePermittedDx)
            {
                SetPermittedDX(ref itemsList);
            }
            var itemsCharge = GetChargeInfo(orderIds);

            foreach (var item in itemsList)
            {
                // Lookup is a linear scan per item, so the cost grows with lines times charge
                // rows.
                var charge = itemsCharge.FirstOrDefault(t => t.Id == item.Id);
                if (charge != null)
                {
                    item.ChargeType = charge.ChargeType;
                    item.ChargeId = charge.ChargeId;
                    item.ParentId = charge.ParentId;
                    item.TestId = charge.TestId;
                    // An excluded charge is forced to zero whatever its price. Otherwise, for
                    // example, price 12.50 with 3 units gives 37.50.
                    item.Amount = item.ChargeStatus == BillingChargeStatus.ExcludedFromBilling ? decimal.Zero : item.Price * item.NumberOfUnits;
                    // Starts from the first modifier code and appends each later non-empty code
                    // after ", ". For example, codes "26", empty, "59" produce "26, 59".
                    var modifiers = item.Modifier1?.Code;
                    if (!string.IsNullOrEmpty(item.Modifier2?.Code)) { modifiers += $", {item.Modifier2.Code}"; }
                    if (!string.IsNullOrEmpty(item.Modifier3?.Code)) { modifiers += $", {item.Modifier3.Code}"; }
                    if (!string.IsNullOrEmpty(item.Modifier4?.Code)) { modifiers += $", {item.Modifier4.Code}"; }

                    item.Modifier = modifiers;
                }
            }

            // Runs after all amounts and modifiers are set, so numbering covers the fully built
            // list.
            ReorderCharges(itemsList);

            return itemsList;
        }

        /// <summary>
        /// Unlike GetPatientInvoiceCharges, this rebuilds the unit price from the patient's share
        /// parts before computing the amount.
        /// </summary>
        public IList<ChargeClientPatientDTO> GetPatientResponsabilityInvoiceCharges(IList<InvoiceDataDTO> invoiceDatas)
        {
            var ids = invoiceDatas.Select(t => t.ChargeId).ToList();

            var itemsList = GetModifierCharges(ids);
            var itemsCharge = GetChargeType(ids);

            foreach (var item in itemsList)
            {
                // A line needs both invoice data and charge info to be updated. Without them it
                // keeps its loaded units, price and amount.
                var data = invoiceDatas.FirstOrDefault(t => t.ChargeId == item.Id);
                var charge = itemsCharge.FirstOrDefault(t => t.Id == item.Id);
                if (charge != null && data != null)
                {
                    item.ChargeType = charge.ChargeType;
                    item.ChargeId = charge.ChargeId;
                    item.ParentId = charge.ParentId;
                    item.TestId = charge.TestId;
                    item.NumberOfUnits = data.Units;
                    // For example, deductible 10, copay 5, coinsurance 2 and patient
                    // responsibility 3 give a price of 20. With 2 units from the invoice data, the
                    // amount is 40.
                    item.Price = item.Deductible + item.CoPay + item.CoIns + item.PatientResponsabilityAmount;
                    item.Amount = item.ChargeStatus == BillingChargeStatus.ExcludedFromBilling ? decimal.Zero : item.Price * item.NumberOfUnits;
                    var modifiers = item.Modifier1?.Code;
                    if (!string.IsNullOrEmpty(item.Modifier2?.Code)) { modifiers += $", {item.Modifier2.Code}"; }
                    if (!string.IsNullOrEmpty(item.Modifier3?.Code)) { modifiers += $", {item.Modifier3.Code}"; }
                    if (!string.IsNullOrEmpty(item.Modifier4?.Code)) { modifiers += $", {item.Modifier4.Code}"; }

                    item.Modifier = modifiers;
                }
            }

            return itemsList;
        }

        /// <summary>
        /// Keeps the loaded price and only replaces the units with those in the invoice data before
        /// recomputing the amount.
        /// </summary>
        public IList<ChargeClientPatientDTO> GetPatientInvoiceCharges(IList<InvoiceDataDTO> invoiceDatas)
        {
            var ids = invoiceDatas.Select(t => t.ChargeId).ToList();

            var itemsList = GetModifierCharges(ids);
            var itemsCharge = GetChargeType(ids);

            foreach (var item in itemsList)
            {
                var data = invoiceDatas.FirstOrDefault(t => t.ChargeId == item.Id);
                var charge = itemsCharge.FirstOrDefault(t => t.Id == item.Id);
                if (charge != null && data != null)
                {
                    item.ChargeType = charge.ChargeType;
                    item.ChargeId = charge.ChargeId;
                    item.ParentId = charge.ParentId;
                    item.TestId = charge.TestId;
                    // Units come from the invoice data, not from the stored charge, so the amount
                    // reflects the invoiced quantity.
                    item.NumberOfUnits = data.Units;
                    item.Amount = item.ChargeStatus == BillingChargeStatus.ExcludedFromBilling ? decimal.Zero : item.Price * item.NumberOfUnits;
                    var modifiers = item.Modifier1?.Code;
                    if (!string.IsNullOrEmpty(item.Modifier2?.Code)) { modifiers += $", {item.Modifier2.Code}"; }
                    if (!string.IsNullOrEmpty(item.Modifier3?.Code)) { modifiers += $", {item.Modifier3.Code}"; }
                    if (!string.IsNullOrEmpty(item.Modifier4?.Code)) { modifiers += $", {item.Modifier4.Code}"; }

                    item.Modifier = modifiers;
                }
            }

            return itemsList;
        }

        public IList<ChargeClientPatientDTO> GetCharges(IEnumerable<int> orderIds, bool onlyPatientResponsability = false)
        {
            // The ids are materialized once because they are passed to two separate queries.
            var ids = orderIds as int[] ?? orderIds.ToArray();
            // The flag is forwarded to GetModifierCharges, which decides how it filters the lines.
            var itemsList = GetModifierCharges(ids, onlyPatientResponsability);
            var itemsCharge = GetChargeInfo(ids);

            foreach (var item in itemsList)
            {
                var charge = itemsCharge.FirstOrDefault(t => t.Id == item.Id);
                if (charge != null)
                {
                    item.ChargeType = charge.ChargeType;
                    item.ChargeId = charge.ChargeId;
                    item.ParentId = charge.ParentId;
                    item.TestId = charge.TestId;

                    item.Amount = item.ChargeStatus == BillingChargeStatus.ExcludedFromBilling ? decimal.Zero : item.Price * item.NumberOfUnits;

                    var modifiers = item.Modifier1?.Code;
                    if (!string.IsNullOrEmpty(item.Modifier2?.Code)) { modifiers += $", {item.Modifier2.Code}"; }
                    if (!string.IsNullOrEmpty(item.Modifier3?.Code)) { modifiers += $", {item.Modifier3.Code}"; }
                    if (!string.IsNullOrEmpty(item.Modifier4?.Code)) { modifiers += $", {item.Modifier4.Code}"; }
                    item.Modifier = modifiers;
                }
            }

            ReorderCharges(itemsList);

            return itemsList;
        }

        /// <summary>
        /// Assigns positions with one running counter across all orders, taking orders from the
        /// highest id down. ReorderCharge receives the counter by ref so numbering continues
        /// between orders. For example, with orders 7 and 3, order 7's charges are numbered first
        /// and order 3's continue after them.
        /// </summary>
        private void ReorderCharges(IEnumerable<IChargePosition> orderCharges)
        {
            var chargeIndex = 1;
            var listCharges = orderCharges as IChargePosition[] ?? orderCharges.ToArray();
            // Distinct order ids come from GroupBy keys, and each order's charges are passed
            // lazily filtered from the same array.
            foreach (var orderId in listCharges.GroupBy(t => t.OrderId).Select(t => t.Key).OrderByDescending(t => t))
            {
                ReorderCharge(listCharges.Where(t => t.OrderId == orderId), ref chargeIndex);
            }
        }
    }
}
