/*
 * Pairs an antibiotic id with its interpretation type, the innermost level of a microbiology
 * result comparison.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison
{
    public class AntibioticFinalResultComparisonDTO : LISDTO
    {
        public int AntibioticId { get; set; }
        public MicrobiologyInterpretationTypeEnum InterpretationType { get; set; }
    }
}
