/*
 * Insurance relationship kinds numbered 0 to 8. Daughter is 0, so an unset value reads as
 * Daughter.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum InsuranceRelationshipType
    {
        Daughter = 0,
        Father = 1,
        Mother = 2,
        Self = 3,
        Son = 4,
        Spouse = 5,
        Employee = 6,
        OtherRelationship = 7,
        Unknown = 8
    }
}
