namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;

    /// <summary>
    /// A per diem charge for an additional fee.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class AdditionalFeePerDiemCharge : PatientPerDiemCharge
    {
        public int AdditionalFeeId { get; set; }
        public virtual AditionalFee AdditionalFee { get; set; }
    }
}
