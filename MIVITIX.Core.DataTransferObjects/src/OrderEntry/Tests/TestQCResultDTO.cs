/*
 * Minimal record carrying only a short name on top of the LISDTO base.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestQCResultDTO : LISDTO
    {
        public string ShortName { get; set; }
    }
}
