/*
 * Builds one payment line for each invoice-data row of the requested insurance invoices, so each
 * charge comes with the payment records posted against it. A single query flattens each invoice
 * into its data rows and carries each row's charge, order and CPT values along with its nested
 * payment-charge records. The first loop sorts those records by transaction type and hold criteria
 * into payment, adjustment and patient-responsibility lists, plus single editable entries for
 * imported ones. A second pass fetches charge details once for all distinct charge ids through
 * GetChargesInfo, copies them onto every line and joins the code lists into display text.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// Lines come only from invoices whose Id is in insuranceIds, so an id with no match adds
        /// nothing and an empty sequence returns an empty list, with GetChargesInfo then called on
        /// an empty array.
        /// </summary>
        private IList<PaymentInsuranceChargesDTO> GetImportedCharges(IEnumerable<int> insuranceIds, Dictionary<int, IEnumerable<int>> info)
        {
            // Lines are added in query order and then completed in place by the second loop, so
            // the returned objects are these same instances.
            var charges = new List<PaymentInsuranceChargesDTO>();

            // The query stays deferred until ToList below, so it runs once. SelectMany yields one
            // record per invoice-data row tagged with its parent invoice id. Billed is Price times
            // Units, so a price of 25 with 3 units gives 75.
            var invoiceCharges = _context.GetRepository<BillingInvoiceInsurance>().GetAll(false).Where(t => insuranceIds.Contains(t.Id))
                .SelectMany(t => t.InvoiceData, (invoice, d) => new
                {
                    InvoiceId = invoice.Id,
                    OrderId = d.Charge.OrderId,
                    OrderNumber = d.Charge.Order.CodeValue,
                    InvoiceDataId = d.Id,
                    Id = d.ChargeId,
                    CptCodeId = d.Charge.CptCode.Id,
                    CptCode = d.Charge.CptCode.Code,
                    Price = d.Charge.Price,
                    NumberOfUnits = d.Charge.Units,
                    ChargeStatus = d.Charge.Status,
                    Position = d.Position,
                    Billed = d.Charge.Price*d.Charge.Units,
                    PaymentCharges = d.paymentCharges.Select(pc=> new
                    {
                        pc.Id,
                        pc.Amount,
                        pc.BillingInvoiceDataId,
                        pc.BillingPaymentId,
                        pc.BillingInvoiceData.ChargeId,
                        pc.BillingPayment.TransactionType,
                        pc.BillingPayment.HoldCriteria,
                        pc.Deductible,
                        pc.CoPay,
                        pc.CoIns,
                        RemarkCodes = pc.RemarkCodes.Select(rc=> new { rc.Code }),
                        AdjustmentCodes = pc.AdjustmentCodes.Select(ad => new { ad.AdjustmentCode.Code }),
                        GroupCodes = pc.AdjustmentCodes.Select(ad => new { ad.GroupCode })
                    })
                });

            // ToList runs the query once, so every filter in the loop body works on in-memory
            // projected values.
            foreach (var r in invoiceCharges.ToList())
            {
                // Payment records here mean transaction type Payment with any hold criteria except
                // Adjusment. They feed PaymentChargeDetailIds and Payments, and only the first of
                // them supplies the remark, adjustment and group code lists, which stay null when
                // none exists. An ImportedPayment record is also in Payments and an
                // ImportedAdjusment record also in Payments, each besides its editable slot.
                // PatientResponsabilities takes every Adjustment record except the two imported
                // holds, so one held as Adjusment is in both it and Adjustments. In every nested
                // DTO, ChargeId holds the invoice-data id and Id the billing payment id.
                var temp = new PaymentInsuranceChargesDTO
                {
                    InvoiceId = r.InvoiceId,
                    OrderId = r.OrderId,
                    OrderNumber = r.OrderNumber,
                    InvoiceDataId = r.InvoiceDataId,
                    Id = r.Id,
                    CptCodeId = r.CptCodeId,
                    CptCode = r.CptCode,
                    Price = r.Price,
                    NumberOfUnits= r.NumberOfUnits,
                    ChargeStatus = r.ChargeStatus,
                    Position = r.Position,
                    Billed = r.Billed,
                    PaymentChargeDetailIds = r.PaymentCharges.Where(t=>t.TransactionType == BillingTransactionType.Payment && t.HoldCriteria!=BillingHoldCriteria.Adjusment).Select(t=>t.Id).ToList(),
                    RemarkCodesList = r.PaymentCharges.Where(t => t.TransactionType == BillingTransactionType.Payment && t.HoldCriteria != BillingHoldCriteria.Adjusment).FirstOrDefault()?.RemarkCodes.Select(x=>x.Code).ToList(),
                    AdjustmentCodesList = r.PaymentCharges.Where(t => t.TransactionType == BillingTransactionType.Payment && t.HoldCriteria != BillingHoldCriteria.Adjusment).FirstOrDefault()?.AdjustmentCodes.Select(x => x.Code).ToList(),
                    GroupCodeList = r.PaymentCharges.Where(t => t.TransactionType == BillingTransactionType.Payment && t.HoldCriteria != BillingHoldCriteria.Adjusment).FirstOrDefault()?.GroupCodes.Select(x => x.GroupCode).ToList(),
                    EditablePayment =
                        r.PaymentCharges.Where(
                                t =>
                                    t.TransactionType == BillingTransactionType.Payment &&
                                    t.HoldCriteria == BillingHoldCriteria.ImportedPayment)
                            .Select(
                                p =>
                                    new PaymentInsuranceTransactionChargesDTo
                                    {
                                        ChargeId = p.BillingInvoiceDataId,
                                        Amount = p.Amount,
                                        Id = p.BillingPaymentId
                                    }).FirstOrDefault(),
                    EditableAdjusment =
                        r.PaymentCharges.Where(
                                t =>
                                    t.TransactionType == BillingTransactionType.Payment &&
                                    t.HoldCriteria == BillingHoldCriteria.ImportedAdjusment)
                            .Select(
                                p =>
                                    new PaymentInsuranceTransactionChargesDTo
                                    {
                                        ChargeId = p.BillingInvoiceDataId,
                                        Amount = p.Amount,
                                        Id = p.BillingPaymentId
                                    }).FirstOrDefault(),
                    Payments =
                        r.PaymentCharges.Where(
                                t =>
                                    t.TransactionType == BillingTransactionType.Payment &&
                                    t.HoldCriteria != BillingHoldCriteria.Adjusment)
                            .Select(
                                p =>
                                    new PaymentInsuranceTransactionChargesDTo
                                    {
                                        ChargeId = p.BillingInvoiceDataId,
                                        Amount = p.Amount,
                                        Id = p.BillingPaymentId
                                    }).ToList(),
                    Adjustments =
                        r.PaymentCharges.Where(
                                t => t.TransactionType == BillingTransactionType.Adjustment && t.HoldCriteria == BillingHoldCriteria.Adjusment)
                            .Select(
                                p =>
                                    new PaymentInsuranceTransactionChargesDTo
                                    {
                                        ChargeId = p.BillingInvoiceDataId,
                                        Amount = p.Amount,
                                        Id = p.BillingPaymentId
                                    }).ToList(),
                    EditablePatientResponsability =
                        r.PaymentCharges.Where(
                                t =>
                                    t.TransactionType == BillingTransactionType.Adjustment &&
                                    t.HoldCriteria == BillingHoldCriteria.ImportedPatientResponsability)
                            .Select(
                                p =>
                                    new PaymentInsurancePatientResponsabilityChargesDTo
                                    {
                                        ChargeId = p.BillingInvoiceDataId,
                                        Deductible = p.Deductible,
                                        CoPay = p.CoPay,
                                        CoIns = p.CoIns,
                                        Id = p.BillingPaymentId
                                    }).FirstOrDefault(),
                    PatientResponsabilities =
                        r.PaymentCharges.Where(
                                t =>
                                    t.TransactionType == BillingTransactionType.Adjustment &&
                                    t.HoldCriteria != BillingHoldCriteria.ImportedPatientResponsability &&
                                    t.HoldCriteria != BillingHoldCriteria.ImportedAdjusment)
                            .Select(
                                p =>
                                    new PaymentInsurancePatientResponsabilityChargesDTo
                                    {
                                        ChargeId = p.BillingInvoiceDataId,
                                        Deductible = p.Deductible,
                                        CoPay = p.CoPay,
                                        CoIns = p.CoIns,
                                        Id = p.BillingPaymentId
                                    }).ToList()
                };
                // Each line is added once all its payment-charge groupings are set, so the second
                // loop only adds the details and text.
                charges.Add(temp);
            }

            // The ids are gathered so that charge details are fetched in one call for all lines
            // rather than once per line. A charge on several invoices repeats here, so its id is
            // removed first.
            var chargeIds = charges.Select(t => t.Id).Distinct().ToArray();

            // Materializing once lets the lookup below search an in-memory list instead of
            // querying again for every line.
            var chargesInfo = GetChargesInfo(chargeIds).ToList();

            foreach (var item in charges)
            {
                // Single throws unless GetChargesInfo returns exactly one record for this id, so
                // any missing or repeated charge detail stops the whole method with an exception.
                var c = chargesInfo.Single(t => t.Id == item.Id);

                // A null list means the line had no qualifying payment record, so InsRemarks is
                // left as it was. Codes "A" and "B" become "A, B".
                if (item.RemarkCodesList!=null)
                    item.InsRemarks = string.Join(", ", item.RemarkCodesList);

                // Same rule as the remarks: joined with a comma and space, and left unset when no
                // payment record supplied codes.
                if (item.AdjustmentCodesList != null)
                    item.InsAdjusted = string.Join(", ", item.AdjustmentCodesList);

                // These four values come from the shared charge detail, so every line for the same
                // charge, even on different invoices, receives identical values.
                item.ChargeType = c.ChargeType;
                item.ChargeId = c.ChargeId;
                item.Charge = c.Charge;
                item.Description = c.Description;
            };

            // The list keeps the order of the query results, with one line per invoice-data row
            // and charges repeated across invoices kept as separate lines.
            return charges;
        }

    }
}
