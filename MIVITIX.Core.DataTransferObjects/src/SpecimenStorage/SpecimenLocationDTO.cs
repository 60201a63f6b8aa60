/*
 * Holds a storage location's code, name and description; Id and Active come from LISDTO.
 */
namespace MIVITIX.Core.DataTransferObjects.SpecimenStorage
{
    public class SpecimenLocationDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}
