/*
 * ICD code version: Any (−1), Icd9 (0) or Icd10 (1). The upper-case names are aliases sharing the
 * same values.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum DxIcdType
    {
        Any = -1,
        Icd9 = 0,
        Icd10 = 1,
        ICD10 = Icd10,
        ICD9 = Icd9
    }
}
