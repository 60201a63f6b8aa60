namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// A sensitivity (susceptibility) test of an organism charged on an order.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillableM2MOrderSensitivity : BillableEntity
    {
        public BillableM2MOrderSensitivity()
        {
            BillableType = BillableType.SensitivityOrganism;
        }

        public int? SensitivityOrganismId { get; set; }
        public virtual Organism SensitivityOrganism { get; set; }

        public int? OrganismTestId { get; set; }
        public virtual M2MOrderTest OrganismTest { get; set; }
        public int Number { get; set; }
    }
}
