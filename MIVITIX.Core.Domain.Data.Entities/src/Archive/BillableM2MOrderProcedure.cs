namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// A microbiology procedure charged on an order, with the order test it was done for.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillableM2MOrderProcedure : BillableEntity
    {
        public BillableM2MOrderProcedure()
        {
            BillableType = BillableType.Procedure;
        }

        public int ProcedureId { get; set; }
        public virtual Procedure Procedure { get; set; }

        public int? ProcedureTestId { get; set; }
        public virtual M2MOrderTest ProcedureTest { get; set; }
    }
}
