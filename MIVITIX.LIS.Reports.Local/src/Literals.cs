namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>Text ReportBuilder takes out of a data source name: the marker a proxied entity's type name carries,
    /// so that a proxy and its plain type register under the same name.</summary>
    public static class Literals
    {
        public const string Proxy = "Proxy";
    }
}

namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>Names the builders give their parameters and data sources (each named as itself, as 003's ReportKeys
    /// does), and the date format of the report texts (US dates, as 003's ReportResources).</summary>
    public static class Constants
    {
        public const string DateFormat = "MM/dd/yyyy";
        public const string MAIN_CR = nameof(MAIN_CR);
        public const string SUBREPORT_CR = nameof(SUBREPORT_CR);
        public const string NULLABLE_BARCODE = nameof(NULLABLE_BARCODE);
        public const string CUMULATIVE_REPORT_PARAM_NAMES = nameof(CUMULATIVE_REPORT_PARAM_NAMES);
        public const string CUMULATIVE_REPORT_PARAM_NAME_DATE_FROM = nameof(CUMULATIVE_REPORT_PARAM_NAME_DATE_FROM);
        public const string CUMULATIVE_REPORT_PARAM_NAME_DATE_TO = nameof(CUMULATIVE_REPORT_PARAM_NAME_DATE_TO);
    }

    /// <summary>The data source name InvoiceReportBuilder gives the invoices.</summary>
    public static class CLIReferences
    {
        public const string CoreDispatchInvoice = nameof(CoreDispatchInvoice);
    }
}

namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>Keys of the texts the builders translate (PendingBillsReportBuilder, DollarVolumeBilledReportBuilder name
    /// their invoice data source so).</summary>
    public static class ResourceDictionary
    {
        public const string ViewInvoice = nameof(ViewInvoice);
    }

    /// <summary>Translates a text key. The translations are not in the tree, so a key reads as itself, as the part's
    /// resource strings do.</summary>
    public static class TranslationHelper
    {
        public static string Translate(string key) => key;
    }
}
