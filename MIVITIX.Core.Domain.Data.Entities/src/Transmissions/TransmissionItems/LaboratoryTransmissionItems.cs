/*
 * Abstract base adding nullable include flags for pending results and for standard, microbiology,
 * toxicology and pathology tests; null leaves each choice unset.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems
{
    public abstract class LaboratoryTransmissionItems : TransmissionItems
    {
        public bool? IncludePendingResults { get; set; }

        public bool? IncludeStandardTests { get; set; }

        public bool? IncludeMicrobiologyTests { get; set; }

        public bool? IncludeToxicologyTests { get; set; }

        public bool? IncludePathologyTests { get; set; }
    }
}
