namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Change entry for a requisition audit; all behaviour comes from the base class.
    /// </summary>
    public class RequisitionChangeEntryDTO : ChangeEntryBaseDTO
    {
    }
}
