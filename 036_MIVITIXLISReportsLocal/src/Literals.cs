namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>Text ReportBuilder takes out of a data source name: the marker a proxied entity's type name carries,
    /// so that a proxy and its plain type register under the same name.</summary>
    public static class Literals
    {
        public const string Proxy = "Proxy";
    }
}
