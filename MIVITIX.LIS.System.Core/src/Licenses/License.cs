/*
 * Holds a license's data with no logic; unset Type reads Enterprise and Status Active, while
 * Version and Signature stay null and both dates hold DateTime.MinValue until assigned.
 */
using System;

namespace MIVITIX.LIS.System.Core.Licenses
{
    public class License
    {

        #region Methods

        public License()
        {
        }
        #endregion

        #region Properties

        public Guid Identifier { get; set; }

        public string Name { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public Enums.Licenses.LicenseType Type { get; set; }

        /// <summary>
        /// A flags value, so several features combine in one field, e.g. Billing | Hub is 8 + 256 =
        /// 264.
        /// </summary>
        public Enums.Licenses.LicenseFeature Features { get; set; }

        public Enums.Licenses.LicenseStatus Status { get; set; }

        public Version Version { get; set; }

        public Enums.Licenses.LicenseSupportPlan SupportPlan { get; set; }

        public int Users { get; set; }

        public byte[] Signature { get; set; }

        #endregion

    }
}
