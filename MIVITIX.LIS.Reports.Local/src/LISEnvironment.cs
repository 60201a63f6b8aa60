namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// Keys of the application settings the report builders read (InvoicePerDiemByTransactionsReportBuilder: the
    /// organization's procedure name printed on per-diem invoices).
    /// </summary>
    public static class LISEnvironment
    {
        public const string SETTING_ORGANIZATION_PROCEDURE = "OrganizationProcedure";
    }
}
