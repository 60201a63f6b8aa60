/*
 * Assembles one row per invoice line for a set of insurance invoices, with the line's charge,
 * order, CPT code, billed amount and the payments, adjustments and patient-responsibility amounts
 * posted against it. Invoice ids are queried in chunks of 1000, and each chunk's rows are added to
 * one list. The distinct charge ids from those rows are then passed to GetChargesInfo. Its results
 * fill the type, charge and description fields of every row in place.
 */
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// An empty id sequence gives an empty list without calling GetChargesInfo. Within one
        /// chunk, an id listed twice matches its invoice only once, because the filter tests
        /// membership.
        /// </summary>
        public IEnumerable<PaymentInsuranceChargesDTO> GetMultipleCharges(IEnumerable<int> invoicesIds)
        {
            var charges = new List<PaymentInsuranceChargesDTO>();
            foreach (var chunkIds in invoicesIds.Split(1000))
            {
                // SelectMany yields one DTO per invoice data line, so an invoice with three lines
                // adds three rows. Billed is Price times Units, for example 25 × 3 = 75. Payments,
                // Adjustments and PatientResponsabilities count only transactions whose hold
                // criteria is None. PatientResponsabilities takes payment-type rows that have a
                // positive deductible, copay, coinsurance or other amount. PaymentChargeDetailIds
                // keeps only payment rows that carry at least one adjustment code.
                var chunkResult = _context.GetRepository<BillingInvoiceInsurance>().GetAll().Where(t => chunkIds.Contains(t.Id))
                    .SelectMany(t => t.InvoiceData, (invoiceInsurance, invoiceData) => new PaymentInsuranceChargesDTO
                    {
                        InvoiceId = invoiceInsurance.Id,
                        OrderId = invoiceData.Charge.OrderId,
                        OrderNumber = invoiceData.Charge.Order.CodeValue,
                        InvoiceDataId = invoiceData.Id,
                        Id = invoiceData.ChargeId,
                        CptCodeId = invoiceData.Charge.CptCode.Id,
                        CptCode = invoiceData.Charge.CptCode.Code,
                        Price = invoiceData.Charge.Price,
                        NumberOfUnits = invoiceData.Charge.Units,
                        ChargeStatus = invoiceData.Charge.Status,
                        Position = invoiceData.Position,
                        Billed = invoiceData.Charge.Price * invoiceData.Charge.Units,
                        PaymentChargeDetailIds = invoiceData.paymentCharges.Where(t => t.AdjustmentCodes.Any()).Select(t => t.Id).ToList(),
                        AdjustmentCodesList = invoiceData.paymentCharges.SelectMany(t => t.AdjustmentCodes).Select(t => t.AdjustmentCode.Code).ToList(),
                        GroupCodeList = invoiceData.paymentCharges.SelectMany(t => t.AdjustmentCodes).Select(t => t.GroupCode).ToList(),
                        RemarkCodesList = invoiceData.paymentCharges.SelectMany(t => t.RemarkCodes).Select(t=> t.Code).ToList(),

                        Payments = invoiceData.paymentCharges.Where(p => p.BillingPayment.TransactionType == BillingTransactionType.Payment && p.BillingPayment.HoldCriteria == BillingHoldCriteria.None)
                            .Select(p => new PaymentInsuranceTransactionChargesDTo
                            {
                                ChargeId = p.BillingInvoiceDataId,
                                Amount = p.Amount,
                                Id = p.BillingPaymentId
                            }).ToList(),
                        Adjustments = invoiceData.paymentCharges.Where(p => p.BillingPayment.TransactionType == BillingTransactionType.InsuranceAdjustment && p.BillingPayment.HoldCriteria == BillingHoldCriteria.None)
                            .Select(p => new PaymentInsuranceTransactionChargesDTo
                            {
                                ChargeId = p.BillingInvoiceDataId,
                                Amount = p.Amount,
                                Id = p.BillingPaymentId
                            }).ToList(),
                        PatientResponsabilities = invoiceData.paymentCharges.Where(p => p.BillingPayment.TransactionType == BillingTransactionType.Payment
                        && p.BillingPayment.HoldCriteria == BillingHoldCriteria.None && (p.Deductible > 0 || p.CoPay > 0 || p.CoIns > 0 || p.PatientResponsabilityAmount > 0))
                            .Select(p => new PaymentInsurancePatientResponsabilityChargesDTo
                            {
                                ChargeId = p.BillingInvoiceDataId,
                                Deductible = p.Deductible,
                                CoPay = p.CoPay,
                                CoIns = p.CoIns,
                                OtherPatientResponsabilityAmount = p.PatientResponsabilityAmount,
                                Id = p.BillingPaymentId
                            }).ToList()
                    }).ToList();
                // Each chunk's query is materialized by ToList before it is added, so rows from
                // every chunk end up in one list.
                charges.AddRange(chunkResult);
            }

            // Holds the GetChargesInfo results looked up by charge id in the final loop.
            var data = new List<PaymentChargeBasicDTO>();

            // Ids are passed in chunks of 1000 to GetChargesInfo, the same batch size as the
            // invoice ids above. A duplicated charge id is removed first.
            foreach (var chunkIds in charges.Select(t => t.Id).Distinct().Split(1000))
            {
                // Each call receives at most one chunk of distinct charge ids.
                data.AddRange(GetChargesInfo(chunkIds));
            }

            // Rows are changed in place, so the returned list keeps the order in which the chunks
            // were queried.
            foreach (var item in charges)
            {
                // Single throws when no row or more than one row in data has this Id. A charge
                // billed on several invoices appears once per invoice in charges, but its id is
                // fetched and added to data only once.
                var some = data.Single(t => t.Id == item.Id);
                // Joins the codes with a comma and a space, so the codes A and B give "A, B". An
                // empty list gives an empty string.
                if (item.RemarkCodesList != null) item.InsRemarks = string.Join(", ", item.RemarkCodesList);
                if (item.AdjustmentCodesList != null) item.InsAdjusted = string.Join(", ", item.AdjustmentCodesList);
                // These four fields come only from GetChargesInfo, because the invoice query above
                // does not set them.
                item.ChargeType = some.ChargeType;
                item.ChargeId = some.ChargeId;
                item.Charge = some.Charge;
                item.Description = some.Description;
            }
            // Returns the same list that was built above, with every row now filled from
            // GetChargesInfo.
            return charges;
        }
    }
}
