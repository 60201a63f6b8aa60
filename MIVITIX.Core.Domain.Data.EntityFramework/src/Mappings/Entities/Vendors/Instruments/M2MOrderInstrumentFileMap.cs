/*
 * Leaves the M2MOrderInstrumentFile entity with no rules beyond those it gets from the base map
 * and from conventions.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.Instruments
{
    using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
    using global::System.Data.Entity.ModelConfiguration;

    internal class M2MOrderInstrumentFileMap : LISEntityMap<M2MOrderInstrumentFile>
    {
        public M2MOrderInstrumentFileMap()
        {
        }
    }
}
