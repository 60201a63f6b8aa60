using Order =  MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments
{
    #region Usings

    #endregion

    /// <summary>
    /// Represents a relation between a <see cref="Order"/> and a <see cref="InstrumentFile"/>.
    /// </summary>
    public class M2MOrderInstrumentFile : LISEntity
    {
        /// <summary>
        /// Relation with <see cref="Order"/>
        /// </summary>
        public int OrderId { get; set; }

        /// <summary>
        /// An order may appear in many files, and one file may hold many orders.
        /// </summary>
        public virtual Order Order { get; set; }

        /// <summary>
        /// Relation with <see cref="InstrumentFile"/>
        /// </summary>
        public int InstrumentFileId { get; set; }
        /// <summary>
        /// OrderRun tells apart repeated runs of the same order, including within a single file.
        /// </summary>
        public virtual InstrumentFile InstrumentFile { get; set; }

        /// <summary>
        /// Run number of the order.
        /// </summary>
        public int OrderRun { get; set; }
    }
}
