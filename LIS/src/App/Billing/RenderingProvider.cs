namespace App.Billing
{
    /// <summary>
    /// Holds current and previous rendering physician and lab ids for a billing record.
    /// </summary>
    internal class RenderingProvider
    {
        /// <summary>
        /// This is the RenderingPhysician
        /// </summary>
        public int? RenderingProviderPhysicianId { get; set; }

        /// <summary>
        /// This is the RenderingLab
        /// </summary>
        public int? RenderingProviderLabId { get; set; }

        /// <summary>
        /// This is the previous RenderingPhysician
        /// </summary>
        public int? RenderingProviderPhysicianIdOld { get; set; }

        /// <summary>
        /// This is the previous RenderingLab
        /// </summary>
        public int? RenderingProviderLabIdOld { get; set; }

        /// <summary>
        /// This is the RenderingName
        /// </summary>
        public string RenderingProviderName { get; set; }
        /// <summary>
        /// True when either id differs from its previous value; null and a number count as
        /// different, two nulls as equal. RenderingProviderName is not compared.
        /// </summary>
        public bool RenderingProviderChanged => (this.RenderingProviderPhysicianId != this.RenderingProviderPhysicianIdOld || this.RenderingProviderLabId != this.RenderingProviderLabIdOld);
    }
}
