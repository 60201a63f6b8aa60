/*
 * Maps RequisitionInstrumentFile with only the inherited key, Active and RowVersion rules, since
 * the constructor adds none.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors
{
    using Domain.Data.Entities.Vendors.Instruments;

    internal class RequisitionInstrumentFileMap : LISEntityMap<RequisitionInstrumentFile>
    {
        public RequisitionInstrumentFileMap()
        {
        }
    }
}
