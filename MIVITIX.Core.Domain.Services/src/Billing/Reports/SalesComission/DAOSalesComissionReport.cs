/*
 * Builds sales-commission report rows for one active salesman from paid invoices, using one Entity
 * Framework unit of work that the constructor creates and Dispose releases. Each getter first
 * picks invoices that received an unheld payment in the optional date range. It then turns patient
 * and third-party invoices into one row per order, and client-billed invoices into one row per
 * invoice, keeping only rows for the chosen clients. Summed test costs and the salesman's
 * per-client commission are then copied onto each row in memory. getItems and getDetailsItems run
 * the same steps and return the same rows.
 */
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;

namespace MIVITIX.Core.Domain.Services.Billing.Reports.SalesComission 
{
    using Salesman = MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen.Salesman;
    public class DAOSalesComissionReport : IDisposable, IDAOSalesComissionReport
    {
        protected readonly string _connectionString;
        protected readonly SqlConfiguration _configuration;
        /// <summary>
        /// One unit of work per instance, created in the constructor and shared by every getter
        /// call until Dispose releases it.
        /// </summary>
        protected EfUnitOfWork _context;

        /// <summary>
        /// Opens the unit of work from the connection string and, when a configuration is given,
        /// copies three of its settings onto it. The connection string and configuration are also
        /// kept in fields.
        /// </summary>
        public DAOSalesComissionReport(string connectionString, SqlConfiguration configuration)
        {
            this._connectionString = connectionString;
            this._configuration = configuration;
            this._context = new EfUnitOfWork(connectionString);
            // A null configuration leaves these three settings as the new unit of work set them.
            if (configuration != null)
            {
                _context.Configuration.ProxyCreationEnabled = configuration.EnableProxy;
                _context.Configuration.AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled;
                _context.Configuration.LazyLoadingEnabled = configuration.LazyLoadingEnabled;
            }
        }
        public void Dispose()
        {
            // The null-conditional call keeps Dispose from throwing when no context is held.
            _context?.Dispose();
        }


        #region Getters


        /// <summary>
        /// Returns a List whose rows are filled in two passes: the database queries first, then the
        /// in-memory loop at the end.
        /// </summary>
        public IEnumerable<SalesComissionReportDTO> getItems(SalesComissionReportConfigDTO config)
        {

            // Single throws when no active salesman has this id, or when more than one does, so an
            // unknown or inactive SalesComissionId fails the whole report instead of giving an
            // empty list.
            var sale = _context.GetRepository<Salesman>().GetActives().Single(t=>t.Id == config.SalesComissionId);

            // A snapshot of the salesman's client links; the final loop looks up each row's
            // commission here.
            var salesClientsCommissions = sale.Clients.Select(t => new
            {
                ClientId = t.ClientId,
                Commission = t.Commission,
            }).ToArray();

            // Starts as an always-true filter, so with neither StarDate nor EndDate set, payments
            // of every date count; each bound is inclusive when given.
            Expression<Func<BillingPayment, bool>> dateFilter = t => true;
            if (config.StarDate.HasValue && !config.EndDate.HasValue)
                dateFilter = t => t.Date >= config.StarDate;
            else if (!config.StarDate.HasValue && config.EndDate.HasValue)
                dateFilter = t => t.Date <= config.EndDate;
            else if (config.StarDate.HasValue && config.EndDate.HasValue)
                dateFilter = t => t.Date >= config.StarDate && t.Date <= config.EndDate;

            // A non-empty client list in the config wins, even for clients not linked to this
            // salesman, whose commission later becomes 0. An empty list falls back to every linked
            // client. config.clientids must not be null, since Any is called on it.
            var clientIds = config.clientids.Any() ? config.clientids : sale.Clients.Select(t => t.ClientId).ToArray();

            // Ids of invoices that got at least one unheld Payment in the date range, read from
            // each payment's parent transaction. An invoice paid several times appears several
            // times, which the Contains checks below tolerate. Example: payments of 40 and 60 on
            // one invoice, with only the 60 dated inside the range, still put that invoice in the
            // report.
            var invoicesIds = _context.GetRepository<BillingPayment>().GetAll(false)
                .Where(t => (t.HoldCriteria == BillingHoldCriteria.None)&&
                            (t.TransactionType == BillingTransactionType.Payment))
                .Where(dateFilter)
                .Where(p => p.ParentTransactionId != null)
                .Select(p => p.ParentTransactionId.Value)
                .ToArray();

            // Patient and third-party invoices, leaving out voided and cancelled ones. A bill-type
            // id marks the row ThirdParty, otherwise Patient. SelectMany gives one row per order,
            // charged to that order's patient client, so an invoice with two orders gives two rows
            // that each carry the full InvoiceBilled and InvoicePaid. InvoicePaid sums every
            // unheld payment child whatever its date: in the example above it is 100, not 60.
            var result = _context.GetRepository<BillingInvoice>().GetAll(false)
                .Where(t => t.TransactionPatientId != null || t.TransactionBillTypeId != null)
                .Where(t => t.Status != BillingInvoiceStatus.Voided && t.Status != BillingInvoiceStatus.Cancelled)
                .Where(t => invoicesIds.Contains(t.Id))
                .SelectMany(i => i.Orders, (i, o) => new SalesComissionReportDTO
                {
                    InvoiceId = i.Id,
                    BillingInfo = i.TransactionBillTypeId != null ? BillingType.ThirdParty : BillingType.Patient,
                    ClientId = o.PatientClientId,
                    ClientName = o.PatientClient.Name,
                    ClientCode = o.PatientClient.Code,
                    ClientAddress = o.PatientClient.Address,
                    ClientFax = o.PatientClient.Fax,
                    ClientPhone = o.PatientClient.Phone,
                    ClientCityName = o.PatientClient.ZipCode.City.Name,
                    ClientState = o.PatientClient.ZipCode.City.State.USPCode,
                    ClientPerdiemRate = o.PatientClient.PerDiemRate,
                    ClientZipCode = o.PatientClient.ZipCode.Code + " " + o.PatientClient.ZipCodeExtra,
                    SalesComissionId = config.SalesComissionId,
                    SalesComissionName = sale.LastName + ", " + sale.FirstName,
                    InvoiceBilled = i.Amount,
                    InvoicePaid = i.Children.Where(t => t.HoldCriteria == BillingHoldCriteria.None &&
                                                        t.TransactionType == BillingTransactionType.Payment).Sum(t => t.Amount)
                })
                .Where(t => clientIds.Contains(t.ClientId))
                .ToList();

            // Client-billed invoices give one row per invoice, charged to the invoice's own
            // client. An invoice that also has a patient or bill-type id passes both queries and
            // so yields rows from each.
            var clientInvoices = _context.GetRepository<BillingInvoice>().GetAll(false)
                .Where(t => t.Status != BillingInvoiceStatus.Voided && t.Status != BillingInvoiceStatus.Cancelled)
                .Where(t => invoicesIds.Contains(t.Id))
                .Where(t => t.TransactionClientId != null)
                .Select(i => new SalesComissionReportDTO
                {
                    InvoiceId = i.Id,
                    BillingInfo = BillingType.Client,
                    ClientId = i.TransactionClientId.Value,
                    ClientName = i.TransactionClient.Name,
                    ClientCode = i.TransactionClient.Code,
                    ClientAddress = i.TransactionClient.Address,
                    ClientFax = i.TransactionClient.Fax,
                    ClientPhone = i.TransactionClient.Phone,
                    ClientCityName = i.TransactionClient.ZipCode.City.Name,
                    ClientState = i.TransactionClient.ZipCode.City.State.USPCode,
                    ClientPerdiemRate = i.TransactionClient.PerDiemRate,
                    ClientZipCode = i.TransactionClient.ZipCode.Code + " " + i.TransactionClient.ZipCodeExtra,
                    SalesComissionId = config.SalesComissionId,
                    SalesComissionName = sale.LastName + ", " + sale.FirstName,
                    InvoiceBilled = i.Amount,
                    InvoicePaid = i.Children.Where(t => t.HoldCriteria == BillingHoldCriteria.None &&
                                                        t.TransactionType == BillingTransactionType.Payment).Sum(t => t.Amount)
                })
                .Where(t => clientIds.Contains(t.ClientId))
                .ToArray();

            // Patient and third-party rows come first and client-billed rows follow; the list gets
            // no further sorting.
            result.AddRange(clientInvoices);

            var charges = _context.GetRepository<TestCharge>().GetAll(false);
            var invoiceData = _context.GetRepository<BillingInvoiceData>().GetAll(false)
                .Where(t => invoicesIds.Contains(t.InvoiceId));

            // Joins each invoice line to its test charge and sums the charges' test cost per
            // invoice. This gives at most one entry per InvoiceId, and invoices with no matching
            // lines get none.
            var invoiceCosts = invoiceData
                .Join(charges, t => t.Charge.Id, x => x.Id, (t, x) => new { inv = t, charge = x })
                .GroupBy(t => t.inv.InvoiceId)
                .Select(t => new { InvoiceId = t.Key, Cost = t.Sum(x => x.charge.Test.Cost) })
                .ToList();

            // Fills the fields the queries leave unset, one row at a time in memory.
            foreach (var item in result)
            {
                item.StarDate = config.StarDate;
                item.EndDate = config.EndDate;
                // Commission comes from the salesman's link for the row's client, or 0 when that
                // client is not linked. SingleOrDefault throws if the same client is linked twice.
                item.SalesComissionClient = Convert.ToDecimal(salesClientsCommissions.SingleOrDefault(t => t.ClientId == item.ClientId)?.Commission ?? 0);
                // Grouping makes the match unique, and a missing entry gives 0. Every order row of
                // one invoice gets the whole invoice cost, not a share of it.
                item.OrderCost = invoiceCosts.Where(t => t.InvoiceId == item.InvoiceId).SingleOrDefault()?.Cost ?? 0;
            }

            return result;
        }

        /// <summary>
        /// Repeats the steps, filters and row fill of getItems. A change to one method does not
        /// reach the other, so both must be edited to keep their output the same.
        /// </summary>
        public IEnumerable<SalesComissionReportDTO> getDetailsItems(SalesComissionReportConfigDTO config)
        {

            // Throws as in getItems when the id matches no active salesman, or more than one.
            var sale = _context.GetRepository<Salesman>().GetActives().Single(t => t.Id == config.SalesComissionId);

            var salesClientsCommissions = sale.Clients.Select(t => new
            {
                ClientId = t.ClientId,
                Commission = t.Commission,
            }).ToArray();

            Expression<Func<BillingPayment, bool>> dateFilter = t => true;
            if (config.StarDate.HasValue && !config.EndDate.HasValue)
                dateFilter = t => t.Date >= config.StarDate;
            else if (!config.StarDate.HasValue && config.EndDate.HasValue)
                dateFilter = t => t.Date <= config.EndDate;
            else if (config.StarDate.HasValue && config.EndDate.HasValue)
                dateFilter = t => t.Date >= config.StarDate && t.Date <= config.EndDate;

            var clientIds = config.clientids.Any() ? config.clientids : sale.Clients.Select(t => t.ClientId).ToArray();

            // Payments outside the date range only decide which invoices appear; the paid total
            // below still counts every payment.
            var invoicesIds = _context.GetRepository<BillingPayment>().GetAll(false)
                .Where(t => (t.HoldCriteria == BillingHoldCriteria.None)  &&
                            (t.TransactionType == BillingTransactionType.Payment))
                .Where(dateFilter)
                .Where(p => p.ParentTransactionId != null)
                .Select(p => p.ParentTransactionId.Value)
                .ToArray();

            // One row per order, with the invoice's full billed and paid totals repeated on each
            // row.
            var result = _context.GetRepository<BillingInvoice>().GetAll(false)
                .Where(t => t.TransactionPatientId != null || t.TransactionBillTypeId != null)
                .Where(t => t.Status != BillingInvoiceStatus.Voided && t.Status != BillingInvoiceStatus.Cancelled)
                .Where(t => invoicesIds.Contains(t.Id))
                .SelectMany(i => i.Orders, (i, o) => new SalesComissionReportDTO
                {
                    InvoiceId = i.Id,
                    BillingInfo = i.TransactionBillTypeId != null ? BillingType.ThirdParty : BillingType.Patient,
                    ClientId = o.PatientClientId,
                    ClientName = o.PatientClient.Name,
                    ClientCode = o.PatientClient.Code,
                    ClientAddress = o.PatientClient.Address,
                    ClientFax = o.PatientClient.Fax,
                    ClientPhone = o.PatientClient.Phone,
                    ClientCityName = o.PatientClient.ZipCode.City.Name,
                    ClientState = o.PatientClient.ZipCode.City.State.USPCode,
                    ClientPerdiemRate = o.PatientClient.PerDiemRate,
                    ClientZipCode = o.PatientClient.ZipCode.Code + " " + o.PatientClient.ZipCodeExtra,
                    SalesComissionId = config.SalesComissionId,
                    SalesComissionName = sale.LastName + ", " + sale.FirstName,
                    InvoiceBilled = i.Amount,
                    InvoicePaid = i.Children.Where(t => t.HoldCriteria == BillingHoldCriteria.None &&
                                                        t.TransactionType == BillingTransactionType.Payment).Sum(t => t.Amount)
                })
                .Where(t => clientIds.Contains(t.ClientId))
                .ToList();

            // An invoice that also passed the query above adds a client-billed row here as well.
            var clientInvoices = _context.GetRepository<BillingInvoice>().GetAll(false)
                .Where(t => t.Status != BillingInvoiceStatus.Voided && t.Status != BillingInvoiceStatus.Cancelled)
                .Where(t => invoicesIds.Contains(t.Id))
                .Where(t => t.TransactionClientId != null)
                .Select(i => new SalesComissionReportDTO
                {
                    InvoiceId = i.Id,
                    BillingInfo = BillingType.Client,
                    ClientId = i.TransactionClientId.Value,
                    ClientName = i.TransactionClient.Name,
                    ClientCode = i.TransactionClient.Code,
                    ClientAddress = i.TransactionClient.Address,
                    ClientFax = i.TransactionClient.Fax,
                    ClientPhone = i.TransactionClient.Phone,
                    ClientCityName = i.TransactionClient.ZipCode.City.Name,
                    ClientState = i.TransactionClient.ZipCode.City.State.USPCode,
                    ClientPerdiemRate = i.TransactionClient.PerDiemRate,
                    ClientZipCode = i.TransactionClient.ZipCode.Code + " " + i.TransactionClient.ZipCodeExtra,
                    SalesComissionId = config.SalesComissionId,
                    SalesComissionName = sale.LastName + ", " + sale.FirstName,
                    InvoiceBilled = i.Amount,
                    InvoicePaid = i.Children.Where(t => t.HoldCriteria == BillingHoldCriteria.None &&
                                                        t.TransactionType == BillingTransactionType.Payment).Sum(t => t.Amount)
                })
                .Where(t => clientIds.Contains(t.ClientId))
                .ToArray();

            result.AddRange(clientInvoices);

            var charges = _context.GetRepository<TestCharge>().GetAll(false);
            var invoiceData = _context.GetRepository<BillingInvoiceData>().GetAll(false)
                .Where(t => invoicesIds.Contains(t.InvoiceId));

            var invoiceCosts = invoiceData
                .Join(charges, t => t.Charge.Id, x => x.Id, (t, x) => new { inv = t, charge = x })
                .GroupBy(t => t.inv.InvoiceId)
                .Select(t => new { InvoiceId = t.Key, Cost = t.Sum(x => x.charge.Test.Cost) })
                .ToList();

            foreach (var item in result)
            {
                item.StarDate = config.StarDate;
                item.EndDate = config.EndDate;
                // 0 for clients the salesman is not linked to, as in getItems.
                item.SalesComissionClient = Convert.ToDecimal(salesClientsCommissions.SingleOrDefault(t => t.ClientId == item.ClientId)?.Commission ?? 0);
                // The whole invoice cost is repeated on each order row of a multi-order invoice.
                item.OrderCost = invoiceCosts.Where(t => t.InvoiceId == item.InvoiceId).SingleOrDefault()?.Cost ?? 0;
            }

            return result;
        }

        #endregion Getters

    }
}
