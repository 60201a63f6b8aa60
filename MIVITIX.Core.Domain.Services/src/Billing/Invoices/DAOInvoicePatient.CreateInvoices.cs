/*
 * Turns per-order charge lists into committed patient invoices, pays them down from each patient's
 * stored balance rows, and marks invoices Paid when those balances or intentional zero prices
 * cover them; it also rewrites order additional fees and updates existing invoices and charges.
 * CreateInvoices inserts and commits each invoice before anything reads its Id, because the
 * balance pass uses that Id as the payment's parent and the status updates select invoices by Id.
 * The balance pass keeps each patient's remaining amounts in two dictionaries that carry over from
 * one invoice to the next, then writes them back in one commit. The update methods leave their
 * writes pending until one BulkCommit at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoicePatient : DAO<BillingInvoicePatient>, IDAOInvoicePatient
    {
        /// <summary>
        /// Returns a deferred query of an order's sensitivity charges in the common charge DTO
        /// shape, with the organism id as ParentId and each of the four insurance modifiers
        /// projected to an ItemDTO only when present, otherwise null.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetSensitivityCharges(int id)
        {
            return _context.GetRepository<SensitivityCharge>()
                .GetAll().Where(t => t.OrderId == id).Select(t => new ChargeClientPatientDTO
                {
                    OrderId = t.OrderId
                    , ChargeType = BillingCharge.SensitivityCharge
                    , Id = t.Id
                    , ChargeId = t.SensitivityId
                    , Charge = t.Sensitivity.Name
                    , Description = t.Sensitivity.Name
                    , CptCodeId = t.CptCode.Id
                    , CptCode = t.CptCode.Code
                    , Price = t.Price
                    , NumberOfUnits = t.Units
                    , ChargeStatus = t.Status
                    , ParentId = t.OrganismId
                    , PriceRuleId = t.PriceRule.Id
                    , Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null
                        ? new ItemDTO
                        {
                            Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                            Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                            Name = t.ModifierForInsuranceCharge.Modifier1.Name
                        }
                        : null
                    , Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null
                        ? new ItemDTO
                        {
                            Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                            Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                            Name = t.ModifierForInsuranceCharge.Modifier2.Name
                        }
                        : null
                    , Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null
                        ? new ItemDTO
                        {
                            Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                            Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                            Name = t.ModifierForInsuranceCharge.Modifier3.Name
                        }
                        : null
                    , Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null
                        ? new ItemDTO
                        {
                            Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                            Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                            Name = t.ModifierForInsuranceCharge.Modifier4.Name
                        }
                        : null
                });
        }

        public void UpdateAdditionalFee(IEnumerable<int> orderids, IEnumerable<int> additionalFees)
        {
            foreach (var orderId in orderids)
            {
                // Every order gets the same fee ids, but the DTO list is rebuilt per order so each
                // entry carries that order's id.
                _daoAditionalFee.UpdateOrder(orderId, BuildAdditionalFees(orderId, additionalFees));
            }
        }

        private List<M2MBillingAdditionalFeeOrderDTO> BuildAdditionalFees(int orderId, IEnumerable<int> additionalFees)
        {
            var listDtos = new List<M2MBillingAdditionalFeeOrderDTO>();

            // A null fee list yields an empty list rather than an exception; both Id and
            // AdditionalFeeId take the fee id and every entry is Active.
            if (additionalFees != null)
            {
                foreach (var fee in additionalFees)
                {
                    var dto = new M2MBillingAdditionalFeeOrderDTO
                    {
                        Id = fee,
                        AdditionalFeeId = fee,
                        OrderId = orderId,
                        Active = true
                    };
                    listDtos.Add(dto);
                }
            }

            return listDtos;
        }

        public IList<int> CreateInvoices(List<InvoiceClientPatientDTO> dtos, List<ChargeClientPatientDTO> orderCharges)
        {
            return CreateMultipleInvoices(dtos, orderCharges);
        }

        private IList<int> CreateMultipleInvoices(List<InvoiceClientPatientDTO> dtos, List<ChargeClientPatientDTO> orderCharges)
        {
            var invoices = new List<BillingInvoicePatient>();

            foreach (var item in dtos)
            {
                var patientResponsability = item.PatientResponsability;

                // Only charges whose OrderId equals the DTO's Id go to that invoice, so the DTO Id
                // is used as the order id; a DTO with no matching charges still gets an invoice
                // with Amount 0 and no data lines.
                var charges = orderCharges
		.Where(x => x.OrderId == item.Id)
		.Select(x => x)
		.ToList();

                invoices.Add(CreateInvoice(item.PatientID, item.Id, charges, patientResponsability));
            }

            // Balances are applied only after all invoices are committed, so payments can
            // reference invoice Ids, and before the zero-price pass.
            CheckAndApplyCredits(invoices);

            IntentionalZeroPriceProcess(invoices);

            return invoices.Select(x => x.Id).ToList();
        }

        private void IntentionalZeroPriceProcess(List<BillingInvoicePatient> invoices)
        {
	        // An invoice matches when every line is priced 0 and its charge has a price rule; an
	        // invoice with no lines also matches, since All is true on an empty sequence.
	        var emptyInvoices = invoices.Where(
		        i => i.InvoiceData.All(
			        id => id.Price == 0
			              && id.Charge.PriceRule != null)
			        )
	                                    .ToList();

	        if (emptyInvoices.Any())
            {
                var ids = emptyInvoices.Select(x => x.Id);
                _daoInvoice.UpdateStatus(ids, BillingInvoiceStatus.Paid);
                _daoInvoice.UpdateStatusChargesToPaid(ids);
            }
        }

        private BillingInvoicePatient CreateInvoice(int patientId, int orderId, IEnumerable<ChargeClientPatientDTO> orderCharges, bool patientResponsability = false)
        {
            var invoice = new BillingInvoicePatient();
            var invoiceData = new List<BillingInvoiceData>();
            // Loads every Charge row of the order; the DTOs select which of them are billed, and
            // all of them are passed to CheckOrderAndUpdate afterwards.
            var charges = _context.GetRepository<Charge>().GetAll().Where(o => o.OrderId == orderId).ToList();
            var order = _context.GetRepository<Order>().GetById(orderId);
            var date = _context.GetUTCServerTime();

            invoice.PatientResponsability = patientResponsability;
            invoice.Date = date;
            invoice.PatientId = patientId;
            invoice.TransactionPatientId = patientId;
            invoice.TransactionType = BillingTransactionType.InvoicePatient;
            invoice.Status = BillingInvoiceStatus.Pending;
            invoice.Orders = new List<Order> { order };

	        // Materialises the charges once, since they are enumerated both for the amount and for
	        // the lines.
	        var enumerable = orderCharges as ChargeClientPatientDTO[] ?? orderCharges.ToArray();
	        // Amount sums NumberOfUnits times Price over charges not Credited: 2 units at 15 plus
	        // 1 at 10 gives 40, while a Credited line still gets an invoice data row but adds
	        // nothing.
	        invoice.Amount = patientResponsability
                                 ? enumerable.Where(c => c.ChargeStatus != BillingChargeStatus.Credited).Sum(c => (c.NumberOfUnits * c.Price))
                                 : enumerable.Where(c => c.ChargeStatus != BillingChargeStatus.Credited).Sum(c => (c.NumberOfUnits * c.Price));

			foreach (var entry in enumerable)
            {
                var data = new BillingInvoiceData();
                // Each DTO Id must match a Charge of this order; otherwise charge is null and
                // setting its status throws.
                var charge = charges.Find(f => f.Id == entry.Id);
                data.Invoice = invoice;
                data.ChargeId = entry.Id;
                data.Price = entry.Price;
                data.Units = entry.NumberOfUnits;
                data.Deductible = entry.Deductible;
                data.CoPay = entry.CoPay;
                data.CoIns = entry.CoIns;
                charge.Status = BillingChargeStatus.Billed;
                data.Position = entry.position;

                _context.Update(charge);

                invoiceData.Add(data);
            }

            invoice.InvoiceData = invoiceData;
            _context.Insert(invoice);
            // Committing here gives the invoice its stored Id before CheckOrderAndUpdate runs and
            // before the caller collects Ids.
            _context.BulkCommit();

            CheckOrderAndUpdate(order, charges);
            return invoice;
        }

        private void CheckAndApplyCredits(List<BillingInvoicePatient> invoices)
        {
            var patientIds = invoices
		.Select(x=> x.PatientId)
		.Distinct()
		.ToList();

            // This query is deferred, so each FirstOrDefault below runs it again against the
            // store.
            var credits = _context.GetRepository<BillingCreditTotalPatient>().GetAll()
                .Where(x => patientIds.Contains(x.PatientId));

            var credisDic = new Dictionary<int, decimal>();
            var paysDic = new Dictionary<int, decimal>();
            var totallyPaidInvs = new List<int>();

            foreach (var patientId in patientIds)
            {
                // The Debit-type row's amount goes into paysDic and the Credit-type row's into
                // credisDic; a missing row counts as 0.
                var credit = credits.FirstOrDefault(x => x.PatientId == patientId && x.CreditType == BillingCreditType.Debit);
                var pay = credits.FirstOrDefault(x => x.PatientId == patientId && x.CreditType == BillingCreditType.Credit);

                paysDic.Add(patientId, credit?.Amount ?? 0);
                credisDic.Add(patientId, pay?.Amount ?? 0);
            }

            var payments = new List<BillingTransaction>();

            foreach (var invoice in invoices)
            {
                var credit = credisDic[invoice.PatientId];
                var pay = paysDic[invoice.PatientId];

                var used1 = 0m;
                var used2 = 0m;

                // Patients whose two balances sum to zero get no payment, including after earlier
                // invoices used both up.
                if (credit + pay == 0)
                {
                    continue;
                }

                // Credit-type balance is used first, up to the invoice amount; Debit-type balance
                // then covers what remains. For amount 100, credit 30 and pay 50, used1 is 30,
                // used2 is 50, and the payment is 80; for amount 40 the same balances give 30 and
                // 10, leaving 40 of pay for the patient's next invoice.
                if (credit > 0)
                {
                    if ((invoice.Amount-credit)>=0)
                    {
                        used1 += credit;
                    }
                    else
                    {
                        used1 += invoice.Amount;
                    }

                    credisDic[invoice.PatientId] -= used1;
                }

                if (pay > 0)
                {
                    // When the Credit-type balance alone covered the invoice, the Debit-type
                    // balance is left untouched.
                    if (used1 < invoice.Amount)
                    {
                        if ((invoice.Amount-used1-pay)>=0)
                        {
                            used2 += pay;
                        }
                        else
                        {
                            used2 += (invoice.Amount - used1);
                        }

                        paysDic[invoice.PatientId] -= used2;
                    }
                }

                var totalUsed = (used2 + used1);

                // One payment per invoice records both parts together, parented to the invoice Id.
                if (totalUsed > 0)
                {
                    var date = _context.GetUTCServerTime();

                    payments.Add(new BillingPayment()
                    {
                        Active = true,
                        Amount = used2 + used1,
                        Date = date,
                        TransactionPatientId = invoice.PatientId,
                        TransactionType = BillingTransactionType.PaymentFromPatient,
                        ParentTransactionId = invoice.Id
                    });
                }

                // With a positive balance, a zero-amount invoice gives used1 of 0, so totalUsed
                // equals the amount and it is also counted as fully paid.
                if(totalUsed== invoice.Amount)
                {
                    totallyPaidInvs.Add(invoice.Id);
                }
            }

            foreach (var insert in payments)
            {
                _context.Insert(insert);
            }

            // Writes the remaining dictionary amounts back to the same row types they were read
            // from, re-querying each row.
            foreach (var patientId in patientIds)
            {
                var credit = credits.FirstOrDefault(x => x.PatientId == patientId && x.CreditType == BillingCreditType.Debit);
                var pay = credits.FirstOrDefault(x => x.PatientId == patientId && x.CreditType == BillingCreditType.Credit);

                if (credit != null)
                {
                    credit.Amount = paysDic[patientId];
                    _context.Update(credit);
                }

                if (pay != null)
                {
                    pay.Amount = credisDic[patientId];
                    _context.Update(pay);
                }
            }

            // Payments and balance updates are committed together before any invoice status
            // changes.
            _context.BulkCommit();

            if (totallyPaidInvs.Any())
            {
                // Marks fully covered invoices Paid and moves their charges to paid through the
                // invoice DAO.
                _daoInvoice.UpdateStatus(totallyPaidInvs, BillingInvoiceStatus.Paid);
                _daoInvoice.UpdateStatusChargesToPaid(totallyPaidInvs);
            }
        }

        public void UpdateInvoices(IEnumerable<InvoiceClientPatientDTO> invoices)
        {
            // Materialises the input once because it is enumerated for charges and again by
            // UpdateTransaction.
            var enumerable = invoices as InvoiceClientPatientDTO[] ?? invoices.ToArray();
            var invoiceCharges = enumerable.SelectMany(t => t.Charges).ToArray();
            UpdateTransaction(enumerable);
            UpdateInvoiceData(invoiceCharges);
            // Charges are updated per distinct order touched by the invoices, after transactions
            // and invoice data, and all three steps share the final commit.
            var orderIds = invoiceCharges.Select(t => t.OrderId).Distinct().ToList();
            UpdateCharges(orderIds, invoiceCharges);
            _context.BulkCommit();
        }

        public void UpdateOrderCharges(List<int> orderIds, List<ChargeClientPatientDTO> chargesDtos)
        {
            // Same charge update as UpdateInvoices, without touching transactions or invoice data,
            // committed immediately.
            UpdateCharges(orderIds, chargesDtos);
            _context.BulkCommit();
        }
    }
}
