/*
 * Holds a patient's payer comments and order-entry alert text.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing
{
    public class PayerCommentsDTO : LISDTO
    {
        public string Comments { get; set; }

        public string OrderEntryAlert { get; set; }

        public int PatientId { get; set; }
    }
}
