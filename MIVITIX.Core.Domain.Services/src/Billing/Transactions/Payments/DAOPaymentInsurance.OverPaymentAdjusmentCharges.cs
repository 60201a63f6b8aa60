/*
 * Reconciles the stored charge rows of a payment or adjustment record with an incoming list of
 * charge DTOs, matching them by each DTO's EditableSourcePayment.PaymentChargeId. Both methods
 * load the record's existing rows and split the ids into three groups: rows to zero out, ids to
 * insert and rows to overwrite, handled in that order. The payment variant caps each charge twice,
 * by the payment total still left and by its invoice line total (price times units), and draws
 * that total down as it goes. The adjustment variant copies each Adjustment value as it stands,
 * with no cap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Projections.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.DataTransferObjects;
using System.Data.Entity;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Domain.Services.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing;
using AutoMapper;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {    
        /// <summary>
        /// Sets the charge rows of paymentId from the matching DTOs. paymentAmount is a running
        /// remainder used first by the insert loop and then by the update loop, so new rows get
        /// first claim on it.
        /// </summary>
        private void UpdateOverPaymentCharges(IList<PaymentInsuranceChargesDTO> charges, decimal paymentAmount, int paymentId, int invoiceId)
        {
            var paymentCharges = _context.GetRepository<BillingPaymentCharges>().GetAll(false).Where(t => t.BillingPaymentId == paymentId).ToList();
            var allPaymentChargesIds = paymentCharges.Select(t => t.Id).ToList();
            // Only DTOs with a positive PaymentChargeId take part, so a DTO with zero or a
            // negative id is skipped by all three loops.
            var chargesToUpdatePaymentChargesIds = charges.Select(t => t.EditableSourcePayment).Where(t => t.PaymentChargeId > 0).Select(t => t.PaymentChargeId).ToList();
            var chargesToDeletePaymentChargesIds = allPaymentChargesIds.Except(chargesToUpdatePaymentChargesIds).ToList();
            // Except and Intersect return distinct ids, so each id is handled at most once. A
            // positive id that is not among this payment's stored rows gets a new row.
            var chargesToInsertPaymentChargesIds = chargesToUpdatePaymentChargesIds.Except(allPaymentChargesIds).ToList();
            var chargesToUpdateIds = allPaymentChargesIds.Intersect(chargesToUpdatePaymentChargesIds).ToList();

            // Per-line totals for the invoice, used as the upper bound for any one charge.
            var invoiceDatasAmountList = _context.GetRepository<BillingInvoiceData>().GetAll(false)
                .Where(t => t.InvoiceId == invoiceId)
                .Select(t => new { InvoiceDataId = t.Id, TotalAmount = t.Price * t.Units }).ToList();

            // Stored rows that no DTO refers to any more are kept, but every amount on them is set
            // to zero instead of removing the row.
            foreach (var id in chargesToDeletePaymentChargesIds)
            {
                var paymentCharge = paymentCharges.Single(x => x.Id == id);
                paymentCharge.Amount = 0;
                paymentCharge.CoIns = 0;
                paymentCharge.CoPay = 0;
                paymentCharge.Deductible = 0;
                paymentCharge.PatientResponsabilityAmount = 0;
            }

            foreach (var id in chargesToInsertPaymentChargesIds)
            {
                // Single throws if two DTOs share this PaymentChargeId, and on the next line it
                // throws if InvoiceDataId matches no line of invoiceId, or more than one.
                var charge = charges.Single(t => t.EditableSourcePayment.PaymentChargeId == id);
                var chargeInvoiceData = invoiceDatasAmountList.Single(t => t.InvoiceDataId == charge.InvoiceDataId);

                decimal paymentValue = charge.Payment;
                decimal invoiceDataAmount = (decimal)(chargeInvoiceData?.TotalAmount);
                // A requested payment larger than the remainder or the line total is cut to the
                // smaller of the two. Example: remainder 100, request 80, line total 50 gives 50
                // and leaves 50. A later request of 70 on a line of 90 then gets 50 and leaves 0.
                if (chargeInvoiceData != null && (paymentValue > paymentAmount || paymentValue > invoiceDataAmount))
                {
                    if (paymentAmount < invoiceDataAmount)
                        paymentValue = paymentAmount;
                    else
                        paymentValue = invoiceDataAmount;
                }

                // The remainder drops by the applied value even when no cap was hit, so each later
                // charge sees only what is left.
                paymentAmount = paymentAmount - paymentValue;


                // The new row links the invoice line to this payment, and its patient
                // responsibility comes from OtherPatientResponsabilityAmount.
                var paymentCharge = new BillingPaymentCharges
                {
                    BillingInvoiceDataId = charge.InvoiceDataId,
                    BillingPaymentId = paymentId,
                    Amount = paymentValue,
                    CoIns = charge.CoIns,
                    CoPay = charge.CoPay,
                    Deductible = charge.Deductible,
                    PatientResponsabilityAmount = charge.OtherPatientResponsabilityAmount
                };
                _context.Insert(paymentCharge);
            }

            foreach (var id in chargesToUpdateIds)
            {
                var charge = charges.Single(t => t.EditableSourcePayment.PaymentChargeId == id);

                var chargeInvoiceData = invoiceDatasAmountList.Single(t => t.InvoiceDataId == charge.InvoiceDataId);

                decimal paymentValue = charge.Payment;
                decimal invoiceDataAmount = (decimal)chargeInvoiceData?.TotalAmount;
                // Same cap as in the insert loop, but it starts from the remainder left after all
                // inserts.
                if (chargeInvoiceData != null && (paymentValue > paymentAmount || paymentValue > invoiceDataAmount))
                {
                    if (paymentAmount < invoiceDataAmount)
                        paymentValue = paymentAmount;
                    else
                        paymentValue = invoiceDataAmount;
                }

                paymentAmount = paymentAmount - paymentValue;

                // The existing row is overwritten in place with the capped amount and with the
                // DTO's co-insurance, co-pay, deductible and patient responsibility.
                var paymentCharge = paymentCharges.Single(t => t.Id == id);
                paymentCharge.Amount = paymentValue;
                paymentCharge.CoIns = charge.CoIns;
                paymentCharge.CoPay = charge.CoPay;
                paymentCharge.Deductible = charge.Deductible;
                paymentCharge.PatientResponsabilityAmount = charge.OtherPatientResponsabilityAmount;
            }
        }

        /// <summary>
        /// Same reconciliation for the rows of adjusmentId. Here the Amount is taken straight from
        /// the DTO's Adjustment, with no running total and no invoice lookup.
        /// </summary>
        private void UpdateAdjusmentCharges(IList<PaymentInsuranceChargesDTO> charges, int adjusmentId)
        {
            var paymentCharges = _context.GetRepository<BillingPaymentCharges>().GetAll(false).Where(t => t.BillingPaymentId == adjusmentId).ToList();
            var allPaymentChargesIds = paymentCharges.Select(t => t.Id).ToList();
            var chargesToUpdatePaymentChargesIds = charges.Select(t => t.EditableSourcePayment).Where(t => t.PaymentChargeId > 0).Select(t => t.PaymentChargeId).ToList();
            var chargesToDeletePaymentChargesIds = allPaymentChargesIds.Except(chargesToUpdatePaymentChargesIds).ToList();
            var chargesToInsertPaymentChargesIds = chargesToUpdatePaymentChargesIds.Except(allPaymentChargesIds).ToList();
            var chargesToUpdateIds = allPaymentChargesIds.Intersect(chargesToUpdatePaymentChargesIds).ToList();

            // Rows left out of the incoming list are zeroed and kept, as in the payment variant.
            foreach (var id in chargesToDeletePaymentChargesIds)
            {
                var paymentCharge = paymentCharges.Single(x => x.Id == id);
                paymentCharge.Amount = 0;
                paymentCharge.CoIns = 0;
                paymentCharge.CoPay = 0;
                paymentCharge.Deductible = 0;
                paymentCharge.PatientResponsabilityAmount = 0;
            }

            foreach (var id in chargesToInsertPaymentChargesIds)
            {
                // Single throws if more than one DTO carries this PaymentChargeId.
                var charge = charges.Single(t => t.EditableSourcePayment.PaymentChargeId == id);

                var paymentCharge = new BillingPaymentCharges
                {
                    BillingInvoiceDataId = charge.InvoiceDataId,
                    BillingPaymentId = adjusmentId,
                    Amount = charge.Adjustment,
                    CoIns = charge.CoIns,
                    CoPay = charge.CoPay,
                    Deductible = charge.Deductible,
                    PatientResponsabilityAmount = charge.OtherPatientResponsabilityAmount
                };
                _context.Insert(paymentCharge);
            }

            // Rows that appear both in storage and in the DTOs are overwritten with the DTO
            // values, and Adjustment becomes the row's Amount.
            foreach (var id in chargesToUpdateIds)
            {
                var charge = charges.Single(t => t.EditableSourcePayment.PaymentChargeId == id);

                var paymentCharge = paymentCharges.Single(t => t.Id == id);
                paymentCharge.Amount = charge.Adjustment;
                paymentCharge.CoIns = charge.CoIns;
                paymentCharge.CoPay = charge.CoPay;
                paymentCharge.Deductible = charge.Deductible;
                paymentCharge.PatientResponsabilityAmount = charge.OtherPatientResponsabilityAmount;
            }
        }
    }
}
