/*
 * Holds a report file's raw bytes, linked back to its CustomReport through Parent.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Reports
{
    public class CustomReportBinary : LISEntity
    {
        public virtual CustomReport Parent { get; set; }

        public byte[] ReportFile { get; set; }
    }
}
