/*
 * Builds client or referrer statements from a list of clients. Configuration collects the client
 * ids and loads every transaction linked to one of them. It converts those transactions to view
 * rows, passing true only for the ClientStatement type, and drops rows with a zero amount. The
 * report path is always formatted with ClientStatement, plus an extra suffix for Excel output, so
 * both statement types resolve to the same template.
 */
using MIVITIX.LIS.Reports.Local.Properties;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class StatementReportBuilder : ReportBuilder<Client>
    {
        private MIVITIX.Core.Domain.Data.IUnitOfWork _context;

        public StatementReportBuilder(IReportProxy report, ReportTypeEnum type = 0, ReportFormat format = 0)
            : base(report, type, format)
        {
            if (type != ReportTypeEnum.ClientStatement && type != ReportTypeEnum.ReferrerStatement)
                throw new System.InvalidOperationException();
        }

        public override void ConfigureForGeneric(IList<Client> items, MIVITIX.Core.Domain.Data.IUnitOfWork context)
        {
            var clientIds = items.Select(i => i.Id).ToArray();
            // The query uses the context passed to this call, not a stored field.
            var transFactory =
                TransactionReportHelper.GetViewTransactions(
                    context.GetRepository<Transaction>()
                        .GetAll()
                        .Where(
                            t =>
                                t.ClientId != null &&
                                clientIds.Contains(
                                    (int) t.ClientId)),
                    Type == ReportTypeEnum.ClientStatement).Where(t=> t.AmountValue != 0);

            AddDataSource(Resources.StatementTransactionsDS, transFactory.ToList());
        }

        public override string Path
        {
            get
            {
                return string.Format(Resources.SubreportPathRdlClient, ReportTypeEnum.ClientStatement,
                    Format == ReportFormat.EXCEL ? Resources.XMLSUFIX : "");
            }
        }

        public override void Dispose()
        {
            if (_context != null)
            {
                _context.Dispose();
                _context = null;
            }
            base.Dispose();
        }
    }
}
