namespace MIVITIX.Core.DataTransferObjects.Results.Pathology
{
    /// <summary>
    /// Class ResultHistoryPathologyDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.ResultHistoryDTO" />
    public class ResultHistoryPathologyDTO : ResultHistoryDTO
    {
    }
}
