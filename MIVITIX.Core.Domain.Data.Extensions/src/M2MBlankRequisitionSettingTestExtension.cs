/*
 * Exposes a requisition test link's Level for display, but only for one test type.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
	public static class M2MBlankRequisitionSettingTestExtension
	{
		public static string GetLevelDisplay(this M2MBlankRequisitionSettingTest self)
		{
			// The level appears only when the linked test has type PCR_COVID_DEPRECATED; a missing
			// Test or any other type shows an empty string.
			if (self.Test == null || self.Test.Type != TestType.PCR_COVID_DEPRECATED)
			{
				return string.Empty;
			}

			return self.Level;
		}

		public static void SetLevelDisplay(this M2MBlankRequisitionSettingTest self, string value)
		{
			// The setter writes Level whatever the test type, so a stored value can exist while
			// the getter hides it.
			self.Level = value;
		}
	}
}
