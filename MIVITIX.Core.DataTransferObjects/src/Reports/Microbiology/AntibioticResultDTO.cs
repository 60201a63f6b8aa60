/*
 * Holds one antibiotic result for an organism: the antibiotic's id and name and its microbiology
 * interpretation value.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.Microbiology
{
    public class AntibioticResultDTO
    {
        public int AntibioticId { get; set; }
        public string AntibioticName { get; set; }
        public MicrobiologyInterpretationTypeEnum Interpretation { get; set; }
    }
}
