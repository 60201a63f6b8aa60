namespace MIVITIX.LIS.Reports.Local.Properties
{
    /// <summary>
    /// The part's resource strings (report parameter, data source and subreport names, captions and settings keys the
    /// builders read; some callers name the class Resource or ReportRepositoryResources). The resource file is not in
    /// the tree; as for 010's LIS.Properties.Resources, each string's value
    /// is its own name.
    /// </summary>
    internal static class Resources
    {
        internal static string BillingTrailSubreport_InvoiceNoParam => nameof(BillingTrailSubreport_InvoiceNoParam);
        internal static string ClientAddress2Format => nameof(ClientAddress2Format);
        internal static string ClientInvoicesBackgroundProcessName => nameof(ClientInvoicesBackgroundProcessName);
        internal static string InvoiceBaseDataSourceName => nameof(InvoiceBaseDataSourceName);
        internal static string InvoiceGroupOrderSubReportName => nameof(InvoiceGroupOrderSubReportName);
        internal static string InvoiceTransactionDataSourceName => nameof(InvoiceTransactionDataSourceName);
        internal static string LGlobal_And => nameof(LGlobal_And);
        internal static string LGlobal_Split_Group => nameof(LGlobal_Split_Group);
        internal static string LaboratoryRequestReportShowExtentedOrderInformation => nameof(LaboratoryRequestReportShowExtentedOrderInformation);
        internal static string LaboratoryResultReportShowComments => nameof(LaboratoryResultReportShowComments);
        internal static string LaboratoryResultReportShowFlags => nameof(LaboratoryResultReportShowFlags);
        internal static string MethodInvoicePerDiemReport => nameof(MethodInvoicePerDiemReport);
        internal static string OrderResultsBindingSource => nameof(OrderResultsBindingSource);
        internal static string PaymentsReportDataSource => nameof(PaymentsReportDataSource);
        internal static string ResultWorksheetByTestDS => nameof(ResultWorksheetByTestDS);
        internal static string ServiceBranchName => nameof(ServiceBranchName);
        internal static string StatementTransactionsDS => nameof(StatementTransactionsDS);
        internal static string SubResultWorksheetByTestDS => nameof(SubResultWorksheetByTestDS);
        internal static string SubreportPathRdlClient => nameof(SubreportPathRdlClient);
        internal static string T_SignedOn => nameof(T_SignedOn);
        internal static string TestVolumeByTestReportDataSource => nameof(TestVolumeByTestReportDataSource);
        internal static string TestVolumeTopTenReportDataSource => nameof(TestVolumeTopTenReportDataSource);
        internal static string ToxicologyAgeGroup => nameof(ToxicologyAgeGroup);
        internal static string TransactionSummarySubReportName => nameof(TransactionSummarySubReportName);
        internal static string TransactionsParameter => nameof(TransactionsParameter);
        internal static string TreatingDoctorName => nameof(TreatingDoctorName);
        internal static string WorksheetIdSubReportParam => nameof(WorksheetIdSubReportParam);
        internal static string XMLSUFIX => nameof(XMLSUFIX);

        /// <summary>The order entry reports' names (RequiredResultsReportBuilder).</summary>
        internal static class OrderEntryReports
        {
            internal static string CodeFieldName => nameof(CodeFieldName);
            internal static string ParameterReportTypeName => nameof(ParameterReportTypeName);
            internal static string ReportList_PatientListExcel => nameof(ReportList_PatientListExcel);
            internal static string ReportList_PatientListExcelSubReport => nameof(ReportList_PatientListExcelSubReport);
            internal static string ReportList_PatientListPdf => nameof(ReportList_PatientListPdf);
            internal static string RequiredFieldName => nameof(RequiredFieldName);
        }
    }
}
