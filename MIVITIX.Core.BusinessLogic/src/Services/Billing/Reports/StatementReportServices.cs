/*
 * Builds patient statements. For each requested patient id it loads that patient's invoices,
 * optionally limited to a date range and to invoices with an open balance, then the child
 * transactions of those invoices and the patient's name and address. It lays these out as letter
 * lines that carry a running balance per invoice. Id lists go to the database in chunks of 1000
 * through Split, which keeps each Contains query bounded. All queries share one EF unit of work,
 * created in the constructor and disposed with the service.
 */
using AutoMapper.QueryableExtensions;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class StatementReportServices : IStatementReportServices
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        /// <summary>
        /// This unit of work is shared by every query. It is opened on construction and disposed in
        /// Dispose, so the service must not be used after disposal.
        /// </summary>
        private readonly IUnitOfWork _context;

        public StatementReportServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;

            _context = new EfUnitOfWork(_connectionString);
        }

        public void Dispose() => _context?.Dispose();

        public IEnumerable<StatementDTO> GetPatientStatement(IEnumerable<int> patientIds, DateTime? startDate, DateTime? endDate, bool open)
        {
            // Invoices are materialized with ToList because they are filtered again per patient
            // below. A null startDate or endDate leaves that side of the range open, and open=true
            // keeps only invoices whose Balance is above zero.
            var invoices = patientIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingInvoice>().GetAll(false)
                .Where(t => t.TransactionPatientId != null && chunkIds.Contains(t.TransactionPatientId.Value))
                .Where(t => !startDate.HasValue || t.Date >= startDate)
                .Where(t => !endDate.HasValue || t.Date <= endDate)
                .Where(t => !open || t.Balance > 0)
                .ProjectTo<PatientTransactionDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();

            var invoicesIds = invoices.Select(t => t.Id).ToList();

            // Child transactions are those whose ParentTransactionId is one of the loaded invoice
            // ids, and they have no date or balance filter of their own.
            var transactions = invoicesIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingTransaction>().GetAll(false)
                .Where(t => chunkIds.Contains(t.ParentTransactionId.Value))
                .ProjectTo<PatientTransactionDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();

            // The result is built lazily through SelectMany and Select, so the patient query and
            // the mapping run only when the caller enumerates it, and the unit of work must still
            // be open at that point.
            return patientIds.Split(1000).SelectMany(chunkIds =>
            {
                // The zip code becomes Code-Extra when the extra part is non-empty, so 12345 with
                // 6789 gives 12345-6789. A missing city or state becomes an empty string, and ids
                // with no matching patient produce no statement.
                var payers = _context.GetRepository<Patient>().GetAll(false).Where(t => chunkIds.Contains(t.Id))
                    .Select(t => new { PatientId = t.Id, PatientName = t.LastName + ", " + t.FirstName, PatientAddress = t.Address, PatientCity = t.City != null ? t.City.Name : string.Empty, PatientState = t.State != null ? t.State.USPCode : string.Empty, PatientZipCode = t.ZipCodeExtra != "" ? t.ZipCode.Code + "-" + t.ZipCodeExtra : t.ZipCode.Code }).ToList();

                return payers;
            }).Select(patient =>
            {
                // count runs per patient and numbers child transactions in order across all of
                // that patient's invoices to give their Sort value, while invoice lines get no
                // Sort here.
                var count = 0;
                var dto = new StatementDTO
                {
                    PayerId = patient.PatientId,
                    PayerName = patient.PatientName,
                    PayerAddress = patient.PatientAddress,
                    PayerCityName = patient.PatientCity,
                    PayerState = patient.PatientState,
                    PayerZipCode = patient.PatientZipCode,
                    Transactions = new List<TransactionLetterDTO>()
                };
                foreach (var invoice in invoices.Where(inv => inv.TransactionPatientId == patient.PatientId).OrderBy(inv => inv.Date))
                {
                    // The running balance starts at the invoice amount and drops by each child
                    // amount in date order, so an invoice of 100 followed by payments of 30 and 20
                    // shows balances of 70 and 50.
                    var balance = invoice.AmountValue;
                    dto.Transactions.Add(new TransactionLetterDTO(invoice));

                    foreach (var childTransaction in transactions.Where(t => t.ParentTransactionId == invoice.Id).OrderBy(t => t.Date))
                    {
                        count++;
                        balance = balance - childTransaction.AmountValue;

                        var trans = new TransactionLetterDTO(childTransaction)
                        {
                            Balance = balance,
                            SendingStatus = invoice.SendingStatus,
                            Sort = count
                        };

                        dto.Transactions.Add(trans);
                    }
                }

                return dto;
            });
        }
    }
}
