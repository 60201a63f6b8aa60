/*
 * Standard-test run for autovalidation that adds a delta-check flag to the base run.
 */
namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Standard
{
    public class TestRunAutovalidationStandardDTO : TestRunAutovalidationDTO
    {
        public bool HasDeltaCheck { get; set; }
    }
}
