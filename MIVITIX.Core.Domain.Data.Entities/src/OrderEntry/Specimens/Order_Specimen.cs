/*
 * Joins an order to a specimen type with an amount and an automatic flag; both ids are
 * non-nullable ints, so every row carries both.
 */
namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens
{
    public class Order_Specimen : LISEntity
    {
        public int OrderId { get; set; }
        public virtual Order Order { get; set; }

        public int SpecimenTypeId { get; set; }
        public virtual SpecimenType SpecimenType { get; set; }

        public int Ammount { get; set; }

        public bool Automatic { get; set; }
    }
}
