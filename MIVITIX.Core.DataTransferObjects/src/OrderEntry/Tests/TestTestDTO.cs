/*
 * Link row with owner and child ids, an optional parent id and an ordinal position.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestTestDTO : LISDTO
    {
        public int OwnerId { get; set; }

        public int ChildId { get; set; }

        public int? ParentId { get; set; }

        public int OrdinalNumber { get; set; }
    }
}
