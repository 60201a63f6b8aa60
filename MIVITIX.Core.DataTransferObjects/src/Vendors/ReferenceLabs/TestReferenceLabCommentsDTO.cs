/*
 * Specimen handling and storage notes for a reference lab test.
 */
namespace MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs
{
    public class TestReferenceLabCommentsDTO : LISDTO
    {
        public string SpecimenHandle { get; set; }
        public string SpecimenStorage { get; set; }
    }
}
