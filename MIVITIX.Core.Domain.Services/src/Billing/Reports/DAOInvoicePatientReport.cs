/*
 * Builds patient invoice report rows from a set of invoice ids, using several batched Entity
 * Framework queries that share one unit of work. Each query is turned into a list before the next
 * one starts. The results are then joined in memory into InvoicePatientDTO objects. There is one
 * row for each invoice and order pair, so the same invoice can appear on several rows. The owner
 * must call Dispose to release the context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Shared.Extensions;


namespace MIVITIX.Core.Domain.Services.Billing.Reports
{
    /// <summary>
    /// Read-only report data access object that holds its own EfUnitOfWork for its whole lifetime.
    /// </summary>
    public class DAOInvoicePatientReport : IDisposable, IDAOInvoicePatientReport
    {
        protected readonly string _connectionString;
        protected readonly SqlConfiguration _configuration;
        /// <summary>
        /// This context is created in the constructor and used by every query in getInvoices, so
        /// one instance should not be shared between threads.
        /// </summary>
        protected EfUnitOfWork _context;

        /// <summary>
        /// If configuration is null, the context keeps its default proxy, change-detection and
        /// lazy-loading settings.
        /// </summary>
        public DAOInvoicePatientReport(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;

            _context = new EfUnitOfWork(connectionString);

            if (configuration != null)
            {
                _context.Configuration.ProxyCreationEnabled = configuration.EnableProxy;
                _context.Configuration.AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled;
                _context.Configuration.LazyLoadingEnabled = configuration.LazyLoadingEnabled;
            }
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Runs five separate queries (transactions, patient ids, contacts, attorneys, billed
        /// items) and then the main invoice query. It then attaches each related list to its rows
        /// by matching ids in memory.
        /// </summary>
        public IEnumerable<InvoicePatientDTO> getInvoices(IEnumerable<int> invoiceIds)
        {
            // The ids are listed once because each batched query below enumerates them again.
            var invoiceIdsList = invoiceIds.ToList();

            // The ids are passed to Split(1000), and each resulting group becomes the Contains
            // list of one query. Transactions are matched to an invoice through
            // ParentTransactionId; the null check must come before .Value is read.
            var transactionDtos = invoiceIdsList.Split(1000).SelectMany(chunkIds =>
            {
                return _context.GetRepository<BillingTransaction>().GetActives().Where(t => t.ParentTransactionId != null && chunkIds.Contains(t.ParentTransactionId.Value)).Select(t => new TransactionDTO
                {
                    Code = t.Code,
                    TransactionType = t.TransactionType,
                    AmountValue = t.Amount,
                    Date = t.Date,
                    ParentTransactionId = t.ParentTransactionId.Value
                });
            }).ToList();

            // Returns one PatientId per matching invoice, so the same patient can appear more than
            // once until Distinct is applied below.
            var patientIds = invoiceIdsList.Split(1000).SelectMany(chunkIds =>
                {
                    return _context.GetRepository<BillingInvoicePatient>().GetActives().Where(t => chunkIds.Contains(t.Id)).Select(t => t.PatientId);
                })
                .ToList();

            // Groups contacts by patient and keeps only the one with the lowest Order. ZipCode
            // example: Code "12345" with ZipCodeExtra "6789" gives "12345-6789", and an empty
            // extra gives "12345".
            var responsibleParties = patientIds.Distinct().ToList().Split(1000).SelectMany(chunkIds =>
                {
                    return _context.GetRepository<ResponsiblePartyContacts>().GetActives().Where(t => chunkIds.Contains(t.PatientId))
                        .GroupBy(t => t.PatientId).Select(t => new
                        {
                            PatientId = t.Key,
                            Contact = t.OrderBy(c => c.Order).Select(c => new ResponsiblePartyDTO
                            {
                                GuarantorName = c.Contact.LastName + ", " + c.Contact.FirstName,
                                GuarantorAddress = c.Contact.Address,
                                CityName = c.Contact.City.Name,
                                State = c.Contact.State.USPCode,
                                ZipCode = c.Contact.ZipCodeExtra != ""
                                    ? c.Contact.ZipCode.Code + "-" + c.Contact.ZipCodeExtra
                                    : c.Contact.ZipCode.Code
                            }).FirstOrDefault()
                        });
                })
                .ToList();

            // Follows the same rule as the contact query, but for attorneys: the lowest Order
            // wins, and the name is written as "Last, First".
            var attorneyResponsibleParties = patientIds.Distinct().ToList().Split(1000).SelectMany(chunkIds =>
                {
                    return _context.GetRepository<ResponsiblePartyAttorney>().GetActives().Where(t => chunkIds.Contains(t.PatientId))
                        .GroupBy(t => t.PatientId).Select(t => new
                        {
                            PatientId = t.Key,
                            Attorney = t.OrderBy(c => c.Order).Select(c => new ResponsiblePartyDTO
                            {
                                GuarantorName = c.Attorney.LastName + ", " + c.Attorney.FirstName,
                                GuarantorAddress = c.Attorney.Address,
                                CityName = c.Attorney.City.Name,
                                State = c.Attorney.State.USPCode,
                                ZipCode = c.Attorney.ZipCodeExtra != ""
                                    ? c.Attorney.ZipCode.Code + "-" + c.Attorney.ZipCodeExtra
                                    : c.Attorney.ZipCode.Code
                            }).FirstOrDefault()
                        });
                })
                .ToList();

            // Billed lines are matched by InvoiceId through GetAll(false) rather than GetActives,
            // and OwnerId carries that InvoiceId for the in-memory join.
            var billedItemDtos = invoiceIdsList.Split(1000).SelectMany(chunkIds =>
                {
                    return _context.GetRepository<BillingInvoiceData>().GetAll(false).Where(t => chunkIds.Contains(t.InvoiceId)).Select(i => new BilledItemDTO
                    {
                        OwnerId = i.InvoiceId,
                        Id = i.Id,
                        SinglePrice = i.Price,
                        CptCode = i.Charge.CptCode.Code,
                        Name = i.Charge.ChargeName,
                        UnitCount = i.Units
                    });
                })
                .ToList();


            // Uses SelectMany over Orders, which gives one row per order. For example, an invoice
            // with two orders gives two rows with the same Id, and an invoice with no orders gives
            // no row at all.
            var invoices = invoiceIdsList.Split(1000).SelectMany(chunkIds =>
                {
                    return _context.GetRepository<BillingInvoicePatient>().GetActives().Where(t => chunkIds.Contains(t.Id)).SelectMany(t => t.Orders, (t, o) => new InvoicePatientDTO
                        {
                            Id = t.Id,
                            OrderId = o.Id,
                            OrderCode = o.CodeValue,
                            OrderDate = o.OrderDate,
                            BilledDate = t.Date,
                            Balance = t.Balance,
                            InvoiceCode = t.Code,
                            PatientId = t.Patient.Code,
                            PatientRecordId = t.PatientId,
                            InvoiceStatus = t.Status,
                            PatientFullName = t.Patient.LastName + ", " + t.Patient.FirstName,
                            PatientAddress = t.Patient.Address,
                            PatientCityName = t.Patient.City.Name,
                            PatientState = t.Patient.State.USPCode,
                            PatientZipCode = t.Patient.ZipCodeExtra != "" ? t.Patient.ZipCode.Code + "-" + t.Patient.ZipCodeExtra : t.Patient.ZipCode.Code,
                            SecretCode = t.SecretCode,
                            Comment = t.ReportComment
                        }
                    );
                })
                .ToList();


            // Each row is filled by a linear scan of the lists above, so rows that share an
            // invoice get the same transactions and billed items.
            foreach (var item in invoices)
            {
                item.Transactions = transactionDtos.Where(t => t.ParentTransactionId == item.Id).ToList();
                // SingleOrDefault throws if more than one grouped entry has this PatientId, and a
                // patient with no attorney leaves the property null.
                item.ResponsiblePartyAttorney = attorneyResponsibleParties.SingleOrDefault(t => t.PatientId == item.PatientRecordId)?.Attorney;
                item.ResponsiblePartyContact = responsibleParties.SingleOrDefault(t => t.PatientId == item.PatientRecordId)?.Contact;
                item.BilledItems = item.BilledItems = billedItemDtos.Where(t => t.OwnerId == item.Id).ToList();
            }

            // The returned list already has all related data attached, so no lazy loading is
            // needed after the context is disposed.
            return invoices;
        }
    }
}
