/*
 * Defines a microbiology clinical range for a test: a flag, an optional organism-count threshold,
 * a report comment, and linked organisms and culture quantities.
 */
using System.Collections.Generic;

using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges
{
    public class ClinicalRangeMicro : LISEntity
    {
        /// <summary>
        /// Both collections start empty so items can be added to a new range without a null check.
        /// </summary>
        public ClinicalRangeMicro()
        {
            Organisms = new List<Organism>();
            CultureQuantities = new List<CultureQuantity>();
        }

        public int? MoreThanOrganisms { get; set; }

        public ResultFlagMicro Flag { get; set; }

        public int TestId { get; set; }
        public virtual Test Test { get; set; }

        public virtual ICollection<Organism> Organisms { get; set; }
        public virtual ICollection<CultureQuantity> CultureQuantities { get; set; }

        public string ReportComment { get; set; }
    }
}
