namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Action an audit entry records.
    /// </summary>
    public enum AuditActionType
    {
        TransactionTypeChange
    }
}
