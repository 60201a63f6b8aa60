/*
 * Flat record tying an order, test, organism and sensitivity to an optional billing code id, a
 * price and a unit count.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities
{
    public class SensitivityOrganismTestDTO
    {
        public int OrderId { get; set; }
        public int TestId { get; set; }
        public int SensitivityId { get; set; }
        public int? CptCodeId { get; set; }
        public decimal Price { get; set; }
        public int Units { get; set; }
        public int OrganismId { get; set; }
    }
}
