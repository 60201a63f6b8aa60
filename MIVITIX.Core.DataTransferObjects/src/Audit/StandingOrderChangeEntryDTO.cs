namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Change entry for a standing order audit; all behaviour comes from the base class.
    /// </summary>
    public class StandingOrderChangeEntryDTO : ChangeEntryBaseDTO
    {
    }
}
