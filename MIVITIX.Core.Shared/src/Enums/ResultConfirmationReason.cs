namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Why a result was confirmed.
    /// </summary>
    public enum ResultConfirmationReason
    {
        None,
        UNSETTED
    }
}
