/*
 * Organism record; HasComments is true for any non-null, non-empty Comments, so a whitespace-only
 * comment still counts.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms
{
    public class OrganismDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Comments { get; set; }
        public bool HasComments => !string.IsNullOrEmpty(Comments);
        public string NameFormatted { get; set; }
    }
}
