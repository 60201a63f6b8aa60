/*
 * Microbiology run for autovalidation that adds a delta-check flag to the base run.
 */
namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Microbiology
{
    public class TestRunAutovalidationMicrobiologyDTO : TestRunAutovalidationDTO
    {
        public bool HasDeltaCheck { get; set; }

    }
}
