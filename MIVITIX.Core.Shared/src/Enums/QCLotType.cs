/*
 * QC lot kinds. NUMERIC aliases Numeric (0), and the value 4 is unnamed.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum QCLotType
    {
        Numeric=0,
        Alpha=1,
        Control = 2,
        N = 3,
        NUMERIC = Numeric,
        Quantitative = 5,
        Routine = 6
    }
}
