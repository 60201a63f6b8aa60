/*
 * Extends SpecimenTypeDTO with M2MId, an AddedByTest flag and an integer Amount.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;

namespace App.Billing
{
    internal class SpecimenTypeLine : SpecimenTypeDTO
    {
        public int M2MId { get; set; }
        public bool AddedByTest { get; set; }
        public int Amount { get; set; }
    }
}
