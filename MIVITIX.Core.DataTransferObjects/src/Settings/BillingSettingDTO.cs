/*
 * Holds billing settings: contact email, phone and fax, a per-invoice maximum, the HL7 export mode
 * for billed tests, an online payment URL with a flag to include it, and how more than one charge
 * with the same CPT code is handled.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Settings
{
    public class BillingSettingDTO : LISDTO
    {
        public string EmailAccount { get; set; }

        public string Phone { get; set; }

        public string Fax { get; set; }

        public int MaximumDXsAllowedPerInvoice { get; set; }

        public HL7BillingTestExportMode HL7BillingExportMode { get; set; }

        public bool IncludeUrlOnlinePayments { get; set; }

        public string UrlOnlinePayments { get; set; }

        public BillingSettingCPTCode MoreThanOneChargeSameCPTCode { get; set; }
    }
}
