namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Views
{
    using MIVITIX.Core.Domain.Data.Views;
    using Entities;
    /// <summary>
    /// Defines the <see cref="vwOrderIxtevoMap" />
    /// </summary>
    internal class vwOrderIxtevoMap : LISEntityMap<vwOrderIxtevo>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="vwOrderIxtevoMap"/> class.
        /// </summary>
        public vwOrderIxtevoMap()
        {
            // The view name is set explicitly. Without it, EF would use its default table name for
            // vwOrderIxtevo.
            ToTable("vwOrderIxtevo");
        }
    }
}
