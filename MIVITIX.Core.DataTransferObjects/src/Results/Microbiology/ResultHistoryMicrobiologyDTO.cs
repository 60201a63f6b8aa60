/*
 * Adds microbiology result, flag, organism and quantity strings to the common result history
 * record.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    public class ResultHistoryMicrobiologyDTO : ResultHistoryDTO
    {
        public string Result { get; set; }
        public string Flag { get; set; }
        public string Organism { get; set; }
        public string Quantity { get; set; }
    }
}
