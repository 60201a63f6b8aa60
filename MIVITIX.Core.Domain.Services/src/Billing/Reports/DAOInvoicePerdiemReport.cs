using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Reports
{
    public class DAOInvoicePerdiemReport : DAO<BillingInvoicePerDiem>, IDAOInvoicePerdiemReport
    {
        public DAOInvoicePerdiemReport(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Per diem invoices with their billed patient days and their payments as transactions.
        /// </summary>
        public IEnumerable<InvoicePerDiemDTO> getInvoices(IEnumerable<int> invoiceIds)
        {
            var ids = invoiceIds.ToList();
            return GetAll(true).Where(t => ids.Contains(t.Id)).Select(t => new InvoicePerDiemDTO
            {
                Id = t.Id,
                InvoiceId = t.Id,
                BilledDate = t.Date,
                InvoiceAmount = t.Amount,
                Balance = t.Amount - t.Payments.Select(p => (decimal?)p.Amount).Sum() ?? t.Amount,
                InvoiceCode = t.Code,
                InvoiceStatus = t.Status,
                SecretCode = t.SecretCode,
                ClientId = t.ClientId,
                ClientCode = t.Client.Code,
                ClientName = t.Client.Name,
                ClientAddress = t.Client.Address,
                ClientCityName = t.Client.ZipCode.City.Name,
                ClientState = t.Client.ZipCode.City.State.Name,
                ClientZipCode = t.Client.ZipCode.Code,
                BilledItems = t.BillingInvoicePerDiemData.Select(d => new BilledPerDiemItemDTO
                {
                    Id = d.Id,
                    OwnerId = t.Id,
                    SinglePrice = d.Price,
                    UnitCount = d.Units,
                    PatientId = d.PatientId,
                    ClientId = t.ClientId,
                    PatientFullName = d.Patient.LastName + ", " + d.Patient.FirstName,
                    PatientBirthDate = d.Patient.BirthDate
                }).ToList(),
                Transactions = t.Payments.Select(p => new TransactionDTO
                {
                    Id = p.Id,
                    Code = p.Code,
                    Date = p.Date,
                    AmountValue = p.Amount,
                    TransactionType = BillingTransactionType.Payment,
                    ParentTransactionId = t.Id
                }).ToList()
            }).ToList();
        }

        /// <summary>
        /// The same invoices with their period; each billed patient day is a client item.
        /// </summary>
        public IEnumerable<TransactionPerdiemAdvancedDTO> getAdvancedInvoices(IEnumerable<int> invoiceIds)
        {
            var ids = invoiceIds.ToList();
            var periods = GetAll(true).Where(t => ids.Contains(t.Id)).Select(t => new { t.Id, t.StartDate, t.EndDate }).ToList();
            return getInvoices(ids).Select(x => new TransactionPerdiemAdvancedDTO
            {
                Id = x.Id,
                InvoiceId = x.InvoiceId,
                BilledDate = x.BilledDate,
                Balance = x.Balance,
                InvoiceAmount = x.InvoiceAmount,
                InvoiceCode = x.InvoiceCode,
                InvoiceStatus = x.InvoiceStatus,
                SecretCode = x.SecretCode,
                ClientId = x.ClientId,
                ClientCode = x.ClientCode,
                ClientName = x.ClientName,
                ClientAddress = x.ClientAddress,
                ClientCityName = x.ClientCityName,
                ClientState = x.ClientState,
                ClientZipCode = x.ClientZipCode,
                Transactions = x.Transactions,
                StartDate = periods.Single(p => p.Id == x.Id).StartDate,
                EndDate = periods.Single(p => p.Id == x.Id).EndDate,
                ClientItems = x.BilledItems.Select(b => new BilledClientItemDTO
                {
                    Id = b.Id,
                    OwnerId = b.OwnerId,
                    SinglePrice = b.SinglePrice,
                    UnitCount = b.UnitCount,
                    PatientId = b.PatientId,
                    ClientId = b.ClientId,
                    PatientFullName = b.PatientFullName,
                    PatientBirthDate = b.PatientBirthDate
                }).ToList()
            }).ToList();
        }
    }
}
