/*
 * Builds billing statements for a set of clients or patients. Each method filters active invoices
 * by payer and an optional date range, unions those invoice rows with the active transactions
 * posted against them, and groups the rows under each requested active payer with address fields.
 * It then walks the result to give each child of an Insert transaction a sort position and a
 * running balance. Both methods read through the one EfUnitOfWork in _context, which the
 * constructors create or receive and Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Data.Entity;

namespace MIVITIX.Core.Domain.Services.Billing.Reports
{
    using Patient = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient;
    public class DAOStatementReport : IDisposable, IDAOStatementReport
    {
        protected readonly string _connectionString;
        protected readonly SqlConfiguration _configuration;
        /// <summary>
        /// Dispose disposes this context whether it was built here or passed to the second
        /// constructor, so a passed-in context must not be used after this object is disposed.
        /// </summary>
        protected EfUnitOfWork _context;

        public DAOStatementReport(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(connectionString);
            // With a null configuration, the proxy, change-detection and lazy-loading settings
            // stay as the new context has them.
            if (configuration != null)
            {
                _context.Configuration.ProxyCreationEnabled = configuration.EnableProxy;
                _context.Configuration.AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled;
                _context.Configuration.LazyLoadingEnabled = configuration.LazyLoadingEnabled;
            }
        }

        /// <summary>
        /// Leaves _connectionString and _configuration null, and the context keeps whatever
        /// settings it already has.
        /// </summary>
        public DAOStatementReport(EfUnitOfWork context)
        {
            _context = context;
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IEnumerable<StatementDTO> GetClientStatement(IEnumerable<int> ClientIds, DateTime? startDate, DateTime? endDate, bool open)
        {
            // Both date bounds are inclusive, and each is skipped when null; they test only the
            // invoice date, so transactions posted against a matching invoice are kept whatever
            // their own date.
            var invoicequery = _context.GetRepository<BillingInvoice>().GetActives()
                .Where(t => t.TransactionClientId != null && ClientIds.Contains(t.TransactionClientId.Value))
                .Where(t => !startDate.HasValue || t.Date >= startDate)
                .Where(t => !endDate.HasValue || t.Date <= endDate);

            // When open is true, only invoices with a positive balance and their transactions are
            // kept. The first part yields each child transaction with a zero placeholder balance;
            // the second yields the invoice itself with its real balance and its own Id as parent.
            // Union needs both projections to keep identical member names, order and types, and it
            // drops identical rows.
            var query = (from invoice in invoicequery.Where(invoice => open ? invoice.Balance > 0 : true)
                         join transaction in _context.GetRepository<BillingTransaction>().GetActives() on invoice.Id equals transaction.ParentTransactionId
                         select new { transaction.Id, transaction.Code, transaction.Date, transaction.TransactionType, transaction.Amount, TransactionClientId = transaction.TransactionClientId.Value, Balance = 0m, InvoiceStatus = invoice.Status, invoiceSendingStatus = invoice.SendingStatus, transaction.ParentTransactionId }
                          ).Union(
                  invoicequery.Where(invoice => open ? invoice.Balance > 0 : true).Select(invoice => invoice).Select(invoice => new { invoice.Id, invoice.Code, invoice.Date, invoice.TransactionType, invoice.Amount, TransactionClientId = invoice.TransactionClientId.Value, invoice.Balance, InvoiceStatus = invoice.Status, invoiceSendingStatus = invoice.SendingStatus, ParentTransactionId = (int?)invoice.Id }
                  )).ToList();

            // Clients are loaded first, then grouped in memory against the loaded rows by each
            // row's own TransactionClientId. DefaultIfEmpty gives a client with no rows a single
            // null entry, which the x != null filter removes, so that client still gets a
            // statement with an empty list.
            var clients = _context.GetRepository<Client>().GetActives()
                .Where(t => ClientIds.Contains(t.Id)).ToList()
                .GroupJoin(
                query,
                 c => c.Id,
                    t => t.TransactionClientId,
                    (c, t) => new { client = c, tran = t.DefaultIfEmpty() });;



            var result = clients
                .Select(t => new StatementDTO
                {
                    PayerId = t.client.Id,
                    PayerName = t.client.Name,
                    PayerAddress = t.client.Address,
                    PayerCityName = t.client.ZipCode.City != null ? t.client.ZipCode.City.Name : string.Empty,
                    PayerState = t.client.ZipCode.City != null && t.client.ZipCode.City.State != null ? t.client.ZipCode.City.State.USPCode : string.Empty,
                    PayerZipCode = t.client.ZipCodeExtra != "" ? t.client.ZipCode.Code + "-" + t.client.ZipCodeExtra : t.client.ZipCode.Code,
                    Transactions = t.tran.Where(x => x != null).Select(x => new TransactionLetterDTO
                    {
                        Id = x.Id,
                        GroupId = x.ParentTransactionId != null ? (int)x.ParentTransactionId : x.Id,
                        Code = x.Code,
                        Date = x.Date,
                        ParentDate = x.Date,
                        TransactionType = x.TransactionType,
                        AmountValue = x.Amount,
                        Balance = x.Balance,
                        SendingStatus = x.invoiceSendingStatus,
                        ParentId = x.ParentTransactionId,
                    }).ToList(),
                }).ToList();

            // Relacionar insert a comprimido
            foreach (var tran in result.SelectMany(t => t.Transactions).Where(t => t.TransactionType == BillingTransactionType.Insert))
            {
                // Each Insert row's non-Insert children, searched across every statement, are
                // numbered 0, 1, 2 in the unsorted order the rows came back. Each child also gets
                // a running balance that starts at the Insert amount: an Insert of 100 with
                // children of 30 and 20 gives 70 and then 50. Children take the Insert's date as
                // ParentDate. The changes persist because they are made to the DTO objects held in
                // the loaded lists.
                int sort = 0;
                decimal bal = tran.AmountValue;
                // The type test keeps the Insert's own row out, even when its ParentId equals its
                // Id.
                foreach (var comp in result.SelectMany(t => t.Transactions).Where(t => t.TransactionType != BillingTransactionType.Insert && t.ParentId.HasValue && t.ParentId.Value == tran.Id))
                {
                    comp.Sort = sort; sort++;
                    bal = bal - comp.AmountValue;
                    comp.Balance = bal;
                    comp.ParentDate = tran.ParentDate;
                }
            }

            return result;

        }



        public IEnumerable<StatementDTO> GetPatientStatement(IEnumerable<int> PatientIds, DateTime? startDate, DateTime? endDate, bool open)
        {

            // Same filters as the client version, keyed on TransactionPatientId.
            var invoicequery = _context.GetRepository<BillingInvoice>().GetActives()
                .Where(t => t.TransactionPatientId != null && PatientIds.Contains(t.TransactionPatientId.Value))
                .Where(t => !startDate.HasValue || t.Date >= startDate)
                    .Where(t => !endDate.HasValue || t.Date <= endDate);

            // Left as a query, so the grouping and projection below run in the database with it at
            // the final ToList.
            var query = (from invoice in invoicequery.Where(invoice => open ? invoice.Balance > 0 : true)
                         join transaction in _context.GetRepository<BillingTransaction>().GetActives() on invoice.Id equals transaction.ParentTransactionId
                         select new { transaction.Id, transaction.Code, transaction.Date, transaction.TransactionType, transaction.Amount, TransactionPatientId = transaction.TransactionPatientId.Value, Balance = 0m, InvoiceStatus = invoice.Status, invoiceSendingStatus = invoice.SendingStatus, transaction.ParentTransactionId }
                          ).Union(
                  invoicequery.Where(invoice => open ? invoice.Balance > 0 : true).Select(invoice => invoice).Select(invoice => new { invoice.Id, invoice.Code, invoice.Date, invoice.TransactionType, invoice.Amount, TransactionPatientId = invoice.TransactionPatientId.Value, invoice.Balance, InvoiceStatus = invoice.Status, invoiceSendingStatus = invoice.SendingStatus, ParentTransactionId = (int?)invoice.Id }
                  ));

            var patients = _context.GetRepository<Patient>().GetActives()
      .Where(t => PatientIds.Contains(t.Id));

            // Without DefaultIfEmpty, a patient with no rows still gets an empty Transactions
            // list. PayerName is formed as last name, a comma and a space, then first name.
            var result = patients.GroupJoin(query, c => c.Id, t => t.TransactionPatientId, (c, t) => new { Patient = c, tran = t })
                .Select(t => new StatementDTO
                {
                    PayerId = t.Patient.Id,
                    PayerName = t.Patient.LastName + ", " + t.Patient.FirstName,
                    PayerAddress = t.Patient.Address,
                    PayerCityName = t.Patient.City != null ? t.Patient.City.Name : String.Empty,
                    PayerState = t.Patient.State != null ? t.Patient.State.USPCode : String.Empty,
                    PayerZipCode = t.Patient.ZipCodeExtra != "" ? t.Patient.ZipCode.Code + "-" + t.Patient.ZipCodeExtra : t.Patient.ZipCode.Code,
                    Transactions = t.tran.Select(x => new TransactionLetterDTO
                    {
                        Id = x.Id,
                        GroupId = x.ParentTransactionId != null ? (int)x.ParentTransactionId : x.Id,
                        Code = x.Code,
                        Date = x.Date,
                        ParentDate = x.Date,
                        TransactionType = x.TransactionType,
                        AmountValue = x.Amount,
                        Balance = x.Balance,
                        SendingStatus = x.invoiceSendingStatus,
                        ParentId = x.ParentTransactionId,
                    }).ToList()
                }).ToList();

            // Relacionar insert a comprimido
            foreach (var tran in result.SelectMany(t => t.Transactions).Where(t => t.TransactionType == BillingTransactionType.Insert))
            {
                // Same running-balance pass as in GetClientStatement.
                int sort = 0;
                decimal bal = tran.AmountValue;
                foreach (var comp in result.SelectMany(t => t.Transactions).Where(t => t.TransactionType != BillingTransactionType.Insert && t.ParentId.HasValue && t.ParentId.Value == tran.Id))
                {
                    comp.Sort = sort; sort++;
                    bal = bal - comp.AmountValue;
                    comp.Balance = bal;
                    comp.ParentDate = tran.ParentDate;
                }
            }

            return result;
        }
    }
}
