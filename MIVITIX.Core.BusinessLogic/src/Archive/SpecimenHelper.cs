using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
namespace MIVITIX.Core.BusinessLogic.Archive
{
    [System.Obsolete("This wont be used anymore.")]
    public static class SpecimenHelper
    {
        /// <summary>
        /// Converts a requisition specimen object to an order specimen object
        /// </summary>
        public static Order_Specimen ConvertFromRequisitionToOrder(this RequisitionSpecimen self)
        {
            // Only type, amount and the Automatic flag are copied; ids and links to the parent are
            // left unset for the caller.
            return new Order_Specimen
            {
                SpecimenTypeId = self.SpecimenTypeId,
                Ammount = self.Ammount,
                Automatic = self.Automatic
            };
        }

        /// <summary>
        /// Converts an order specimen object to a requisition specimen object
        /// </summary>
        public static RequisitionSpecimen ConvertFromOrderToRequisition(this Order_Specimen self)
        {
            // The reverse of the method above, copying the same three fields.
            return new RequisitionSpecimen
            {
                SpecimenTypeId = self.SpecimenTypeId,
                Ammount = self.Ammount,
                Automatic = self.Automatic
            };
        }
    }
}
