namespace MIVITIX.LIS.Billing.HL7.Model
{
    /// <summary>
    /// A person tied to the order or the patient: a guarantor, a responsible party or an order contact.
    /// </summary>
    public class ContactModel
    {
        /// <summary>
        /// The set ID of the contact's segment, written by the exporter.
        /// </summary>
        public int Index { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Firstname { get; set; }

        public string Lastname { get; set; }

        public string Department { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string Fax { get; set; }

        public string Relationship { get; set; }

        public int Position { get; set; }

        public byte[] Signature { get; set; }

        public AddressModel Address { get; set; }
    }
}
