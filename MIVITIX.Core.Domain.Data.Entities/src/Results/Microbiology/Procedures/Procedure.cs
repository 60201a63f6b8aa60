/*
 * Billable microbiology procedure with code, names, abbreviation and comments, linked to tests,
 * pricing rules and the rows that record it on order tests.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures
{
    public class Procedure : BillableItem
    {
        /// <summary>
        /// Every scalar property here is virtual, unlike Organism's; ShortName is limited to 50
        /// characters and carries a display label.
        /// </summary>
        [MaxLength(25)]
        public virtual string Code { get; set; }

        [MaxLength(100)]
        public virtual string Name { get; set; }

        [MaxLength(50)]
        [Display(Name = "Short Name")]
        public virtual string ShortName { get; set; }

        [MaxLength(25)]
        public virtual string Abbreviation { get; set; }
        public virtual string Comments { get; set; }

        public virtual ICollection<M2MProcedureM2MOrderTest> M2MProcedureM2MOrderTests { get; set; }

        public virtual ICollection<Test> Tests { get; set; }
        public virtual ICollection<PricingRule> PricingRules { get; set; }
    }
}
