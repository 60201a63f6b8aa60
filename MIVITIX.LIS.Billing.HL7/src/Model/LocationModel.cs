namespace MIVITIX.LIS.Billing.HL7.Model
{
    /// <summary>
    /// The laboratory location that sends the message and performs the charges.
    /// </summary>
    public class LocationModel
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public AddressModel Address { get; set; }

        public string Phone { get; set; }

        public string Fax { get; set; }

        public PhysicianModel LabDirector { get; set; }

        public PhysicianModel PhysicianLabDirector { get; set; }
    }
}
