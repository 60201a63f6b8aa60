/*
 * Holds license details: the enabled modules as flags, the holder's contact data, the license type
 * and the support plan. The start and end dates are not stored here; each read asks
 * LicenseService.
 */
using MIVITIX.LIS.System.Core.Enums.Licenses;
using System;

namespace LIS.Services.Setting
{
    internal class LicenseSetting
    {
        public Enums.LicenseModule Modules { get; set; }

        /// <summary>
        /// HasFlag is true only when every bit of feature is set in Modules, so a combined value
        /// needs all of its modules. A zero value always returns true.
        /// </summary>
        public bool IsFeatureEnabled(Enums.LicenseModule feature) => this.Modules.HasFlag(feature);

        public string Name { get; set; }
        public string Code { get; set; }

        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }

        public string Address { get; set; }
        public LicenseType Type { get; set; }

        public LicenseSupportPlan SupportPlan { get; set; }

        /// <summary>
        /// Read fresh on every access, so setting other properties has no effect on these dates.
        /// </summary>
        public DateTime? StartDate => MIVITIX.LIS.System.Server.Services.LicenseService.Instance.GetStartDate();
        public DateTime? EndDate => MIVITIX.LIS.System.Server.Services.LicenseService.Instance.GetEndDate();

        public bool InterfaceSupport { get; set; }

        public bool MassReviewRelease { get; set; }
    }
}
