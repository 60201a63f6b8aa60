/*
 * Named storage location, with a code and description, that racks can reference.
 */
namespace MIVITIX.Core.Domain.Data.Entities.SpecimenStorage
{
    public class SpecimenLocation : LISEntity
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
