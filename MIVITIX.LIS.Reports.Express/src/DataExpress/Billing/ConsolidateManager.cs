/*
 * Builds a consolidated billing report for one parent client. It loads the parent client and
 * collects the active invoice and collector-order transactions of the child clients, optionally
 * within a date range. It then wraps the client info and the BalanceManager rows in a single view
 * model, which ToList returns as a one-element non-generic list.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Billing
{
    public class ConsolidateManager
    {
        private readonly ConsolidateInvoiceViewModel[] _items;

        public ConsolidateManager(IList<ConsolidateReportConfig> consolidates, IUnitOfWork context)
        {
            // Single throws unless exactly one configuration is passed.
            var consolidate = consolidates.Single();
            var childclientIds = consolidate.ChildclientIds.ToList();
            var client = context.GetRepository<Client>().GetById(consolidate.ParentClientId);
            // Transactions with no client id are dropped, and each date bound applies only when it
            // is set and is inclusive. ToList runs the query once, here in the constructor.
            var transactions = context.GetRepository<Transaction>()
                .GetActives()
                .Where(c => c.TransactionType == TransactionType.Invoice ||
                            c.TransactionType == TransactionType.CollectorOrder)
                .Where(c => c.ClientId != null && childclientIds.Contains(c.ClientId.Value))
                .Where(c => consolidate.StarDate.HasValue ? c.Date >= consolidate.StarDate : true)
                .Where(c => consolidate.EndDate.HasValue ? c.Date <= consolidate.EndDate : true)
                .ToList();
            _items = new[] {
                new ConsolidateInvoiceViewModel {
                    Client = ClientInfoManager.Get(client),
                    Item = new BalanceManager(transactions, !consolidate.AllTransactions).ToList().Cast<BalanceViewModel>()
                }
            };
        }
        public System.Collections.IList ToList()
        {
            return _items;
        }
    }
}
