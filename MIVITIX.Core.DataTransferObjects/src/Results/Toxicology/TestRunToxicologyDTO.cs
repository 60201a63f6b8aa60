namespace MIVITIX.Core.DataTransferObjects.Results.Toxicology
{
    /// <summary>
    /// Class TestRunToxicologyDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.TestRunDTO" />
    public class TestRunToxicologyDTO : TestRunDTO
    {

    }
}
