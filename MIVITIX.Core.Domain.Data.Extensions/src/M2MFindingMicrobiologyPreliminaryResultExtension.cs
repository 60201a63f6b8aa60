/*
 * Display and copy helpers for a preliminary microbiology finding link. The name getters read the
 * navigation objects, and Finding must be present. ReloadIds copies the ids of the attached
 * Finding and CultureQuantity into the foreign-key fields. Clone copies only those id fields, so
 * after changing the navigation objects, ReloadIds must run first for the copy to match them.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;

namespace MIVITIX.Core.Domain.Data.Extensions
{
	public static class M2MFindingMicrobiologyPreliminaryResultExtension
	{
		public static string GetFindingName(this M2MFindingMicrobiologyPreliminaryResult self)
		{
			return self.Finding.Name;
		}

		public static string GetCultureQuantityName(this M2MFindingMicrobiologyPreliminaryResult self)
		{
			if (self.CultureQuantity == null)
			{
				return string.Empty;
			}
			return self.CultureQuantity.Name;
		}

        /// <summary>
        /// Runs both resyncs so the stored ids match the objects now attached.
        /// </summary>
        public static void ReloadIds(this M2MFindingMicrobiologyPreliminaryResult self)
        {
            self.ReloadQuantityId();
            self.ReloadOrganismId();
        }

        private static void ReloadQuantityId(this M2MFindingMicrobiologyPreliminaryResult self)
        {
            // A missing culture quantity clears the id to null.
            self.CultureQuantityId = self.CultureQuantity?.Id;
        }

        private static void ReloadOrganismId(this M2MFindingMicrobiologyPreliminaryResult self)
        {
            // A missing finding sets FindingId to 0, since the field is not nullable here.
            self.FindingId = self.Finding?.Id ?? 0;
        }

        /// <summary>
        /// The copy carries only the two ids; its navigation properties are left unset.
        /// </summary>
        public static M2MFindingMicrobiologyPreliminaryResult Clone(this M2MFindingMicrobiologyPreliminaryResult self)
        {
            return new M2MFindingMicrobiologyPreliminaryResult
            {
                FindingId = self.FindingId,
                CultureQuantityId = self.CultureQuantityId
            };
        }
    }
}
