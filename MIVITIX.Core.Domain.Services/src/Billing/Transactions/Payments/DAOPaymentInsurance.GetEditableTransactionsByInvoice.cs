/*
 * Builds insurance payment DTOs for a set of invoices, splitting each charge's payment, adjustment
 * and patient-responsibility amounts into rows already received from the remittance and rows that
 * are still editable in the adjustment queue. Invoice ids are handled in batches: each batch loads
 * its invoice DTOs through GetInvoicesInfo, then queries the adjustment-queue transactions whose
 * parent is one of those invoices. It also loads every payment-charge row under those invoices.
 * The transactions are grouped into an editable id set per invoice, which then decides which
 * charge rows each charge receives. The filled invoice DTOs of all batches are returned together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// Ids are read as invoice ids: they are matched against ParentTransactionId and passed to
        /// GetInvoicesInfo, whose results are keyed by invoice Id.
        /// </summary>
        public IEnumerable<PaymentInsuranceDTO> GetEditableTransactionsByInvoice(IEnumerable<int> invoiceIdsParam)
        {
            var payments = new List<PaymentInsuranceDTO>();
            // Split is a project extension called with 1000; each iteration handles one group of
            // ids, so one database query never carries the whole id list.
            foreach (var invoiceIds in invoiceIdsParam.Split(1000))
            {
                // The batch is materialized once so the same list drives both repository queries
                // and the in-memory filters below.
                var ids = invoiceIds.ToList();
                var invoices = GetInvoicesInfo(ids);

                // Only transactions held in AdjustmentQueue are taken. The null check comes before
                // the cast to int, so transactions without a parent are dropped rather than cast.
                var childTransaction = _context.GetRepository<BillingPayment>().GetAll(false).
                Where(t => t.ParentTransactionId != null && ids.Contains((int)t.ParentTransactionId) 
                    && t.HoldCriteria == BillingHoldCriteria.AdjustmentQueue
                ).
                Select(t => new
                    {
                        t.Id,
                        t.InsurancePaymentIdentifier,
                        InvoiceId = (int) t.ParentTransactionId,
                        t.PaymentMethod,
                        t.PaymentId,
                        t.TransactionType
                    }).ToList();

                // A transaction with a PaymentId points at another transaction in the queue; these
                // linked rows are kept with just their own Id and the Id they point to.
                var originalTransaction = childTransaction
                    .Where(t => t.PaymentId != null).
                    Select(t => new { t.Id, t.PaymentId }).ToList();
                var childIds = originalTransaction.Select(t => t.Id).ToList();

                // Because childIds holds exactly the rows with a PaymentId, rootTran ends up as
                // the adjustment-queue transactions whose PaymentId is null.
                var rootTran = childTransaction
                    .Where(t => !childIds.Contains(t.Id))
                    .Select(t => new
                    {
                        t.Id,
                        t.InsurancePaymentIdentifier,
                        t.InvoiceId,
                        t.PaymentMethod,
                        t.PaymentId,
                        t.TransactionType,
                    }).ToList();


                // Maps an invoice id to every transaction id counted as editable for it. For
                // example, if invoice 5 has root 10 and rows 11 and 12 with PaymentId 10, the
                // entry is 5 → [10, 11, 12].
                var editableTranIds = new Dictionary<int, List<int>>();
                foreach (var transaction in rootTran)
                {
                    var tranIds = new List<int>() { transaction.Id };
                    // Only rows pointing directly at this root are added. A row whose PaymentId
                    // names a non-root transaction, or a transaction outside this batch, is not
                    // placed in any invoice's set.
                    tranIds.AddRange(originalTransaction.Where(t => t.PaymentId == transaction.Id).Select(t => t.Id).ToList());

                    // An invoice with several root transactions gets all of their id groups
                    // appended to one list.
                    if (!editableTranIds.ContainsKey(transaction.InvoiceId))
                    {
                        editableTranIds.Add(transaction.InvoiceId, tranIds);
                    }
                    else
                    {
                        editableTranIds[transaction.InvoiceId].AddRange(tranIds);
                    }
                }


                // Loads every payment-charge row under the batch's invoices, whatever its hold
                // criteria or transaction type. Per-charge filtering is then done in memory
                // against this single list. Remark and adjustment codes are projected as sequences
                // so the first adjustment row's codes can be read later.
                var charges = _context.GetRepository<BillingPaymentCharges>().GetAll(true)
                    .Where(x => x.BillingPayment.ParentTransactionId != null && ids.Contains((int) x.BillingPayment.ParentTransactionId)).
                    Select(bpc => new
                    {
                        bpc.Id,
                        bpc.BillingPaymentId,
                        bpc.BillingPayment.TransactionType,
                        bpc.BillingPayment.HoldCriteria,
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

                foreach (var invoice in invoices)
                {
                    // When an invoice has several root transactions, the first one in rootTran
                    // supplies the payment method and identifier. With none, payment is null and
                    // null is passed on to GetPaymentMethodDTO.
                    var payment = rootTran.FirstOrDefault(x => x.InvoiceId == invoice.Id);
                    var billing = GetPaymentMethodDTO(payment?.PaymentMethod);
                    invoice.PaymentInfo = billing;
                    invoice.ChekNumber = billing.CheckNumber;
                    invoice.PaymentIdentifier = payment?.InsurancePaymentIdentifier;
                    // An invoice with no editable transactions gets an empty list. All editable
                    // filters then match nothing, and every received row for its charges lands in
                    // the non-editable lists.
                    var editableTranIdsByInvoice = editableTranIds.ContainsKey(invoice.Id) ? editableTranIds[invoice.Id] : new List<int>();
                    foreach (var charge in invoice.Charges)
                    {
                        // Received payments are the Payment rows under RemittanceReceived that are
                        // not in the editable set. In the DTO, Id carries BillingPaymentId and
                        // ChargeId carries BillingInvoiceDataId, not the row's own Id.
                        charge.Payments = charges.
                            Where(bpc => !editableTranIdsByInvoice.Contains(bpc.BillingPaymentId) && bpc.TransactionType == BillingTransactionType.Payment
                            && bpc.HoldCriteria == BillingHoldCriteria.RemittanceReceived && bpc.IdCharge == charge.Id).
                            Select(bpc => new { bpc.Id, bpc.BillingPaymentId, bpc.BillingInvoiceDataId, bpc.Amount }).
                            Select(bpc => new PaymentInsuranceTransactionChargesDTo() { ChargeId = bpc.BillingInvoiceDataId, Amount = bpc.Amount, Id = bpc.BillingPaymentId }).
                            ToList();

                        // Only the first matching adjustment-queue payment row is kept; any
                        // further editable payment rows for the same charge are not returned.
                        charge.EditablePayment = charges.
                            Where(bpc => editableTranIdsByInvoice.Contains(bpc.BillingPaymentId) && bpc.TransactionType == BillingTransactionType.Payment
                            && bpc.HoldCriteria == BillingHoldCriteria.AdjustmentQueue && bpc.IdCharge == charge.Id).
                            Select(bpc => new { bpc.Id, bpc.BillingPaymentId, bpc.BillingInvoiceDataId, bpc.Amount}).
                            Select(bpc => new PaymentInsuranceTransactionChargesDTo() { ChargeId = bpc.BillingInvoiceDataId, Amount = bpc.Amount, Id = bpc.BillingPaymentId }).
                            FirstOrDefault();

                        // Uses the same filter and projection as EditablePayment, so both start
                        // out holding the same values.
                        charge.EditableSourcePayment = charges.
                            Where(bpc => editableTranIdsByInvoice.Contains(bpc.BillingPaymentId) && bpc.TransactionType == BillingTransactionType.Payment
                            && bpc.HoldCriteria == BillingHoldCriteria.AdjustmentQueue && bpc.IdCharge == charge.Id).
                            Select(bpc => new { bpc.Id, bpc.BillingPaymentId, bpc.BillingInvoiceDataId, bpc.Amount}).
                            Select(bpc => new PaymentInsuranceTransactionChargesDTo() { ChargeId = bpc.BillingInvoiceDataId, Amount = bpc.Amount, Id = bpc.BillingPaymentId }).
                            FirstOrDefault();

                        // Received adjustments are the Adjustment rows under RemittanceReceived
                        // outside the editable set, projected the same way as payments.
                        charge.Adjustments = charges.
                            Where(bpc => !editableTranIdsByInvoice.Contains(bpc.BillingPaymentId) && bpc.TransactionType == BillingTransactionType.Adjustment
                            && bpc.HoldCriteria == BillingHoldCriteria.RemittanceReceived && bpc.IdCharge == charge.Id).
                            Select(bpc => new { bpc.Id, bpc.BillingPaymentId, bpc.BillingInvoiceDataId, bpc.Amount }).
                            Select(bpc => new PaymentInsuranceTransactionChargesDTo() { ChargeId = bpc.BillingInvoiceDataId, Amount = bpc.Amount, Id = bpc.BillingPaymentId }).
                            ToList();

                        // Takes the first editable adjustment row for the charge; null when there
                        // is none.
                        charge.EditableAdjusment = charges.
                            Where(bpc => editableTranIdsByInvoice.Contains(bpc.BillingPaymentId) && bpc.TransactionType == BillingTransactionType.Adjustment
                            && bpc.HoldCriteria == BillingHoldCriteria.AdjustmentQueue && bpc.IdCharge == charge.Id).
                            Select(bpc => new { bpc.Id, bpc.BillingPaymentId, bpc.BillingInvoiceDataId, bpc.Amount }).
                            Select(bpc => new PaymentInsuranceTransactionChargesDTo() { ChargeId = bpc.BillingInvoiceDataId, Amount = bpc.Amount, Id = bpc.BillingPaymentId }).
                            FirstOrDefault();

                        // Uses the same filter as EditableAdjusment, so both start with equal
                        // content.
                        charge.EditableSourceAdjusment = charges.
                            Where(bpc => editableTranIdsByInvoice.Contains(bpc.BillingPaymentId) && bpc.TransactionType == BillingTransactionType.Adjustment
                            && bpc.HoldCriteria == BillingHoldCriteria.AdjustmentQueue && bpc.IdCharge == charge.Id).
                            Select(bpc => new { bpc.Id, bpc.BillingPaymentId, bpc.BillingInvoiceDataId, bpc.Amount}).
                            Select(bpc => new PaymentInsuranceTransactionChargesDTo() { ChargeId = bpc.BillingInvoiceDataId, Amount = bpc.Amount, Id = bpc.BillingPaymentId }).
                            FirstOrDefault();

                        // Patient responsibility comes from received payment rows, not
                        // adjustments. Each Previous* field is set to the same value as its
                        // current counterpart.
                        charge.PatientResponsabilities = charges.
                            Where(bpc => !editableTranIdsByInvoice.Contains(bpc.BillingPaymentId) && bpc.TransactionType == BillingTransactionType.Payment
                            && bpc.HoldCriteria == BillingHoldCriteria.RemittanceReceived && bpc.IdCharge == charge.Id).
                            Select(bpc => new PaymentInsurancePatientResponsabilityChargesDTo() { ChargeId = bpc.BillingInvoiceDataId, Deductible = bpc.Deductible, PreviousDeductible = bpc.Deductible, CoPay = bpc.CoPay, PreviousCoPay = bpc.CoPay, CoIns = bpc.CoIns, PreviousCoIns = bpc.CoIns, OtherPatientResponsabilityAmount = bpc.PatientResponsabilityAmount, PreviousOtherPatientResponsabilityAmount = bpc.PatientResponsabilityAmount, Id = bpc.BillingPaymentId }).
                            ToList();

                        // The editable patient responsibility comes from the first
                        // adjustment-queue payment row in the editable set; null when there is
                        // none.
                        charge.EditablePatientResponsability = charges.
                            Where(bpc => editableTranIdsByInvoice.Contains(bpc.BillingPaymentId) && bpc.TransactionType == BillingTransactionType.Payment
                            && bpc.HoldCriteria == BillingHoldCriteria.AdjustmentQueue && bpc.IdCharge == charge.Id).
                            Select(bpc => new PaymentInsurancePatientResponsabilityChargesDTo() { ChargeId = bpc.BillingInvoiceDataId, Deductible = bpc.Deductible, PreviousDeductible = bpc.Deductible, CoPay = bpc.CoPay, PreviousCoPay = bpc.CoPay, CoIns = bpc.CoIns, PreviousCoIns = bpc.CoIns, OtherPatientResponsabilityAmount = bpc.PatientResponsabilityAmount, PreviousOtherPatientResponsabilityAmount = bpc.PatientResponsabilityAmount, Id = bpc.BillingPaymentId }).
                            FirstOrDefault();

                        // Collects the payment-charge row Ids of every adjustment for the charge,
                        // received or editable alike. Unlike the DTO lists above, these are row
                        // Ids rather than BillingPaymentId values.
                        charge.PaymentChargeDetailIds = charges.
                            Where(p => p.IdCharge == charge.Id && p.TransactionType == BillingTransactionType.Adjustment).
                            Select(t => t.Id).ToList();

                        // Remark codes come only from the first adjustment row for the charge; the
                        // list is null when the charge has no adjustment row.
                        charge.RemarkCodesList = charges.
                            FirstOrDefault(p => p.IdCharge == charge.Id && p.TransactionType == BillingTransactionType.Adjustment)?.RemarkCodes.ToList();

                        // Adjustment codes, taken from that same first adjustment row, are
                        // de-duplicated. For example, pairs (45, CO), (45, PR) give codes [45] and
                        // group codes [CO, PR].
                        charge.AdjustmentCodesList = charges.
                            FirstOrDefault(p => p.IdCharge == charge.Id && p.TransactionType == BillingTransactionType.Adjustment)?.AdjustmentCodes.Select(t => t.Code).Distinct().ToList();

                        charge.GroupCodeList = charges.
                            FirstOrDefault(p => p.IdCharge == charge.Id && p.TransactionType == BillingTransactionType.Adjustment)?.AdjustmentCodes.Select(t => t.GroupCode).Distinct().ToList();

                        // InsRemarks is written only when a remark list exists; otherwise it keeps
                        // whatever GetInvoicesInfo set.
                        if (charge?.RemarkCodesList != null)
                        {
                            charge.InsRemarks = String.Join(", ", charge.RemarkCodesList);
                        }

                        // InsAdjusted is the distinct adjustment codes joined with ", ", for
                        // example "45, 97".
                        if (charge?.AdjustmentCodesList != null)
                        {
                            charge.InsAdjusted = String.Join(", ", charge.AdjustmentCodesList);
                        }
                    }
                }

                // The invoices are added only after all of their charges have been filled, so
                // every DTO in the result is complete.
                payments.AddRange(invoices);
            }

            // Results follow batch order, and within a batch the order GetInvoicesInfo returns.
            return payments;
        }
    }
}
