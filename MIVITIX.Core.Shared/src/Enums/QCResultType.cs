/*
 * QC result sources: Interface (0), Manual (1) and Numeric (2).
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum QCResultType
    {
        Interface=0,
        Manual=1,
        Numeric = 2
    }
}
