/*
 * Billable organism definition with code, names, abbreviation and comments, plus switches for
 * epidemiology exclusion and multi-drug resistance. It links to organism groups, antibiotic
 * groups, final-result rows and pricing rules, and implements the coded interface.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms
{
    public class Organism : BillableItem, ICoded
    {
        /// <summary>
        /// Code is limited to 25 characters and Name and ShortName to 100; Procedure caps ShortName
        /// at 50 instead.
        /// </summary>
        [MaxLength(25)]
        public string Code { get; set; }

        [MaxLength(100)]
        public string Name { get; set; }

        [MaxLength(100)]
        public string ShortName { get; set; }

        [MaxLength(25)]
        public string Abbreviation { get; set; }
        public string Comments { get; set; }
        public bool ExcludeFromEpidemiology { get; set; }
        public bool MultiDrugResistant { get; set; }

        public virtual ICollection<OrganismGroup> OrganismGroups { get; set; }
        public virtual ICollection<M2MOrganismMicrobiologyFinalResult> M2MOrganismMicrobiologyFinalResults { get; set; }
        public virtual ICollection<AntibioticGroup> AntibioticGroups { get; set; }

        public virtual ICollection<PricingRule> PricingRules { get; set; }
    }
}
