/*
 * Builds the billing-trail report from transactions. The constructor accepts only the BillingTrail
 * report type. Configuration adds an invoice-number parameter for a single transaction, then
 * registers the transaction view rows as the data source.
 */
using MIVITIX.LIS.Reports.Local.Properties;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class BillingTrailReportBuilder : ReportBuilder<Transaction>
    {
        public BillingTrailReportBuilder(IReportProxy report, ReportTypeEnum type = 0, ReportFormat format = 0)
            : base(report, type, format)
        {
            if (type != ReportTypeEnum.BillingTrail)
                throw new System.InvalidOperationException();
        }

        public override void ConfigureForGeneric(IList<Transaction> items, MIVITIX.Core.Domain.Data.IUnitOfWork context)
        {
            var news = items is List<Transaction> ? items as List<Transaction> : items.ToList();
            // The invoice-number parameter is set only when exactly one transaction is passed, so
            // Single() cannot throw here. With zero or several transactions the parameter is left
            // out.
            if (news.Count==1)
                AddParameter(Resources.BillingTrailSubreport_InvoiceNoParam,
                    news.Single().Code);

            AddDataSource(TransactionReportHelper.GetViewTransactions(news, false, false, false, true, true, false, true).ToList());
        }
    }
}
