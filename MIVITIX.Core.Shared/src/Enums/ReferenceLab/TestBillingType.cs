namespace MIVITIX.Core.Shared.Enums.ReferenceLab
{
    /// <summary>
    /// Who is billed for a reference lab test.
    /// </summary>
    public enum TestBillingType
    {
        None,
        InheritFromOrder,
        Insurance,
        Order,
        SentToVendor,
        TestedInLab
    }
}
