/*
 * Totals the deductible, copay, coinsurance and patient responsibility amounts from payment charge
 * lines for a set of charge ids, with one result per charge. Both methods share one shape: they
 * query payment charge lines joined to invoice data, filter by charge id, amount and payment type,
 * group by charge id, sum in the database and materialize with ToArray.
 */
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
  public partial class DAOPaymentInsurance
      : DAO<BillingPayment>, IDAOPaymentInsurance
  {

        /// <summary>
        /// A charge with no qualifying line gets no entry, so the result can hold fewer items than
        /// chargeIds.
        /// </summary>
        public IEnumerable<ChargePatientResponsabilityDTO> GetChargeInfoPatientResponsability(IEnumerable<int> chargeIds)
        {

            // Contains is translated into a list comparison in the query, so an empty chargeIds
            // gives an empty result.
            IQueryable<BillingPaymentCharges> paymentCharges = _context.GetRepository<BillingPaymentCharges>().GetAll(false).Include(t => t.BillingInvoiceData)
               .Where(
               t => chargeIds.Contains(t.BillingInvoiceData.ChargeId)
               );

            // A line stays if any one amount is positive, and then all four of its amounts count,
            // including negative ones; two lines for charge 7 with CoPay 10 and 15 give CoPay 25.
            return paymentCharges.Where(t => (t.Deductible > 0 || t.CoPay > 0 || t.CoIns > 0 || t.PatientResponsabilityAmount > 0) && t.BillingPayment.TransactionType ==  BillingTransactionType.InsurancePayment  ).Where(t => t.BillingPayment.HoldCriteria == BillingHoldCriteria.None )
               .GroupBy(t => t.BillingInvoiceData.ChargeId  )
               .Select(
               t => new ChargePatientResponsabilityDTO()
               {
                   Id = t.Key,
                  Deductible = t.Sum(o => o.Deductible),
                  CoPay =  t.Sum(o => o.CoPay),
                  CoIns =  t.Sum(o => o.CoIns),
                  PatientResponsabilityAmount = t.Sum(o => o.PatientResponsabilityAmount)
               }
               ).ToArray( );

        }


        /// <summary>
        /// Same as the method above, but it reads Payment transactions rather than insurance
        /// payments.
        /// </summary>
        public IEnumerable<ChargePatientResponsabilityDTO> GetImportedChargeInfoPatientResponsability(IEnumerable<int> chargeIds)
        {

            IQueryable<BillingPaymentCharges> paymentCharges = _context.GetRepository<BillingPaymentCharges>().GetAll(false).Include(t => t.BillingInvoiceData)
               .Where(
               t => chargeIds.Contains(t.BillingInvoiceData.ChargeId)
               );

            // Unlike the insurance query, this one has no hold criteria filter, so lines are
            // counted whatever their payment's hold state.
            return paymentCharges.Where(t => (t.Deductible > 0 || t.CoPay > 0 || t.CoIns > 0 || t.PatientResponsabilityAmount > 0) && t.BillingPayment.TransactionType == BillingTransactionType.Payment)
               .GroupBy(t => t.BillingInvoiceData.ChargeId)
               .Select(
               t => new ChargePatientResponsabilityDTO()
               {
                   Id = t.Key,
                   Deductible = t.Sum(o => o.Deductible),
                   CoPay = t.Sum(o => o.CoPay),
                   CoIns = t.Sum(o => o.CoIns),
                   PatientResponsabilityAmount = t.Sum(o => o.PatientResponsabilityAmount)
               }
               ).ToArray();

        }
    }
}
