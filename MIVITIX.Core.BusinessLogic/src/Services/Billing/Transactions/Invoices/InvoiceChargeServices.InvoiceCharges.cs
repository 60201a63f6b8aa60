/*
 * Builds the charge list for an invoice from its orders and assigns each charge a display
 * position. GetInvoiceCharges loads modifier charges and looks up their types. It copies type,
 * hierarchy ids, amount and joined modifier codes onto each charge, then hands the list to
 * ReorderCharges. ReorderCharge numbers charges through a shared running counter: tests with their
 * organisms, susceptibilities and profiles, then discounts, notes and legendary items.
 * GetChargeInfo queries charge info in batches of order ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;

public partial class InvoiceChargeServices : IChargeServices, IDisposable
{
    /// <summary>
    /// The counter is passed by ref so numbering continues from where a previous call stopped;
    /// every assignment takes pos and then increments it. Starting at 0, a test with one organism
    /// that has two susceptibilities gets 0, the organism 1, and the susceptibilities 2 and 3.
    /// </summary>
    private void ReorderCharge(IEnumerable<IChargePosition> list, ref int pos)
    {
        // Charges of other types keep their old position, as do organisms and profiles whose
        // ParentId matches no test.
        var tests = list.Where(t => t.ChargeType == BillingCharge.Test).ToArray();

        foreach (var test in tests)
        {
            test.position = pos++;
            var organisms = list
                .Where(t => t.ChargeType == BillingCharge.Organism && t.ParentId == test.ChargeId).ToArray();
            foreach (var organism in organisms)
            {
                organism.position = pos++;
                // Susceptibilities are numbered only after the organism row with the highest Id
                // for that ChargeId. Duplicate organism rows therefore share one block of
                // susceptibilities after the last duplicate.
                if (!organisms.Any(t => t.Id > organism.Id && t.ChargeId == organism.ChargeId))
                {
                    var susceptibilities = list
                        .Where(t => t.ChargeType == BillingCharge.Susceptibility && t.TestId == test.ChargeId &&
                                    t.ParentId == organism.ChargeId);
                    foreach (var susceptibility in susceptibilities) susceptibility.position = pos++;
                }
            }

            var profiles = list.Where(t => t.ChargeType == BillingCharge.Cluster && t.ParentId == test.ChargeId);

            foreach (var profile in profiles) profile.position = pos++;
        }

        var discounts =
            list.Where(t => t.ChargeType == BillingCharge.Discount);
        foreach (var discount in discounts) discount.position = pos++;

        var comments = list.Where(t => t.ChargeType == BillingCharge.Note);
        foreach (var comment in comments) comment.position = pos++;

        var legendaries = list.Where(t => t.ChargeType == BillingCharge.Legendary);
        foreach (var legendary in legendaries) legendary.position = pos++;
    }

    private IList<ChargeInfoDTO> GetChargeInfo(IEnumerable<int> orderIds)
    {
        // Order ids are queried in groups via Split(1000), and the per-group results are flattened
        // into one list.
        return orderIds.Split(1000).SelectMany(GetChargeInfoChunk).ToList();
    }

    /// <summary>
    /// 财务申请单消费品详细
    /// </summary>
    /// <param name="invoiceId">财务申请单Id</param>
    /// <returns>财务申请单消费品详细</returns>
    public IList<ChargeClientPatientDTO> GetInvoiceCharges(int invoiceId, IEnumerable<int> orderIds)
    {
        // Reuses the input when it is already an array, so it is enumerated only once.
        var orders = orderIds as int[] ?? orderIds.ToArray();
        var listCharges = GetModifierCharges(orders, false);
        var idslist = listCharges.Select(t => t.Id);
        var chargeTypes = GetChargeType(idslist);
        foreach (var item in listCharges)
        {
            var chargeType = chargeTypes.FirstOrDefault(t => t.Id == item.Id);
            // Charges without a type entry keep no Amount or Modifier.
            if (chargeType == null) continue;
            item.ChargeType = chargeType.ChargeType;
            item.ChargeId = chargeType.ChargeId;
            item.ParentId = chargeType.ParentId;
            item.TestId = chargeType.TestId;
            // For example, Price 12.5 and 3 units give 37.5.
            item.Amount = item.Price * item.NumberOfUnits;

            var modcode = item.Modifier1?.Code;

            // Codes are joined with ", ", and empty ones are skipped, so A, empty and C give "A,
            // C".
            if (!string.IsNullOrEmpty(item.Modifier2?.Code)) modcode = $"{modcode}, {item.Modifier2.Code}";
            if (!string.IsNullOrEmpty(item.Modifier3?.Code)) modcode = $"{modcode}, {item.Modifier3.Code}";
            if (!string.IsNullOrEmpty(item.Modifier4?.Code)) modcode = $"{modcode}, {item.Modifier4.Code}";

            item.Modifier = modcode;
        }

        ReorderCharges(listCharges);

        return listCharges;
    }
}
