// Stand-in for DevExpress.XtraPrinting.Export (DevExpress not served): 010 names this namespace in a using only;
// the exports themselves are PrintingSystemBase.ExportTo*. This holds the file extensions they write.
namespace DevExpress.XtraPrinting.Export
{
    internal static class ExportFileExtensions
    {
        public const string Pdf = ".pdf";
        public const string Xlsx = ".xlsx";
    }
}
