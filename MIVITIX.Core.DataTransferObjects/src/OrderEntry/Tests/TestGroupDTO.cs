/*
 * Flat record for a test group: code, name, ordinal number, description and a TestCount that is
 * stored as given, not computed here.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestGroupDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public int OrdinarNumber { get; set; }

        public string Description { get; set; }

        public int TestCount { get; set; }
    }
}
