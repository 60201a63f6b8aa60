namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Change entry for a result audit; all behaviour comes from the base class.
    /// </summary>
    public class ResultChangeEntryDTO : ChangeEntryBaseDTO
    {
    }
}
