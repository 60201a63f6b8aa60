/*
 * Records an amount Paid for one numbered line of a required Order and InvoiceOrder. The line's
 * item is named through optional links to a test, procedure, AditionalFee, TravelFee, organism,
 * second test, sensitivity organism or CptCode.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class RebillData : LISEntity
    {
        public int? TestId { get; set; }
        public virtual Test Test { get; set; }
        public int? ProcedureId { get; set; }
        public virtual Procedure Procedure { get; set; }
        public int? AditionalFeeId { get; set; }
        public virtual AditionalFee AditionalFee { get; set; }

        public int? TravelFeeId { get; set; }
        public virtual TravelFee TravelFee { get; set; }
        public int? OrganismId { get; set; }
        public virtual Organism Organism { get; set; }
        /// <summary>
        /// Test and Organism each appear twice under separate keys, so one row can reference two
        /// different tests or two different organisms at once.
        /// </summary>
        public int? OtherTestId { get; set; }
        public virtual Test OtherTest { get; set; }
        public int? SensitivityOrganismId { get; set; }
        public virtual Organism SensitivityOrganism { get; set; }
        public int Number { get; set; }

        public int? CptCodeId { get; set; }
        public virtual CptCode CptCode { get; set; }

        /// <summary>
        /// OrderId and InvoiceOrderId are non-nullable, so every row needs both.
        /// </summary>
        public int OrderId { get; set; }
        public virtual Order Order { get; set; }
        public int InvoiceOrderId { get; set; }
        public virtual InvoiceOrder InvoiceOrder { get; set; }
        public decimal Paid { get; set; }
    }
}
