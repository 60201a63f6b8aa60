namespace MIVITIX.LIS.Billing.HL7.Model
{
    /// <summary>
    /// A postal address as the HL7 address fields take it.
    /// </summary>
    public class AddressModel
    {
        public string Country { get; set; }

        public string State { get; set; }

        public string City { get; set; }

        public string ZipCode { get; set; }

        public string Street { get; set; }
    }
}
