namespace MIVITIX.Core.DataTransferObjects.Audit.MicrobiologyResults
{
    /// <summary>
    /// An order as the microbiology result audit lists it.
    /// </summary>
    public class MicrobiologyResultOrderAuditDTO : OrderAuditDTO
    {
    }
}
