/*
 * Pairs a test id with an integer Order value for a web result preview.
 */
namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class WebResultPreviewDTO : LISDTO
    {
        public int TestId { get; set; }
        public int Order { get; set; }
    }
}
