/*
 * Carries the name of one test listed in a batch export row.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Toxicology
{
    public class BatchResultTestExportDTO : LISDTO
    {
        public string Name { get; set; }
    }
}
