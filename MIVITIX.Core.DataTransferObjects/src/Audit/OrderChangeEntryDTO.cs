/*
 * Adds nothing to ChangeEntryBaseDTO; it gives order changes their own type.
 */
namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class OrderChangeEntryDTO : ChangeEntryBaseDTO
    {
    }
}
