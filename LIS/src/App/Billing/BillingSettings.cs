/*
 * Holds billing configuration as plain get/set properties over private fields, and the constructor
 * supplies the starting values. No property validates or cross-checks its input, so callers decide
 * ranges and consistency. The only logic is in the constructor; every other member stores and
 * returns its field unchanged.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class BillingSettings : LISEntity
    {
        private string emailAccount;
        private string phone;
        private string fax;
        private string path;
        /// <summary>
        /// Starts at 12 from the constructor, and the setter accepts any int, including zero or a
        /// negative number.
        /// </summary>
        private int maximumDXsAllowedPerInvoice;
        private HL7BillingTestExportMode hl7BillingExportMode;
        /// <summary>
        /// This flag is stored apart from the URL and nothing here ties the two together, so the
        /// URL may be non-empty while this is false.
        /// </summary>
        private bool includeUrlOnlinePayments;
        private string urlOnlinePayments;
        /// <summary>
        /// The two delinquency day counts are not set by the constructor, so they start at 0 and
        /// stay there until a caller assigns them.
        /// </summary>
        private int clientDelinquentDays;
        private int patientDelinquentDays;
        /// <summary>
        /// Backing field for the lower-case removeTransactionOnHold property; the constructor does
        /// not set it, so it starts as false.
        /// </summary>
        private bool removeTransactionOnHoldValue;
        private BillingSettingCPTCode moreThanOneChargeSameCPTCode;

        /// <summary>
        /// Sets every string to empty rather than null so readers can use them without null checks,
        /// and picks the default enum modes; ClientDelinquentDays, PatientDelinquentDays and
        /// removeTransactionOnHold keep their type defaults.
        /// </summary>
        public BillingSettings()
        {
            EmailAccount = string.Empty;
            Phone = string.Empty;
            Fax = string.Empty;
            Path = string.Empty;
            MaximumDXsAllowedPerInvoice = 12;
            HL7BillingExportMode = HL7BillingTestExportMode.HL7BillingTestWithNumber;
            MoreThanOneChargeSameCPTCode = BillingSettingCPTCode.CodeNotWarned;
            IncludeUrlOnlinePayments = false;
            UrlOnlinePayments = string.Empty;
        }

        public string EmailAccount
        {
            get { return emailAccount; }
            set { emailAccount = value; }
        }

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public int MaximumDXsAllowedPerInvoice
        {
            get { return maximumDXsAllowedPerInvoice; }
            set { maximumDXsAllowedPerInvoice = value; }
        }

        public HL7BillingTestExportMode HL7BillingExportMode
        {
            get { return hl7BillingExportMode; }
            set { hl7BillingExportMode = value; }
        }

        public bool IncludeUrlOnlinePayments
        {
            get { return includeUrlOnlinePayments; }
            set { includeUrlOnlinePayments = value; }
        }

        public string UrlOnlinePayments
        {
            get { return urlOnlinePayments; }
            set { urlOnlinePayments = value; }
        }

        public int ClientDelinquentDays
        {
            get { return clientDelinquentDays; }
            set { clientDelinquentDays = value; }
        }

        public int PatientDelinquentDays
        {
            get { return patientDelinquentDays; }
            set { patientDelinquentDays = value; }
        }
        
        public bool removeTransactionOnHold
        {
            get { return removeTransactionOnHoldValue; }
            set { removeTransactionOnHoldValue = value; }
        }

        public BillingSettingCPTCode MoreThanOneChargeSameCPTCode
        {
            get { return moreThanOneChargeSameCPTCode; }
            set { moreThanOneChargeSameCPTCode = value; }
        }
    }
}
