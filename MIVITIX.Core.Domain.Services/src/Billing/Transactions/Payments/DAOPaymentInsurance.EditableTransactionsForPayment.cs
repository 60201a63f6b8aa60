/*
 * Builds insurance payment editing data for a set of invoices, splitting each charge's insurance
 * rows into ones being edited and the rest. The invoice ids are processed in batches; for each
 * batch, GetBasicInvoicesInfo supplies the invoice and charge DTOs and one query through _context
 * loads every payment-charge row whose payment has one of those invoices as parent transaction.
 * Everything after that query runs in memory on the loaded list. A row counts as editable when its
 * BillingPaymentId is in the id list the dictionary holds for its invoice.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Locations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Z.EntityFramework.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// invDictionary maps an invoice id to the payment ids being edited on it; adjusmentAmount
        /// decides which editable adjustment row is picked when a charge has several.
        /// </summary>
        public IEnumerable<PaymentInsuranceDTO> GetEditableTransactions(Dictionary<int, List<int>> invDictionary,
            PaymentInfoDTO paymentInfoDTO, decimal adjusmentAmount = 0)
        {
            var listIds = invDictionary.Keys.ToList();
            // Batches the invoice ids with Split(1000), so each Contains filter in the query below
            // covers one batch of ids rather than the whole key set.
            var listIndexies = listIds.Split(1000);
            var result = new List<PaymentInsuranceDTO>();
            foreach (var item in listIndexies)
            {
                var invoiceIds = item.ToList();


                // These DTOs are filled in place below and then added to the result, so the
                // returned objects are the ones this call returns.
                var basicInvoiceInfoDTOs =
                    this.GetBasicInvoicesInfo(invoiceIds);
                // Materialized with ToList so the many filters per charge below read memory
                // instead of issuing a query each. Each row carries its payment's type and hold
                // state, the charge id reached through the invoice data, and the codes of
                // adjustments.
                var transactionList =
                    _context.GetRepository<BillingPaymentCharges>().GetAll(true)
                        .Where(x => x.BillingPayment.ParentTransactionId.HasValue &&
                                    invoiceIds.Contains(x.BillingPayment.ParentTransactionId.Value))
                        .Select(bpc => new
                        {
                            bpc.Id,
                            bpc.BillingPaymentId,
                            PaymentTransactionType = bpc.BillingPayment.TransactionType,
                            PaymentHoldCriteria = bpc.BillingPayment.HoldCriteria,
                            bpc.BillingInvoiceDataId,
                            bpc.Amount,
                            bpc.Deductible,
                            bpc.CoIns,
                            bpc.CoPay,
                            bpc.PatientResponsabilityAmount,
                            IdCharge = bpc.BillingInvoiceData.Charge.Id,
                            RemarkCodes = bpc.RemarkCodes.Select(x => x.Code),
                            AdjustmentCodes = bpc.AdjustmentCodes.Select(x => new { x.AdjustmentCode.Code, x.GroupCode })
                        }).ToList();

                foreach (var transactionDTO in basicInvoiceInfoDTOs)
                {
                    // Payment info and check number are copied onto every invoice of the batch,
                    // not only on invoices that have editable ids.
                    transactionDTO.PaymentInfo = paymentInfoDTO;
                    transactionDTO.ChekNumber = paymentInfoDTO.CheckNumber;
                    // An invoice with no entry gets an empty list, so all its rows fall into the
                    // non-editable lists and every Editable* field stays null.
                    var editableTranIds = invDictionary.ContainsKey(transactionDTO.Id)
                        ? invDictionary[transactionDTO.Id]
                        : new List<int>();
                    // True when the editable, unheld adjustment amounts sum to adjusmentAmount.
                    // The sum runs across the invoice's editable rows, not per charge. Example:
                    // editable adjustments of 30 and 20 with adjusmentAmount 50 give true; with
                    // the default 0 and no editable adjustments the sum is 0, so it is also true.
                    var recalculation =
                        transactionList.Where(t =>
                            editableTranIds.Contains(t.BillingPaymentId) &&
                            t.PaymentTransactionType == BillingTransactionType.InsuranceAdjustment &&
                            t.PaymentHoldCriteria == BillingHoldCriteria.None).Sum(t => t.Amount) == adjusmentAmount;
                    foreach (var charge in transactionDTO.Charges)
                    {
                        // Other insurance payments on this charge, excluding held rows and the
                        // payment ids being edited.
                        charge.Payments = transactionList.Where(bpc =>
                                    !editableTranIds.Contains(bpc.BillingPaymentId) &&
                                    bpc.PaymentTransactionType == BillingTransactionType.InsurancePayment &&
                                    bpc.PaymentHoldCriteria == BillingHoldCriteria.None &&
                                    bpc.IdCharge == charge.Id)
                            .Select(bpc => new PaymentInsuranceTransactionChargesDTo
                            {
                                ChargeId = bpc.BillingInvoiceDataId,
                                Amount = bpc.Amount,
                                Id = bpc.BillingPaymentId
                            }).ToList();
                        // FirstOrDefault without ordering takes the first match in query order and
                        // gives null when the charge has no editable payment row.
                        charge.EditablePayment =
                            transactionList.Where(bpc =>
                                editableTranIds.Contains(bpc.BillingPaymentId) &&
                                bpc.PaymentTransactionType == BillingTransactionType.InsurancePayment &&
                                bpc.PaymentHoldCriteria == BillingHoldCriteria.None &&
                                bpc.IdCharge == charge.Id)
                                .Select(bpc => new PaymentInsuranceTransactionChargesDTo
                                {
                                    ChargeId = bpc.BillingInvoiceDataId,
                                    Amount = bpc.Amount,
                                    Id = bpc.BillingPaymentId
                                }).FirstOrDefault();
                        // Non-editable, unheld insurance adjustments, the counterpart of Payments
                        // above.
                        charge.Adjustments =
                            transactionList.Where(bpc =>
                                !editableTranIds.Contains(bpc.BillingPaymentId) &&
                                bpc.PaymentTransactionType == BillingTransactionType.InsuranceAdjustment &&
                                bpc.PaymentHoldCriteria == BillingHoldCriteria.None &&
                                bpc.IdCharge == charge.Id)
                                .Select(bpc => new PaymentInsuranceTransactionChargesDTo
                                {
                                    ChargeId = bpc.BillingInvoiceDataId,
                                    Amount = bpc.Amount,
                                    Id = bpc.BillingPaymentId
                                }).ToList();
                        // When the sum matched, the editable adjustment with the highest row Id is
                        // used; otherwise the lowest. Ordering is by the payment-charge row Id,
                        // not by BillingPaymentId. Example: rows 7 and 9 match, so a match picks 9
                        // and a mismatch picks 7.
                        if (recalculation)
                        {
                            charge.EditableAdjusment =
                                transactionList.Where(bpc =>
                                        editableTranIds.Contains(bpc.BillingPaymentId) &&
                                        bpc.PaymentTransactionType == BillingTransactionType.InsuranceAdjustment &&
                                        bpc.PaymentHoldCriteria == BillingHoldCriteria.None &&
                                        bpc.IdCharge == charge.Id)
                                    .OrderByDescending(t => t.Id).Select(bpc => new PaymentInsuranceTransactionChargesDTo
                                    {
                                        ChargeId = bpc.BillingInvoiceDataId,
                                        Amount = bpc.Amount,
                                        Id = bpc.BillingPaymentId
                                    }).FirstOrDefault();
                        }
                        else
                        {
                            charge.EditableAdjusment =
                                transactionList.Where(bpc =>
                                        editableTranIds.Contains(bpc.BillingPaymentId) &&
                                        bpc.PaymentTransactionType == BillingTransactionType.InsuranceAdjustment &&
                                        bpc.PaymentHoldCriteria == BillingHoldCriteria.None &&
                                        bpc.IdCharge == charge.Id)
                                    .OrderBy(t => t.Id).Select(bpc => new PaymentInsuranceTransactionChargesDTo
                                    {
                                        ChargeId = bpc.BillingInvoiceDataId,
                                        Amount = bpc.Amount,
                                        Id = bpc.BillingPaymentId
                                    }).FirstOrDefault();
                        }

                        // Patient responsibility comes from insurance payment rows, not
                        // adjustments; each Previous* field starts equal to its current value.
                        charge.PatientResponsabilities = transactionList.Where(bpc =>
                                    !editableTranIds.Contains(bpc.BillingPaymentId) &&
                                    bpc.PaymentTransactionType == BillingTransactionType.InsurancePayment &&
                                    bpc.PaymentHoldCriteria == BillingHoldCriteria.None &&
                                    bpc.IdCharge == charge.Id)
                            .Select(bpc => new PaymentInsurancePatientResponsabilityChargesDTo()
                            {
                                ChargeId = bpc.BillingInvoiceDataId,
                                Deductible = bpc.Deductible,
                                PreviousDeductible = bpc.Deductible,
                                CoPay = bpc.CoPay,
                                PreviousCoPay = bpc.CoPay,
                                CoIns = bpc.CoIns,
                                PreviousCoIns = bpc.CoIns,
                                OtherPatientResponsabilityAmount = bpc.PatientResponsabilityAmount,
                                PreviousOtherPatientResponsabilityAmount = bpc.PatientResponsabilityAmount,
                                Id = bpc.BillingPaymentId
                            }).ToList();
                        // Same matching as EditablePayment, read as the patient responsibility
                        // figures of the editable payment row, or null if there is none.
                        charge.EditablePatientResponsability =
                            transactionList.Where(bpc =>
                                editableTranIds.Contains(bpc.BillingPaymentId) &&
                                bpc.PaymentTransactionType == BillingTransactionType.InsurancePayment &&
                                bpc.PaymentHoldCriteria == BillingHoldCriteria.None &&
                                bpc.IdCharge == charge.Id)
                                .Select(bpc => new PaymentInsurancePatientResponsabilityChargesDTo()
                                {
                                    ChargeId = bpc.BillingInvoiceDataId,
                                    Deductible = bpc.Deductible,
                                    PreviousDeductible = bpc.Deductible,
                                    CoPay = bpc.CoPay,
                                    PreviousCoPay = bpc.CoPay,
                                    CoIns = bpc.CoIns,
                                    PreviousCoIns = bpc.CoIns,
                                    OtherPatientResponsabilityAmount = bpc.PatientResponsabilityAmount,
                                    PreviousOtherPatientResponsabilityAmount = bpc.PatientResponsabilityAmount,
                                    Id = bpc.BillingPaymentId
                                }).FirstOrDefault();

                        // The code lists look at every adjustment row of the charge, editable or
                        // not and held or not, and drop duplicates.
                        charge.RemarkCodesList = transactionList.Where(p =>
                                p.IdCharge == charge.Id && p.PaymentTransactionType == BillingTransactionType.InsuranceAdjustment)
                            .SelectMany(t => t.RemarkCodes).Distinct().ToList();

                        charge.AdjustmentCodesList = transactionList.Where(p =>
                                p.IdCharge == charge.Id && p.PaymentTransactionType == BillingTransactionType.InsuranceAdjustment)
                            .SelectMany(t => t.AdjustmentCodes).Select(t => t.Code).Distinct().ToList();

                        // Group codes are deduplicated apart from the adjustment codes, so this
                        // list does not stay paired with AdjustmentCodesList by index.
                        charge.GroupCodeList = transactionList.Where(p =>
                                p.IdCharge == charge.Id && p.PaymentTransactionType == BillingTransactionType.InsuranceAdjustment)
                            .SelectMany(t => t.AdjustmentCodes).Select(t => t.GroupCode).Distinct().ToList();

                        // Collects payment-charge row ids, not payment ids, of this charge's
                        // adjustments that carry at least one adjustment or remark code.
                        charge.PaymentChargeDetailIds = transactionList.Where(p =>
                                p.IdCharge == charge.Id && p.PaymentTransactionType == BillingTransactionType.InsuranceAdjustment &&
                                (p.AdjustmentCodes.Any() || p.RemarkCodes.Any()))
                            .Select(t => t.Id).ToList();

                        // Joins the codes into one display string, e.g. codes A and B become "A,
                        // B"; an empty list gives an empty string.
                        if (charge?.RemarkCodesList != null) charge.InsRemarks = string.Join(", ", charge.RemarkCodesList);
                        if (charge?.AdjustmentCodesList != null) charge.InsAdjusted = string.Join(", ", charge.AdjustmentCodesList);
                    }
                }

                // Results are appended batch by batch, in the order GetBasicInvoicesInfo returned
                // each batch.
                result.AddRange(basicInvoiceInfoDTOs);
            }
            return result;
        }

    }
}
