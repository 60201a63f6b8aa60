/*
 * Helpers for an organism final result: checking for billable sensitivity data, copying its scalar
 * fields, and re-syncing its IDs from the loaded Organism and CultureQuantity.
 */
using MIVITIX.Core.Shared.Enums;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class M2MOrganismMicrobiologyFinalResultExtension
    {
        public static bool HasSensitivityForBilling(this Entities.Results.Microbiology.Organisms.M2MOrganismMicrobiologyFinalResult self)
        {
            // True when any antibiotic row is billable or has an MIC with non-blank text; a null
            // collection yields null, which == true turns into false.
            return self.M2MAntibioticM2MOrganismMicrobiologyFinalResults?.Any(t => t.InterpretationType != MicrobiologyInterpretationTypeEnum.NonBillable || (!string.IsNullOrEmpty(t.Mic) && !string.IsNullOrEmpty(t.Mic.Trim()))) == true;
        }

        public static Entities.Results.Microbiology.Organisms.M2MOrganismMicrobiologyFinalResult Clone(this Entities.Results.Microbiology.Organisms.M2MOrganismMicrobiologyFinalResult self)
        {
            // The copy leaves Organism, CultureQuantity and the antibiotic rows unset.
            return new Entities.Results.Microbiology.Organisms.M2MOrganismMicrobiologyFinalResult
                   {
                       OrganismId = self.OrganismId,
                       CultureQuantityId = self.CultureQuantityId,
                       BillingLevel = self.BillingLevel,
                       SensitivityBillingLevel = self.SensitivityBillingLevel,
                       Comment = self.Comment
                   };
        }

        public static void ReloadIds(this Entities.Results.Microbiology.Organisms.M2MOrganismMicrobiologyFinalResult self)
        {
            self.ReloadOrganismId();
            self.ReloadQuantityId();
        }

        public static void ReloadQuantityId(this Entities.Results.Microbiology.Organisms.M2MOrganismMicrobiologyFinalResult self)
        {
            // A missing CultureQuantity clears the nullable ID to null.
            self.CultureQuantityId = self.CultureQuantity?.Id;
        }

        public static void ReloadOrganismId(this Entities.Results.Microbiology.Organisms.M2MOrganismMicrobiologyFinalResult self)
        {
            // A missing Organism sets the ID to 0.
            self.OrganismId = self.Organism?.Id ?? 0;
        }
    }
}
