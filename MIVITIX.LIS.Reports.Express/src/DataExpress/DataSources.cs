/*
 * Report data source names kept as string constants, so every user of a name shares one spelling
 * of it.
 */
namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public static class DataSources
    {
        public const string LaboratoryResultDataSource = "LaboratoryResultDataSource";

        /// <summary>
        /// The string value is spelled "Cummulative", unlike the constant name; anything matching
        /// by text must use the value.
        /// </summary>
        public const string CumulativeResultDataSource = "CummulativeResultDataSource";

        public const string InvoiceDataSource = "InvoiceDataSource";

        public const string CollectionLettersDataSource = "CollectionLettersDataSource";

        public const string ConsolidateDataSource = "ConsolidateDataSource";

        public const string PendingResultDataSource = "PendingResultDataSource";

        public const string QCDataSource = "QCDataSource";

        /// <summary>
        /// The value is "QCLotReportConfig", not a name ending in DataSource; string matches must
        /// use it as written.
        /// </summary>
        public const string QCLotReportDataSource = "QCLotReportConfig";

        public const string ReferenceLabDataSource = "ReferenceLabDataSource";

        public const string SendOutResultDataSource = "SendOutResultDataSource";

        public const string ToxicologyResultDataSource = "ToxicologyResultDataSource";

        public const string RequisitionLabDataSource = "RequisitionLabDataSource";

        public const string OrderResultDataSource = "OrderResultDataSource";

        public const string BillDataSource = "BillDataSource";

        public const string PastDueResultDataSource = "PastDueResultDataSource";

        /// <summary>
        /// The value adds "Result" and keeps the "Datasourse" spelling, so it differs from the
        /// constant name.
        /// </summary>
        public const string PendingBillDatasourse = "PendingBillResultDatasourse";

        public const string BlankRequisitionDataSource = "BlankRequisitionDataSource";

    }
}
