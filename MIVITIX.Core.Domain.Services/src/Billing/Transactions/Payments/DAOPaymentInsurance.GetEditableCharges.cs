/*
 * Builds the rows of an insurance payment editing screen for one invoice insurance record, with
 * one row per invoice data line. A single query projects each line's charge details. It also
 * splits the line's payment charge records into the transactions being edited and the read-only
 * history. A second pass fills charge type, charge id, charge and description from GetChargesInfo,
 * and joins the remark and adjustment codes into display strings. The query is materialized with
 * ToList before that pass, so the loop edits the projected objects in memory and the method
 * returns that same list.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Inventory;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance

    {
        /// <summary>
        /// Each returned item stands for one invoice data row of the given insurance record, and an
        /// unknown insuranceId yields an empty list. The editableTranIds hold the BillingPaymentId
        /// values of the transactions being edited. When that set is empty, every Editable field is
        /// null and all unheld transactions go to the read-only lists.
        /// </summary>
        public IEnumerable<PaymentInsuranceChargesDTO> GetEditableCharges(int insuranceId, IEnumerable<int> editableTranIds)
        {
            // Each Editable field takes, through FirstOrDefault, the first record of its type
            // whose payment is in editableTranIds, with no hold check. The Payments, Adjustments
            // and PatientResponsabilities lists take only records outside that set whose
            // HoldCriteria is None. With editableTranIds {7}, a payment on payment 7 becomes
            // EditablePayment, an unheld one on payment 9 goes to Payments, and a held one on 9
            // appears in neither. Patient responsibility comes from Payment records, and remark
            // and adjustment codes from the first adjustment record. Billed is price times units,
            // so 25.00 at 3 units gives 75.00. Each Previous value starts equal to the stored
            // value it mirrors.
            var result = _context.GetRepository<BillingInvoiceInsurance>().GetAll(false).Where(t=> t.Id == insuranceId)
                    .SelectMany(t => t.InvoiceData, (t, d) => new PaymentInsuranceChargesDTO
                    {
                        //insurance data
                        InvoiceId = t.Id,
                        OrderId = d.Charge.OrderId,
                        OrderNumber = d.Charge.Order.CodeValue,
                        InvoiceDataId = d.Id,

                        //charge data
                        Id = d.ChargeId,
                        CptCodeId = d.Charge.CptCode.Id,
                        CptCode = d.Charge.CptCode.Code,
                        Price = d.Charge.Price,
                        NumberOfUnits = d.Charge.Units,
                        ChargeStatus = d.Charge.Status,
                        Position = d.Position,
                        Billed = d.Charge.Price * d.Charge.Units,

                        //remarks and adjustments
                        PaymentChargeDetailIds = d.paymentCharges.Where(p => p.BillingInvoiceData.ChargeId == d.ChargeId && p.BillingPayment.TransactionType == BillingTransactionType.ChargeAdjustment).Select(t => t.Id).ToList(),
                        RemarkCodesList = d.paymentCharges.FirstOrDefault(p => p.BillingInvoiceData.ChargeId == d.ChargeId && p.BillingPayment.TransactionType == BillingTransactionType.ChargeAdjustment).RemarkCodes.Select(x=> x.Code).ToList(),
                        AdjustmentCodesList = d.paymentCharges.FirstOrDefault(p => p.BillingInvoiceData.ChargeId == d.ChargeId && p.BillingPayment.TransactionType == BillingTransactionType.ChargeAdjustment).AdjustmentCodes.Select(x=> x.AdjustmentCode.Code).ToList(),
                        EditablePayment = d.paymentCharges.Where(p => editableTranIds.Contains(p.BillingPaymentId) && p.BillingPayment.TransactionType == BillingTransactionType.Payment).Select(p => new PaymentInsuranceTransactionChargesDTo
                        {
                            ChargeId = p.BillingInvoiceDataId,
                            Amount = p.Amount,
                            Id = p.BillingPaymentId
                        }).FirstOrDefault(),
                        EditableAdjusment = d.paymentCharges.Where(p => editableTranIds.Contains(p.BillingPaymentId) && p.BillingPayment.TransactionType == BillingTransactionType.ChargeAdjustment).Select(p => new PaymentInsuranceTransactionChargesDTo
                        {
                            ChargeId = p.BillingInvoiceDataId,
                            Amount = p.Amount,
                            Id = p.BillingPaymentId
                        }).FirstOrDefault(),
                        Payments = d.paymentCharges.Where(p => !editableTranIds.Contains(p.BillingPaymentId) && p.BillingPayment.TransactionType == BillingTransactionType.Payment && p.BillingPayment.HoldCriteria == BillingHoldCriteria.None).Select(p => new PaymentInsuranceTransactionChargesDTo
                        {
                            ChargeId = p.BillingInvoiceDataId,
                            Amount = p.Amount,
                            Id = p.BillingPaymentId
                        }).ToList(),
                        Adjustments = d.paymentCharges.Where(p => !editableTranIds.Contains(p.BillingPaymentId) && p.BillingPayment.TransactionType == BillingTransactionType.ChargeAdjustment && p.BillingPayment.HoldCriteria == BillingHoldCriteria.None).Select(p => new PaymentInsuranceTransactionChargesDTo
                        {
                            ChargeId = p.BillingInvoiceDataId,
                            Amount = p.Amount,
                            Id = p.BillingPaymentId
                        }).ToList(),
                        EditablePatientResponsability = d.paymentCharges.Where(p => editableTranIds.Contains(p.BillingPaymentId) && p.BillingPayment.TransactionType == BillingTransactionType.Payment).Select(p => new PaymentInsurancePatientResponsabilityChargesDTo
                        {
                            ChargeId = p.BillingInvoiceDataId,
                            Deductible = p.Deductible,
                            PreviousDeductible = p.Deductible,
                            CoPay = p.CoPay,
                            PreviousCoPay = p.CoPay,
                            CoIns = p.CoIns,
                            PreviousCoIns = p.CoIns,
                            OtherPatientResponsabilityAmount = p.PatientResponsabilityAmount,
                            PreviousOtherPatientResponsabilityAmount = p.PatientResponsabilityAmount,
                            Id = p.BillingPaymentId
                        }).FirstOrDefault(),
                        PatientResponsabilities = d.paymentCharges.Where(p => !editableTranIds.Contains(p.BillingPaymentId) && p.BillingPayment.TransactionType == BillingTransactionType.Payment && p.BillingPayment.HoldCriteria == BillingHoldCriteria.None).Select(p => new PaymentInsurancePatientResponsabilityChargesDTo
                        {
                            ChargeId = p.BillingInvoiceDataId,
                            Deductible = p.Deductible,
                            PreviousDeductible = p.Deductible,
                            CoPay = p.CoPay,
                            PreviousCoPay = p.CoPay,
                            CoIns = p.CoIns,
                            PreviousCoIns = p.CoIns,
                            OtherPatientResponsabilityAmount = p.PatientResponsabilityAmount,
                            PreviousOtherPatientResponsabilityAmount = p.PatientResponsabilityAmount,
                            Id = p.BillingPaymentId
                        }).ToList()
                    }).ToList();

            // Id holds the charge id taken from d.ChargeId, so these are the keys that
            // GetChargesInfo is queried by and that the loop matches against.
            var chargeIds = result.Select(t => t.Id).ToArray();
            // ToList runs GetChargesInfo once, so the loop below searches an in-memory list rather
            // than re-running the lookup for each item.
            var chargesInfo = GetChargesInfo(chargeIds).ToList();
            foreach(var item in result)
            {
                // Single throws unless exactly one entry of chargesInfo has this Id, so every
                // charge in the result must come back from GetChargesInfo exactly once.
                var chargeInfo = chargesInfo.Single(t=> t.Id == item.Id);
                // When no adjustment exists, the lists can come back empty or null. string.Join
                // throws on a null list, so a null code list gives an empty string here.
                item.InsRemarks = item.RemarkCodesList == null ? string.Empty : string.Join(", ", item.RemarkCodesList);
                item.InsAdjusted = item.AdjustmentCodesList == null ? string.Empty : string.Join(", ", item.AdjustmentCodesList);
                // These four fields are not set by the query above and come only from the charge
                // info lookup.
                item.ChargeType = chargeInfo.ChargeType;
                item.ChargeId = chargeInfo.ChargeId;
                item.Charge = chargeInfo.Charge;
                item.Description = chargeInfo.Description;
            }

            // The returned list is the one built by the query, now carrying the display strings
            // and charge info the loop added.
            return result;
        }
    }
}
