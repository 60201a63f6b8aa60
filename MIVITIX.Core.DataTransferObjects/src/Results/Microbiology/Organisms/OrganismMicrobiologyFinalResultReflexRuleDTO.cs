/*
 * Pairs an optional culture quantity id with an optional organism id, without deriving from
 * LISDTO.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms
{
    public class OrganismMicrobiologyFinalResultReflexRuleDTO
    {
        public int? CultureQuantityId { get; set; }
        public int? OrganismId { get; set; }
    }
}
