namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// A test as the audit lists it.
    /// </summary>
    public class TestAuditDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
