/*
 * Holds only an interpretation type, the innermost level of a microbiology mismatch tree.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Mismatch
{
    public class AntibioticMismatchMicrobiologyDTO : LISDTO
    {
        public MicrobiologyInterpretationTypeEnum InterpretationType { get; set; }
    }
}
