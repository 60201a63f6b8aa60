/*
 * Carries one order's billing view as text: bill-to, payer and insurance, patient identity, tests,
 * physicians, dates and statuses. It also has a requisition flag, a patient ID and three insurance
 * slots with their IDs.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Orders
{
    public class OrderBillingUpdateDTO : LISDTO
    {
    
        public string Code { get; set; }

        public string BillTo { get; set; }

        public string Insurance { get; set; }

        public string Payer { get; set; }

        public string InsuranceId { get; set; }

        public string PatientLastName { get; set; }

        public string PatientFirstName { get; set; }

        /// <summary>
        /// Dates arrive as preformatted strings. Nothing here parses or checks them, so their
        /// format depends on whoever fills the object.
        /// </summary>
        public string BirthDate { get; set; }

        public string PatientClient { get; set; }

        public string PatientRoom { get; set; }

        public string Tests { get; set; }

        public string Physicians { get; set; }

        public string OrderDate { get; set; }

        public string CollectionDate { get; set; }

        public string BillingStatus { get; set; }

        public bool isRequisition { get; set; }
        public int PatientID { get; set; }

        /// <summary>
        /// The primary, secondary and tertiary insurance names pair by position with the three
        /// *InsId fields below.
        /// </summary>
        public string PrimaryIns { get; set; }
        public string SecundaryIns { get; set; }
        public string tertiaryIns { get; set; }

        public string PrimaryInsId { get; set; }
        
        public string SecondaryInsId { get; set; }

        public string TertiaryInsId { get; set; }

        public string PatientBillingInfo { get; set; }

        public string Status { get; set; }

    }

   
}
