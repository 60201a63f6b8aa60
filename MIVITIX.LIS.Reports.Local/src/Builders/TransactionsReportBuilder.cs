/*
 * Wraps transactions in ViewTransaction rows for a transaction report. That one layout serves four
 * report types. The constructor checks the requested type and stores it. ConfigureForGeneric
 * passes the type's name as a report parameter and adds the wrapped rows as a data source.
 */
namespace MIVITIX.LIS.Reports.Local.Builders
{
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Archive;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Reports.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class TransactionsReportBuilder : ReportBuilder<Transaction>
    {
        private readonly ReportTypeEnum _type;

        /// <summary>
        /// The base always receives TransactionSample, so every type shares that layout; the type
        /// passed in labels the report.
        /// </summary>
        public TransactionsReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.None, ReportFormat format = ReportFormat.None)
            : base(report, type: ReportTypeEnum.TransactionSample, format: format)
        {
            // Only these four types are allowed. The default None throws.
            if (type != ReportTypeEnum.TransactionSample && type != ReportTypeEnum.RefundsProcessed && type != ReportTypeEnum.AdjustmentsProcessed && type != ReportTypeEnum.PricesChanged)
            {
                throw new InvalidOperationException();
            }
            _type = type;
        }

        public override void ConfigureForGeneric(IList<Transaction> items, IUnitOfWork context)
        {

            var type = _type;

            // A list that is passed in is reused as it is. Any other IList is copied into a new
            // list.
            var transactions = items as List<Transaction> ?? items.ToList();

            // The stored type, not the TransactionSample given to the base, supplies the parameter
            // text.
            var title = AddParameter(Properties.Resources.TransactionsParameter, type.ToString());

            var dataItems = transactions.Select(c => new ViewTransaction(c)).ToList();
            var itemsBinding = AddDataSource(dataItems);            
        }            
    }
}
