namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// An order as the result audit lists it.
    /// </summary>
    public class ResultOrderAuditDTO : OrderAuditDTO
    {
    }
}
