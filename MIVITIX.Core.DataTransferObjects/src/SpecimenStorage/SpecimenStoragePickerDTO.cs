/*
 * Flattens one storage choice into display strings: rack code and name, a description, slot
 * coordinates and location name.
 */
namespace MIVITIX.Core.DataTransferObjects.SpecimenStorage
{
    public class SpecimenStoragePickerDTO : LISDTO
    {
        public string RackCode { get; set; }

        public string RackName { get; set; }

        public string Description { get; set; }

        public string Coordinates { get; set; }

        public string Location { get; set; }
    }
}
