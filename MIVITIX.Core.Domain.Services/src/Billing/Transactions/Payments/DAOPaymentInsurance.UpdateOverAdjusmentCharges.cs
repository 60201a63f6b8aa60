/*
 * Reconciles the stored charge rows of an adjustment payment with the edited charge list and
 * spreads the adjustment amount across them. It loads the payment's stored charges and splits
 * charge ids into stored only, submitted only, and in both. Stored-only rows are zeroed,
 * submitted-only rows are inserted, and shared rows are updated. Each inserted or updated amount
 * is capped by the remaining adjustment and the invoice line total, and the remainder shrinks row
 * by row, so inserts draw from it before updates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Domain.Data;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        private void UpdateOverAdjusmentCharges(IList<PaymentInsuranceChargesDTO> charges, decimal adjusmentAmount, int adjusmentId, int invoiceId)
        {            
            // Every charge row already tied to this adjustment payment; the zeroing and update
            // loops change these entities in place.
            List<BillingPaymentCharges> oldCharges = _context.GetRepository<BillingPaymentCharges>().GetAll().Where(t=>t.BillingPaymentId == adjusmentId).ToList();

            //Make sure all the old charges are still there and no new ones were created, otherwise add/delete the corresponding ones
            var oldChargesId = (from t in oldCharges select t.Id).ToList();
            // Only submitted charges whose source payment has a positive PaymentChargeId take
            // part, so entries with zero or negative ids are never inserted or updated here.
            var charInPayment = (from t in charges
                                 select t.EditableSourcePayment into t
                                 where t.PaymentChargeId > 0
                                 select t.PaymentChargeId).ToList();
            // Except and Intersect return distinct ids, so each id is handled once per loop, and
            // the add list keeps the order of the submitted charges.
            var onlyInListToAdd = charInPayment.Except(oldChargesId).ToList();
            var onlyInListToDelete = oldChargesId.Except(charInPayment).ToList();
            var inTwoLists = oldChargesId.Intersect(charInPayment).ToList();
            // Line total per invoice data row is price times units; it is the upper cap for any
            // single charge amount.
            var invoiceDataToPrice =
                _context.GetRepository<BillingInvoiceData>()
                    .GetAll()
                    .Where(t => t.InvoiceId == invoiceId)
                    .Select(t => new { InvoiceDataId = t.Id, TotalAmount = t.Price * t.Units })
                    .ToList();

            foreach (var invoiceDataId in onlyInListToDelete)
            {
                // Charges no longer submitted are kept as rows, with every amount set to zero.
                var charge = oldCharges.Single(x => x.Id == invoiceDataId);
                charge.Amount = decimal.Zero;
                charge.CoIns = decimal.Zero;
                charge.CoPay = decimal.Zero;
                charge.Deductible = decimal.Zero;
                charge.PatientResponsabilityAmount = decimal.Zero;
            }

            foreach (var invoiceDataId in onlyInListToAdd)
            {
                // Single throws if no submitted charge, or more than one, carries this id, and
                // likewise below if the invoice line is not found.
                var charge = charges.Single(t => t.EditableSourcePayment.PaymentChargeId == invoiceDataId);
                var price = invoiceDataToPrice.Single(t => t.InvoiceDataId == charge.InvoiceDataId);
                decimal amountToModify = charge.Adjustment;
                if (price != null)
                {
                    // When the request exceeds either the remaining adjustment or the line total,
                    // the smaller of those two is used. Example: remaining 100, line total 80,
                    // requested 90 gives 80 and leaves 20; a next request of 50 on a 60 line then
                    // gives 20 and leaves 0.
                    if (amountToModify > adjusmentAmount || amountToModify > price.TotalAmount)
                    {
                        if (adjusmentAmount < price.TotalAmount)
                        {
                            amountToModify = adjusmentAmount;
                        }
                        else
                        {
                            amountToModify = price.TotalAmount;
                        }
                    }
                }
                // Running balance carried into the next charge, including the update loop below.
                adjusmentAmount = adjusmentAmount - amountToModify;
                // The new row copies coinsurance, copay and deductible from the submitted charge,
                // and takes its patient amount from OtherPatientResponsabilityAmount.
                var paymentCharge = new BillingPaymentCharges()
                 {
                     BillingInvoiceDataId = charge.InvoiceDataId,
                     BillingPaymentId = adjusmentId,
                     Amount = amountToModify,
                     CoIns = charge.CoIns,
                     CoPay = charge.CoPay,
                     Deductible = charge.Deductible,
                     PatientResponsabilityAmount = charge.OtherPatientResponsabilityAmount
                 };
                 _context.Insert(paymentCharge);
            }

            foreach (var invoiceDataId in inTwoLists)
            {
                var charge = charges.Single(t => t.EditableSourcePayment.PaymentChargeId == invoiceDataId);
                var price =
                    invoiceDataToPrice.Single(t => t.InvoiceDataId == charge.InvoiceDataId);
                decimal amountToModify = charge.Adjustment;
                if (price != null)
                {
                    // Same capping rule as for inserted charges, using whatever balance the
                    // inserts left.
                    if (amountToModify > adjusmentAmount || amountToModify > price.TotalAmount)
                    {
                        if (adjusmentAmount < price.TotalAmount)
                        {
                            amountToModify = adjusmentAmount;
                        }
                        else
                        {
                            amountToModify = price.TotalAmount;
                        }
                    }
                }
                adjusmentAmount = adjusmentAmount - amountToModify;
                // The matching stored row is updated in place with the capped amount and the
                // submitted patient amounts.
                var pc = oldCharges.Single(t => t.Id == invoiceDataId);
                pc.Amount = amountToModify;
                pc.CoIns = charge.CoIns;
                pc.CoPay = charge.CoPay;
                pc.Deductible = charge.Deductible;
                pc.PatientResponsabilityAmount = charge.OtherPatientResponsabilityAmount;
            }
        }
    }
}
