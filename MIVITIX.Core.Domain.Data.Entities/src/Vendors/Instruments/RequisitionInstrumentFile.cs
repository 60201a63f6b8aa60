/*
 * Join entity that links a requisition to an instrument file by id and adds an OrderRun number, in
 * the same way M2MOrderInstrumentFile links an order to a file.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments
{
    public class RequisitionInstrumentFile : LISEntity
    {
        public int  RequisitionId { get; set; }
        public virtual Requisition Requisition { get; set; }
        public int InstrumentFileId { get; set; }
        public virtual InstrumentFile InstrumentFile { get; set; }
        public int OrderRun { get; set; }
    }
}
