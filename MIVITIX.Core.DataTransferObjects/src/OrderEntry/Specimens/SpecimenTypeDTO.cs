namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

    /// <summary>
    /// A minimal specimen type entry holding only a code and a name, as used in lookups.
    /// </summary>
    public class SpecimenTypeDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        public string Name { get; set; }
    }
}
