/*
 * Flat row placing one test, by code and name, in the group named by TestGroupName, at position
 * Sort.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestGroupTestDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string TestGroupName { get; set; }

        public int Sort { get; set; }
    }
}
