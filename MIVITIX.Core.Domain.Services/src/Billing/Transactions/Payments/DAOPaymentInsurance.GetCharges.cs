/*
 * Builds one DTO for each invoice line of the insurance invoice whose Id matches the argument.
 * Each DTO carries the line's charge, pricing and posted transactions. The database query is
 * turned into a list first, then a second pass looks up each row's charge in GetChargesInfo by Id
 * and copies four descriptive fields onto it. Only transactions whose payment is not on hold are
 * kept, and they are split by transaction type into payments, adjustments and patient
 * responsibilities.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using AutoMapper;
using MIVITIX.Core.Shared;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// When no record has this id, the result is empty and the loop makes no lookups.
        /// </summary>
        public IEnumerable<PaymentInsuranceChargesDTO> GetCharges(int insuranceId)
        {
            var invoiceInsurance = _context.GetRepository<BillingInvoiceInsurance>().GetAll(false).Where(t => t.Id == insuranceId);
            // SelectMany emits one DTO per invoice line, and InvoiceId on every row equals
            // insuranceId. Billed is price times units, so 25.00 with 3 units gives 75.00. Each
            // transaction list keeps a payment only when its type matches and its hold criteria is
            // NoHold, with both enums compared as ints.
            List<PaymentInsuranceChargesDTO> result = invoiceInsurance.SelectMany(t => t.InvoiceData, (t, d) => new PaymentInsuranceChargesDTO
            {
                InvoiceId = t.Id,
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
                Billed = d.Charge.Price * d.Charge.Units,

                Payments = d.paymentCharges
                    .Where(p => (int)p.BillingPayment.TransactionType == (int)BillingTransactionType.InsurancePayment
                        && (int)p.BillingPayment.HoldCriteria == (int)BillingHoldCriteria.NoHold)
                    .Select(p => new PaymentInsuranceTransactionChargesDTo
                    {
                        ChargeId = p.BillingInvoiceDataId,
                        Amount = p.Amount,
                        Id = p.BillingPaymentId
                    })
                    .ToList(),

                Adjustments = d.paymentCharges
                    .Where(p => (int)p.BillingPayment.TransactionType == (int)BillingTransactionType.Adjustment
                        && (int)p.BillingPayment.HoldCriteria == (int)BillingHoldCriteria.NoHold)
                    .Select(p => new PaymentInsuranceTransactionChargesDTo
                    {
                        ChargeId = p.BillingInvoiceDataId,
                        Amount = p.Amount,
                        Id = p.BillingPaymentId
                    })
                    .ToList(),

                PatientResponsabilities = d.paymentCharges
                    .Where(p => (int)p.BillingPayment.TransactionType == (int)BillingTransactionType.PatientResponsability
                        && (int)p.BillingPayment.HoldCriteria == (int)BillingHoldCriteria.NoHold)
                    .Select(p => new PaymentInsurancePatientResponsabilityChargesDTo
                    {
                        ChargeId = p.BillingInvoiceDataId,
                        Deductible = p.Deductible,
                        CoPay = p.CoPay,
                        CoIns = p.CoIns,
                        Id = p.BillingPaymentId
                    })
                    .ToList()
            })
            .ToList();
            // Id holds the charge id, so a charge that appears on two lines appears twice in this
            // array.
            int[] ids = result.Select(t => t.Id).ToArray();
            var chargeInfo = GetChargesInfo(ids).ToList();
            foreach (var item in result)
            {
                // Single throws if chargeInfo has no entry, or more than one entry, for this
                // charge id, so each id needs exactly one match.
                var info = chargeInfo.Single(t => t.Id == item.Id);
                item.ChargeType = info.ChargeType;
                item.ChargeId = info.ChargeId;
                item.Charge = info.Charge;
                item.Description = info.Description;
            }
            return result;
        }
    }
}
