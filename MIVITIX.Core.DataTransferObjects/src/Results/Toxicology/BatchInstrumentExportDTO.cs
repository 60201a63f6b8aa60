/*
 * Carries the path of one instrument file attached to a batch export.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Toxicology
{
    public class BatchInstrumentExportDTO
    {
        public string Path { get; set; }
    }
}
