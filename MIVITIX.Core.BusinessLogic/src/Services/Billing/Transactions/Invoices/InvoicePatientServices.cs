/*
 * Builds patient-billed invoice lists and charge lists, and turns payments on invoices back into
 * patient prepayment credit. Every method uses the `_context` inherited from `InvoiceServices`,
 * and each `InvoiceChargeServices` created here is given that same context. Invoice rows come from
 * the `vwBillingOrders` view and are projected into `InvoiceClientPatientDTO`. Charges are then
 * loaded once and split out per order. The mailing address comes from the patient's first contact,
 * then their first attorney, then their own address. `GivingBackCredit` sums each patient's
 * payments into a prepayment credit total, deletes the payments and saves everything in one
 * commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Views.Billing;
using Attorney = MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Attorney;
using MIVITIX.Core.Shared.Extensions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using Contact = MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Contact;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public class InvoicePatientServices : InvoiceServices, IPatientInvoiceServices, IDisposable
    {
        public InvoicePatientServices(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {

        }

        public void Dispose()
        {
            // Disposes the shared context. The null-conditional avoids an exception when no
            // context was created. The charge services built in the methods below use this same
            // context, so none of them can be used after this call.
            _context?.Dispose();
        }

        public IList<InvoiceClientPatientDTO> GetPatientResponsabilityInvoice(int invoiceId)
        {
            // Collects the ids of the orders linked to this patient invoice. An unknown
            // `invoiceId` yields an empty list, so the method returns an empty result.
            var orderIds = _context.GetRepository<BillingInvoicePatient>().GetAll(false).Where(t => t.Id == invoiceId).SelectMany(t => t.Orders).Select(t => t.Id).ToList();

            var invoices = _context.GetRepository<vwBillingOrders>().GetAll(true).Where(t => orderIds.Contains(t.Id)).ProjectTo<InvoiceClientPatientDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();

            // All charges of the invoice are read in one query and then split per order in the
            // loop, rather than being queried once per order.
            var charges = _context.GetRepository<BillingInvoiceData>().GetAll(false).Where(t => t.InvoiceId == invoiceId).ProjectTo<InvoiceDataDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
            IChargeServices serviceManager = new InvoiceChargeServices(_context);
            // This is the only step that differs from `GetPatientInvoice`: the responsibility
            // variant of the charge calculation is applied to the same raw charges.
            var orderCharges = serviceManager.GetPatientResponsabilityInvoiceCharges(charges);
            foreach (var invoice in invoices)
            {
                // Each order gets only the charges whose `OrderId` matches its own. An order
                // without charges gets an empty list. Charges for orders that are not in
                // `invoices` are not returned.
                invoice.Charges = orderCharges.Where(t => t.OrderId == invoice.OrderId).ToList();
            }
            return invoices;
        }

        public IList<InvoiceClientPatientDTO> GetPatientInvoice(int invoiceId)
        {
            var orderIds = _context.GetRepository<BillingInvoicePatient>().GetAll(false).Where(t => t.Id == invoiceId).SelectMany(t => t.Orders).Select(t => t.Id).ToList();

            var invoices = _context.GetRepository<vwBillingOrders>().GetAll(true).Where(t => orderIds.Contains(t.Id)).ProjectTo<InvoiceClientPatientDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();

            var charges = _context.GetRepository<BillingInvoiceData>().GetAll(false).Where(t => t.InvoiceId == invoiceId).ProjectTo<InvoiceDataDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
            IChargeServices serviceManager = new InvoiceChargeServices(_context);
            // Same flow as `GetPatientResponsabilityInvoice`, but the charges are calculated with
            // `GetPatientInvoiceCharges`.
            var orderCharges = serviceManager.GetPatientInvoiceCharges(charges);
            foreach (var invoice in invoices)
            {
                invoice.Charges = orderCharges.Where(t => t.OrderId == invoice.OrderId).ToList();
            }
            return invoices;
        }

        public IList<InvoiceClientPatientDTO> GetPatientInvoices(IEnumerable<int> orderIds)
        {
            // Reduces the orders to distinct patient ids, so each patient's address data is loaded
            // only once. `orderIds` is enumerated again by the chunking below, so a lazy sequence
            // is evaluated twice.
            var patientIds = _context.GetRepository<Order>().GetAll(false).Where(x => orderIds.Contains(x.Id)).Select(x => x.PatientId).Distinct().ToList();

            var patientQuery = _context.GetRepository<Patient>().GetAll(false).Where(x => patientIds.Contains(x.Id));

            // Loads, in one query, the patient's own address plus the addresses of all linked
            // attorneys and contacts. City, state and zip code are resolved to their names or
            // codes.
            var patients = patientQuery.Select(x => new
            {
                PatientId = x.Id,
                x.Address,
                City = x.City.Name,
                State = x.State.Name,
                ZipCode = x.ZipCode.Code,
                Attorneys = x.Attorney.Select(a =>new
                {
                    a.AttorneyId,
                    AttorneyAddress = a.Attorney.Address,
                    City = a.Attorney.City.Name,
                    State = a.Attorney.State.Name,
                    ZipCode = a.Attorney.ZipCode.Code
                }),
                Contacts = x.Contacts.Select(c => new
                {
                    c.ContactId,
                    ContactAddress = c.Contact.Address,
                    City = c.Contact.City.Name,
                    State = c.Contact.State.Name,
                    ZipCode = c.Contact.ZipCode.Code
                })
            }).ToList();

            // The order ids are queried in chunks of at most 1000 (`chunkIds`), which keeps each
            // `Contains` list bounded. For example, 2500 ids give three queries of 1000, 1000 and
            // 500 ids. Orders not billed to the patient, or not in the `ToBill`, `ToClearBill` or
            // `ClearBillPartial` status, are silently left out of the result.
            var listInvoice =  orderIds.Split(1000).SelectMany(chunkIds =>
               _context.GetRepository<vwBillingOrders>().GetAll(false)
                   .Where(t => (int) t.OrderBillTo == (int) BillingType.Patient) //2
                   .Where(t => t.OrderBillingStatus == BillingStatus.ToBill || t.OrderBillingStatus == BillingStatus.ToClearBill || t.OrderBillingStatus == BillingStatus.ClearBillPartial)
                   .Where(t => chunkIds.Contains(t.Id))
                   .Select(t => new InvoiceClientPatientDTO
                   {
                       Id = t.Id,
                       Code = t.OrderCode,
                       OrderId = t.Id,
                       PatientCode = t.PatientCode,
                       PatientLastName = t.PatientLastName,
                       PatientFirstName = t.PatientFirstName,
                       PatientDoB = t.PatientDoB,
                       PatientClient = t.Client,
                       ClientCode = t.ClientCode,
                       PatientPhone = t.PatientPhone,
                       BillingMode = t.BillingSystemStatus,
                       PatientRoom = t.Room,
                       Active = t.Active,
                       IsRequisition = false,
                       Tests = t.TestNames,
                       PatientID = t.PatientId,
                       Physicians = t.OrderingPhysicians,
                       ClientId = t.ClientId,
                       OrderJobStatus = t.OrderStatusJob,
                       OrderBillingStatus = t.OrderBillingStatus,
                       BillingInfoType = t.OrderBillTo,
                       OrderCollectionDate = t.OrderCollectionDate,
                       Status = t.OrderStatus,
                       PatientResponsability = t.PatientResponsability,
                       OrderDateTime = t.OrderDate
                   })).ToList();

            foreach (var invoiceClientPatientDto in listInvoice)
            {
                // The patient ids were made distinct, so at most one record matches. If no patient
                // record is found, the DTO keeps no address.
                var record = patients.SingleOrDefault(x => x.PatientId == invoiceClientPatientDto.PatientID);
                //If Contact
                if (record != null)
                {
                    // Address precedence is contact first, then attorney, then the patient's own
                    // address. Which contact or attorney counts as "first" is whatever order the
                    // projection returned.
                    if (record.Contacts.Any())
                    {
                        var patient = record.Contacts.First();
                        invoiceClientPatientDto.Address = patient.ContactAddress;
                        invoiceClientPatientDto.City = patient.City;
                        invoiceClientPatientDto.State = patient.State;
                        invoiceClientPatientDto.ZipCode = patient.ZipCode;
                    }
                    //If Attorney
                    else if (record.Attorneys.Any())
                    {
                        var patient = record.Attorneys.First();
                        invoiceClientPatientDto.Address = patient.AttorneyAddress;
                        invoiceClientPatientDto.City = patient.City;
                        invoiceClientPatientDto.State = patient.State;
                        invoiceClientPatientDto.ZipCode = patient.ZipCode;
                    }
                    else
                    {
                        invoiceClientPatientDto.Address = record.Address;
                        invoiceClientPatientDto.City = record.City;
                        invoiceClientPatientDto.State = record.State;
                        invoiceClientPatientDto.ZipCode = record.ZipCode;
                    }
                }
            }

            return listInvoice;
        }

        public IList<ChargeClientPatientDTO> GetPatientCharges(IEnumerable<int> orderIds, bool reCalculate = false)
        {
            IChargeServices serviceManager = new InvoiceChargeServices(_context);
            // An incoming array is reused as is. Any other sequence is materialized once, so it is
            // not enumerated again by the calls below.
            var orderIdsArray = orderIds as int[] ?? orderIds.ToArray();
            if (reCalculate)
            {
                // When `reCalculate` is set, the charges for these orders are regenerated by a
                // stored procedure before they are read. The returned list therefore reflects the
                // recalculation.
                serviceManager.CreateChargesBySp(orderIdsArray.ToList());
            }
            return serviceManager.GetCharges(orderIdsArray);
        }

        public IList<ChargeClientPatientDTO> GetPatientResponsabilityCharges(IEnumerable<int> orderIds, bool reCalculate = false)
        {
            IChargeServices serviceManager = new InvoiceChargeServices(_context);
            var orderIdsArray = orderIds as int[] ?? orderIds.ToArray();
            if (reCalculate)
            {
                serviceManager.CreateChargesBySp(orderIdsArray.ToList());
            }
            // The only difference from `GetPatientCharges` is the `true` argument passed to
            // `GetCharges`.
            return serviceManager.GetCharges(orderIdsArray, true);
        }

        /// <summary>
        /// Give back the credit if exists for these invoices
        /// </summary>
        /// <param name="invoices">Invoices</param>
        protected override void GivingBackCredit(IEnumerable<int> invoices)
        {
            //Verify if these invoices contain payments
            //give back credit to Patient
            var payments = _context.GetRepository<BillingPayment>().GetAll(false)
                .Where(t => t.ParentTransactionId != null && invoices.Contains((int) t.ParentTransactionId) && t.TransactionType == BillingTransactionType.Payment).ToList();
            // With no matching payments, nothing is credited or deleted, and no commit is made.
            if (!payments.Any())
                return;
            // Only payments that carry a patient id contribute to a credit. Payments without one
            // are still deleted below, but their amounts are not credited to anyone. This is a
            // deferred query over the in-memory list, so it is re-evaluated by the credit query
            // and by the loop.
            var patientIds = payments.Where(t => t.TransactionPatientId.HasValue).GroupBy(t => t.TransactionPatientId.Value).Select(t => t.Key);

            // Loads the existing prepayment credit totals for these patients in one query, so the
            // loop does not query per patient.
            var creditsByPatientIds = _context.GetRepository<BillingCreditTotalPatient>().GetAll(false).Where(t => t.CreditType == BillingCreditType.Prepayment && patientIds.Contains(t.PatientId)).ToList();
            foreach (var patientId in patientIds)
            {
                // Sums the amounts of this patient's payments. For example, payments of 30 and 20
                // for one patient add 50 to that patient's credit.
                var amount = payments.Where(t => t.TransactionPatientId == patientId).Sum(t => t.Amount);
                // If a patient has more than one prepayment total, only the first one found
                // receives the amount.
                var creditByPatient = creditsByPatientIds.FirstOrDefault(t => t.PatientId == patientId);
                //add a new entity  for credit
                if (creditByPatient == null)
                {
                    // A patient without a prepayment total gets a new active one that starts at
                    // the summed amount.
                    var creditTotals = new BillingCreditTotalPatient
                    {
                        PatientId = patientId,
                        Amount = amount,
                        CreditType = BillingCreditType.Prepayment,
                        Active = true
                    };

                    _context.Insert(creditTotals);
                }
                else //add amount to a exists record
                {
                    // The summed amount is added to the existing total. The change is expected to
                    // be saved by the `BulkCommit` below.
                    creditByPatient.Amount += amount;
                }
            }

            //Delete all Payments
            foreach (var payment in payments)
            {
                // Every selected payment is deleted, including those without a patient id.
                _context.Delete(payment);
            }
            // The credit inserts, the credit updates and the payment deletes are all saved by this
            // single commit.
            _context.BulkCommit();
        }
    }
}
