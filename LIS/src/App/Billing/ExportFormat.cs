/*
 * Three export formats; Csv is zero, so default(ExportFormat) yields Csv.
 */
namespace App.Billing
{
    internal enum ExportFormat : int
    {
        Csv = 0,
        Excel = 1,
        Pdf = 2,
    }
}
