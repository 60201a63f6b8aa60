namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Change entry for a test audit; all behaviour comes from the base class.
    /// </summary>
    public class TestChangeEntryDTO : ChangeEntryBaseDTO
    {
    }
}
