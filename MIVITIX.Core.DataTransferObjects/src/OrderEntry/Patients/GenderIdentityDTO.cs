/*
 * Holds one gender identity entry as a code and a name; EntityName supplies its singular and
 * plural labels.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Patients
{
    using MIVITIX.Core.Shared.Attributes;

    /// <summary>
    /// Gender Identity DTO
    /// </summary>
    [EntityName(Many = "Gender Identities", One = "Gender Identity")]
    public class GenderIdentityDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
