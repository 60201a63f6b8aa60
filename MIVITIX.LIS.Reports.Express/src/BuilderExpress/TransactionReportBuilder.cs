namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using DefinitionsExpress;
    using global::MIVITIX.Core.Domain.Data.Entities.Archive;
    using global::MIVITIX.Core.Shared.Enums;
    using global::MIVITIX.LIS.Reports.Core;
    using global::MIVITIX.LIS.Reports.Express.DataExpress.Billing;

    /// <summary>
    ///     The transaction report builder
    /// </summary>
    /// <seealso cref="ReportBuilderExpress{T}" />
    public class TransactionReportBuilder : ReportBuilderExpress<Transaction>
    {
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="TransactionReportBuilder" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public TransactionReportBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // Only the Transaction type is accepted; any other type throws
            // InvalidOperationException.
            if (type != ReportTypeEnum.Transaction)
            {
                throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        ///     Configures for generic.
        /// </summary>
        /// <param name="items">The items.</param>
        protected override void ConfigureForGeneric(System.Collections.Generic.IList<Transaction> items)
        {
            // The caller's transactions are wrapped in SingleTransactionManager, and ToList()
            // materializes its rows before they are bound.
            var manager = new SingleTransactionManager(items).ToList();
            // The data source is added without a name, so the Transactions layout relies on the
            // default binding.
            var viewManager = this.AddDataSource(manager);
        }

        /// <summary>
        ///     Gets the report.
        /// </summary>
        /// <returns></returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            // The screen and fax outputs share the Transactions layout.
            return new Transactions();
        }

        /// <summary>
        ///     Gets the fax version of report.
        /// </summary>
        /// <returns></returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new Transactions();
        }
    }
}
