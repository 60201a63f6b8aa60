/*
 * Holds one sexual orientation entry as a code and a name; EntityName supplies its singular and
 * plural labels.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Patients
{
    using MIVITIX.Core.Shared.Attributes;

    /// <summary>
    /// Sexual Orientation DTO
    /// </summary>
    [EntityName(Many = "Sexual Orientations", One = "Sexual Orientation")]
    public class SexualOrientationDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
