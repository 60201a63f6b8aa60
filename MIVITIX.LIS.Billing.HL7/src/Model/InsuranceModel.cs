namespace MIVITIX.LIS.Billing.HL7.Model
{
    /// <summary>
    /// One insurance of the patient, with the insured person.
    /// </summary>
    public class InsuranceModel
    {
        /// <summary>
        /// The set ID of the IN1 segment, written by the exporter.
        /// </summary>
        public int Index { get; set; }

        public string ClearingHouseCode { get; set; }

        public string InsuranceName { get; set; }

        public string GroupId { get; set; }

        public string PolicyId { get; set; }

        public string InsuredFirstname { get; set; }

        public string InsuredLastname { get; set; }

        public string InsuredRelationship { get; set; }

        public AddressModel InsuredAddress { get; set; }

        public bool UseCollectionDateAsBillDate { get; set; }
    }
}
