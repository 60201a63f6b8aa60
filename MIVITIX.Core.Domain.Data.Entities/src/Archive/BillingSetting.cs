/*
 * Stores billing configuration on an LISEntity: contact details, a per-invoice diagnosis cap, the
 * HL7 export mode, an online payment URL and how repeated charges for one CPT code are handled.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    ///     BillingSetting
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillingSetting : LISEntity
    {

        public string EmailAccount { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public int MaximumDXsAllowedPerInvoice { get; set; }
        public HL7BillingTestExportMode HL7BillingExportMode { get; set; }
        /// <summary>
        /// Nothing in this class ties this flag to UrlOnlinePayments being set.
        /// </summary>
        public bool IncludeUrlOnlinePayments { get; set; }
        public string UrlOnlinePayments { get; set; }
        public BillingSettingCPTCode MoreThanOneChargeSameCPTCode { get; set; }
    }
}
