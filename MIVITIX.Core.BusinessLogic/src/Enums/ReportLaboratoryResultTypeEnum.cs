/*
 * Laboratory result kinds numbered implicitly from 0, with None as the default. Reordering the
 * members changes their numbers.
 */
namespace MIVITIX.Core.BusinessLogic.Enums
{
    public enum ReportLaboratoryResultTypeEnum
    {
        None,
        StandardResult,
        MicrobiologyResult,
        ToxicologyResult,
        MicrobiologyAntibioticResult
    }
}
