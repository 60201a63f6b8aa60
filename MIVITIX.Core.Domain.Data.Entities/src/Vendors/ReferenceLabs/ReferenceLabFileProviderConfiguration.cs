namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    /// <summary>
    ///     Represents file provider configuration.
    /// </summary>
    public class ReferenceLabFileProviderConfiguration : ReferenceLabProviderConfiguration
    {
        /// <summary>
        ///     Gets or sets the input path.
        /// </summary>
        public string InputPath { get; set; }
    }
}
