/*
 * Join entity that pairs a reference-lab test with one specimen type. TestReferenceLab exposes
 * these rows as its alternate specimens.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
	using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;

	public class M2MTestRefLabSpecimenType : LISEntity
	{
	    public int TestReferenceLabId { get; set; }
	    public virtual TestReferenceLab TestReferenceLab { get; set; }

	    public int SpecimenTypeId { get; set; }
	    public virtual SpecimenType SpecimenType { get; set; }
	}
}
