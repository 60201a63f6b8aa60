namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    ///     HL7FT1BilleableItem
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class HL7FT1BilleableItem : LISEntity
    {
        /// <summary>
        /// These are plain nullable identifiers with no navigation properties, so nothing here ties
        /// them to other rows. Usually the one that is set matches Type.
        /// </summary>
        public int? AdditionalFeeId { get; set; }

        /// <summary>
        ///     Gets or sets the Organism identifier.
        /// </summary>
        /// <value>
        ///     The Organism identifier.
        /// </value>
        public int? OrganismId { get; set; }

        /// <summary>
        ///     Gets or sets the procedure identifier.
        /// </summary>
        /// <value>
        ///     The procedure identifier.
        /// </value>
        public int? ProcedureId { get; set; }

        /// <summary>
        ///     Gets or sets the test identifier.
        /// </summary>
        /// <value>
        ///     The test identifier.
        /// </value>
        public int? TestId { get; set; }

        /// <summary>
        /// Like AdditionalFeeId, this identifier stays null unless the item is a travel fee.
        /// </summary>
        public int? TravelFeeId { get; set; }

        /// <summary>
        ///     Gets or sets the exported date.
        /// </summary>
        /// <value>
        ///     The exported date.
        /// </value>
        public DateTime ExportedDatetime { get; set; }

        /// <summary>
        ///     Gets or sets the order identifier.
        /// </summary>
        /// <value>
        ///     The order identifier.
        /// </value>
        public int OrderId { get; set; }

        /// <summary>
        ///     Gets or sets the order.
        /// </summary>
        /// <value>
        ///     The order.
        /// </value>
        public virtual Order Order { get; set; }

        /// <summary>
        ///     Gets or sets the hl7 export log identifier.
        /// </summary>
        /// <value>
        ///     The hl7 export log identifier.
        /// </value>
        public int? Hl7ExportLogId { get; set; }

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        public HL7BillingTestExportMode Mode { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public BillableType Type { get; set; }
    }
}
