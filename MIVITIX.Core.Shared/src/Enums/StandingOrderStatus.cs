namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Status of a standing order.
    /// </summary>
    public enum StandingOrderStatus
    {
        None = 0,
        Active = 1,
        Activo = 2,
        All = 3,
        Canceled = Cancelled,
        Cancelled = 4,
        Closed = 5,
        Completed = 6,
        Discontinued = 7,
        Ended = 8,
        Expired = 9,
        Inactive = 10,
        Live = 11,
        NotDefined = 12,
        Pausado = 13,
        Pendiente = 14
    }
}
