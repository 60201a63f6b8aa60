/*
 * Describes one organism match of a reflex rule: the organism id with an optional culture quantity
 * id, plus their display texts.
 */
namespace MIVITIX.Core.DataTransferObjects.Rules.ReflexRules
{
    public class ReflexMicrobiologyMatchDTO : LISDTO
    {
        public int OrganismId { get; set; }

        public int? CultureQuantityId { get; set; }

        //DTO
        public int RuleId { get; set; }

        public string Organism { get; set; }

        public string CultureQuantity { get; set; }
    }
}
