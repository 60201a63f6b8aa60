/*
 * Gives display names for a microbiology autovalidation finding link. Finding must be present,
 * while a missing culture quantity yields an empty string.
 */
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

namespace MIVITIX.Core.Domain.Data.Extensions
{
	public static class M2MFindingMicrobiologyAutovalidationRuleExtension
	{
		public static string GetFindingName(this M2MFindingMicrobiologyAutovalidationRule self)
		{
			return self.Finding.Name;
		}

		public static string GetCultureQuantityName(this M2MFindingMicrobiologyAutovalidationRule self)
		{
			if (self.CultureQuantity == null)
			{
				return string.Empty;
			}
			return self.CultureQuantity.Name;
		}
	}
}
