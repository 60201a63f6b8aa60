namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// A charge line that can be numbered within the charges of its order: tests first, each
    /// followed by its organisms, susceptibilities and clusters, then discounts, notes and legends.
    /// </summary>
    public interface IChargePosition
    {
        int Id { get; }
        int OrderId { get; }
        BillingCharge ChargeType { get; }
        int ChargeId { get; }
        int ParentId { get; }
        int TestId { get; }
        int position { get; set; }
    }
}
