/*
 * Holds one test of an order search result as settable properties, linking the order and test
 * identifiers to the test's type, result type, code, names and level.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    using MIVITIX.Core.Shared.Enums;

    public class OrderSearchTestDTO : LISDTO
    {
        public int OrderId { get; set; }
        public int TestId { get; set; }
        public TestType TestType { get; set; }
        public ResultType ResultType { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string TestShortName { get; set; }
        public int Level { get; set; }
    }
}
