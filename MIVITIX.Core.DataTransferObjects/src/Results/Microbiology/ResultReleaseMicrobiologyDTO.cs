/*
 * Adds a microbiology flag string to the common result release record.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    public class ResultReleaseMicrobiologyDTO : ResultReleaseDTO
    {
        public string MicroFlag { get; set; }
    }
}
