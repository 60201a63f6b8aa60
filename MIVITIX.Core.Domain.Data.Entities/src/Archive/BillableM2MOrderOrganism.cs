namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// An organism identification charged on an order, with the order test it was found in.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillableM2MOrderOrganism : BillableEntity
    {
        public BillableM2MOrderOrganism()
        {
            BillableType = BillableType.Organism;
        }

        public int OrganismId { get; set; }
        public virtual Organism Organism { get; set; }

        public int? OrganismTestId { get; set; }
        public virtual M2MOrderTest OrganismTest { get; set; }
        public int Number { get; set; }
    }
}
