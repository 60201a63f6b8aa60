namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;

    /// <summary>
    /// An archived billing file record; nothing reads columns of it beyond the common ones.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillingFile : LISEntity
    {
    }
}
