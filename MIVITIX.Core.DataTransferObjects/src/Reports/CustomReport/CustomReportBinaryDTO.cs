/*
 * Wraps a report file's raw bytes in one property.
 */
namespace MIVITIX.Core.DataTransferObjects.Reports.CustomReport
{
    public class CustomReportBinaryDTO
    {
        public byte[] ReportFile { get; set; }
    }
}
