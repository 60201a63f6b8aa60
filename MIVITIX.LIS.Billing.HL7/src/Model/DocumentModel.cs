namespace MIVITIX.LIS.Billing.HL7.Model
{
    /// <summary>
    /// A file sent with the order: its name and its bytes.
    /// </summary>
    public class DocumentModel
    {
        public string Filename { get; set; }

        public byte[] Content { get; set; }
    }
}
