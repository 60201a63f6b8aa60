/*
 * Organism group record with code, names, abbreviation, comments and a preformatted active-state
 * string, and no logic.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms
{
    public class OrganismGroupDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Abbreviation { get; set; }
        public string Comments { get; set; }
        public string ActiveFormatted { get; set; }

    }
}
