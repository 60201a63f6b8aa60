/*
 * Two per diem kinds numbered from 1. The default value 0 has no named member.
 */
namespace MIVITIX.Core.BusinessLogic.Enums
{
    public enum PerDiemType
    {
        PerDiem = 1,
        AdditionalFee = 2
    }
}
