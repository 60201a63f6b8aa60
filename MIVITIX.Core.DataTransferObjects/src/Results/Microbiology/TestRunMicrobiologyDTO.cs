/*
 * Microbiology run type that declares no members beyond those of TestRunDTO.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    public class TestRunMicrobiologyDTO : TestRunDTO
    {
    }
}
