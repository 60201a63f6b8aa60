namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Interfaces;
    using global::System;

    /// <summary>
    /// A claim adjustment reason code with its description.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class AdjustmentCode : LISEntity, ICoded
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
