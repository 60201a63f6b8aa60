/*
 * Keeps charge records and payment breakdown rows in step with insurance payments.
 * UpdatePaymentChargesStatus sorts charges not on hold by balance and sets Paid or UnderPaid
 * status through _daoCharge. The two patient responsibility methods load the matching Charge
 * entities and either add each amount's change since its previous value or overwrite it, then bulk
 * commit. CreatePaymentBreakdown inserts one BillingPaymentCharges row per charge of a payment.
 * UpdatePaymentCharges reconciles the rows saved for an existing payment against the received
 * charges.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using Z.EntityFramework.Extensions;

// ReSharper disable PossibleMultipleEnumeration

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        private void UpdatePaymentChargesStatus(IEnumerable<PaymentInsuranceDTO> payments)
        {
            var paidChargesIds = new List<int>();
            var underpaidChargesIds = new List<int>();

            foreach (var payment in payments)
            {
                foreach (var charge in payment.Charges.Where(x => !x.OnHold))
                {
                    // A negative balance lands in neither list, so that charge's status is left as
                    // it was.
                    if (charge.Balance == 0)
                    {
                        paidChargesIds.Add(charge.Id);
                    }
                    else if (charge.Balance > 0)
                    {
                        underpaidChargesIds.Add(charge.Id);
                    }
                }
            }

            // The Any checks mean UpdateStatus is called only with a non-empty id list.
            if (paidChargesIds.Any())
            {
                _daoCharge.UpdateStatus(paidChargesIds, BillingChargeStatus.Paid);
            }
            if (underpaidChargesIds.Any())
            {
                _daoCharge.UpdateStatus(underpaidChargesIds, BillingChargeStatus.UnderPaid);
            }
        }

        private void UpdateChargesPatientRespTotalAmounts(IEnumerable<PaymentInsuranceDTO> payments)
        {
            var paymentsList = payments.ToList();
            // Ids are split into chunks of 1000, so each Contains query carries at most 1000 ids;
            // SelectMany is lazy, so the queries run at the ToList below.
            var charges = paymentsList.SelectMany(p => p.Charges.Where(c => !c.OnHold)).Select(c => c.Id).ToList()
                .Split(1000)
                .SelectMany(chunkIds =>
                    _context.GetRepository<Charge>().GetAll(false).Where(c => chunkIds.Contains(c.Id)));
            foreach (var charge in charges.ToList())
            {
                // If the same charge id appears under more than one payment, the first DTO found
                // is used.
                var editableCharges = paymentsList.SelectMany(x => x.Charges).Where(c => !c.OnHold).FirstOrDefault(c => c.Id == charge.Id);
                if (editableCharges != null)
                {
                    // Only the change is applied. For example, Deductible 30 with
                    // PreviousDeductible 20 gives a diff of 10, so a stored Deductible of 50
                    // becomes 60. Amounts already on the charge from other payments are kept.
                    var diffDeductible = editableCharges.Deductible - editableCharges.EditablePatientResponsability.PreviousDeductible;
                    var diffCoIns = editableCharges.CoIns - editableCharges.EditablePatientResponsability.PreviousCoIns;
                    var diffCoPay = editableCharges.CoPay - editableCharges.EditablePatientResponsability.PreviousCoPay;
                    var diffPatientRespAmount = editableCharges.OtherPatientResponsabilityAmount - editableCharges.EditablePatientResponsability.PreviousOtherPatientResponsabilityAmount;

                    charge.Deductible += diffDeductible;
                    charge.CoIns += diffCoIns;
                    charge.CoPay += diffCoPay;
                    // The DTO's OtherPatientResponsabilityAmount feeds the entity's
                    // PatientResponsabilityAmount.
                    charge.PatientResponsabilityAmount += diffPatientRespAmount;
                }
            }
            // All charges changed in the loop are saved in one bulk commit.
            _context.BulkCommit(true);
        }

        private void UpdateExportedChargesPatientRespTotalAmounts(IEnumerable<PaymentInsuranceDTO> payments)
        {
            var paymentsList = payments.ToList();
            var charges = paymentsList.SelectMany(p => p.Charges.Where(c => !c.OnHold)).Select(c => c.Id).ToList()
                .Split(1000)
                .SelectMany(chunkIds =>
                    _context.GetRepository<Charge>().GetAll(false).Where(c => chunkIds.Contains(c.Id)));
            foreach (var charge in charges.ToList())
            {
                var editableCharges = paymentsList.SelectMany(x => x.Charges).Where(c => !c.OnHold).FirstOrDefault(c => c.Id == charge.Id);
                if (editableCharges != null)
                {
                    // Unlike the diff method above, the DTO values replace the stored amounts
                    // outright.
                    charge.Deductible = editableCharges.Deductible;
                    charge.CoIns = editableCharges.CoIns;
                    charge.CoPay = editableCharges.CoPay;
                    charge.PatientResponsabilityAmount = editableCharges.OtherPatientResponsabilityAmount;
                }
            }
            _context.BulkCommit(true);
        }

        private void CreatePaymentBreakdown(IEnumerable<PaymentInsuranceChargesDTO> charges, BillingPayment payment)
        {
            foreach (var charge in charges)
            {
                // The row links to the payment through the BillingPayment navigation property
                // rather than an id value.
                var chargeEntity = new BillingPaymentCharges
                {
                    BillingInvoiceDataId = charge.InvoiceDataId,
                    BillingPayment = payment,
                    Amount = charge.Payment,
                    CoIns = charge.CoIns,
                    CoPay = charge.CoPay,
                    Deductible = charge.Deductible,
                    PatientResponsabilityAmount = charge.OtherPatientResponsabilityAmount
                };
                _context.Insert(chargeEntity);
            }
        }

        private void UpdatePaymentCharges(IList<PaymentInsuranceChargesDTO> charges, int paymentId)
        {
            // Loads every breakdown row already saved for this payment.
            var savedPaymentCharges = _context.GetRepository<BillingPaymentCharges>().GetAll(false).Where(t => t.BillingPaymentId == paymentId).ToList();

            var savedChargesIds = savedPaymentCharges.Select(t => t.Id).ToList();

            // Received charges whose PaymentChargeId is zero or less are in none of the three sets
            // below.
            var receivedChargesIds = charges.Select(t => t.EditableSourcePayment).Where(t => t.PaymentChargeId > 0).Select(t => t.PaymentChargeId).ToList();

            // Example: saved ids {1,2,3} and received ids {2,3,4} give missing {4}, removed {1}
            // and edited {2,3}.
            var missingCharges = receivedChargesIds.Except(savedChargesIds).ToList();
            var removedCharges = savedChargesIds.Except(receivedChargesIds).ToList();
            var editedCharges = savedChargesIds.Intersect(receivedChargesIds).ToList();

            // Removed rows are kept but have all their amounts set to zero.
            foreach (var id in removedCharges)
            {
                var paymentCharges = savedPaymentCharges.Single(x => x.Id == id);
                paymentCharges.Amount = 0;
                paymentCharges.CoIns = 0;
                paymentCharges.CoPay = 0;
                paymentCharges.Deductible = 0;
                paymentCharges.PatientResponsabilityAmount = 0;
            }

            foreach (var id in missingCharges)
            {
                // Single throws if no received charge, or more than one, carries this
                // PaymentChargeId.
                var charge = charges.Single(t => t.EditableSourcePayment.PaymentChargeId == id);

                var paymentCharges = new BillingPaymentCharges
                {
                    BillingInvoiceDataId = charge.InvoiceDataId,
                    BillingPaymentId = paymentId,
                    Amount = charge.Payment,
                    CoIns = charge.CoIns,
                    CoPay = charge.CoPay,
                    Deductible = charge.Deductible,
                    PatientResponsabilityAmount = charge.OtherPatientResponsabilityAmount
                };
                // The new row is tied to the payment by BillingPaymentId.
                _context.Insert(paymentCharges);
            }

            // Rows saved earlier and received again take the received amounts in place of their
            // stored ones.
            foreach (var id in editedCharges)
            {
                var charge = charges.Single(t => t.EditableSourcePayment.PaymentChargeId == id);
                var paymentCharges = savedPaymentCharges.Single(t => t.Id == id);

                paymentCharges.Amount = charge.Payment;
                paymentCharges.CoIns = charge.CoIns;
                paymentCharges.CoPay = charge.CoPay;
                paymentCharges.Deductible = charge.Deductible;
                paymentCharges.PatientResponsabilityAmount = charge.OtherPatientResponsabilityAmount;
            }
        }
    }
}
