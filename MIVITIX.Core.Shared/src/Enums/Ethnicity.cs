/*
 * Ethnicity values are explicit and not in declaration order: AskedButUnknown is 2 and
 * OtherEthnicity is 3. The value 4 is unnamed.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum Ethnicity
    {
        HispanicOrLatino = 0,
        NonHispanicOrLatino = 1,
        OtherEthnicity = 3,
        AskedButUnknown = 2,
        DoesNotWishToDisclose = 5,
        NotProvided = 6
    }
}
