namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Area an audit entry belongs to.
    /// </summary>
    public enum AuditScope
    {
        ChargeInsurance
    }
}
