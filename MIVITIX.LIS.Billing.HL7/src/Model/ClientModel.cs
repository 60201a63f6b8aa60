namespace MIVITIX.LIS.Billing.HL7.Model
{
    /// <summary>
    /// The client (facility) the order comes from.
    /// </summary>
    public class ClientModel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
