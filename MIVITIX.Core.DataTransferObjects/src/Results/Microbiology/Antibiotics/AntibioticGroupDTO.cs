/*
 * Holds an antibiotic group's code, names, abbreviation, comments and a preformatted active text.
 * Code and Name are virtual, so a subclass may override them.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics
{
    public class AntibioticGroupDTO : LISDTO
    {
        public virtual string Code { get; set; }

        public virtual string Name { get; set; }

        public string ShortName { get; set; }

        public string Abbreviation { get; set; }

        public string Comments { get; set; }

        public string ActiveFormatted { get; set; }
    }
}
