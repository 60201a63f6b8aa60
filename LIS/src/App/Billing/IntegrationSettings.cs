/*
 * Holds one set of integration settings as an LIS entity: a print domain, a
 * TransmissionIntegration value, four RingCentral strings and a production flag, an SMTP user name
 * and a credentials string. Each property is a plain get/set over its own private field with no
 * checks, so any value, null included, is stored exactly as given.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class IntegrationSettings : LISEntity // MIVITIX.Core.Domain.Data.Entities.LISEntity
    {
        private string hpePrintDomain;
        private TransmissionIntegration integrations;
        private string ringcentralClientId;
        private string ringcentralSecret;
        private string ringcentralAccount;
        private string ringcentralPassword;
        private bool ringcentralProductionEnv;
        private string smtpUsername;
        private string credentials;

        public string HpePrintDomain
        {
            get { return this.hpePrintDomain; }
            set { this.hpePrintDomain = value; }
        }

        public TransmissionIntegration Integrations
        {
            get { return this.integrations; }
            set { this.integrations = value; }
        }

        public string RingcentralClientId
        {
            get { return this.ringcentralClientId; }
            set { this.ringcentralClientId = value; }
        }

        public string RingcentralSecret
        {
            get { return this.ringcentralSecret; }
            set { this.ringcentralSecret = value; }
        }

        public string RingcentralAccount
        {
            get { return this.ringcentralAccount; }
            set { this.ringcentralAccount = value; }
        }

        public string RingcentralPassword
        {
            get { return this.ringcentralPassword; }
            set { this.ringcentralPassword = value; }
        }

        public bool RingcentralProductionEnv
        {
            get { return this.ringcentralProductionEnv; }
            set { this.ringcentralProductionEnv = value; }
        }

        public string SmtpUsername
        {
            get { return this.smtpUsername; }
            set { this.smtpUsername = value; }
        }

        public string Credentials
        {
            get { return this.credentials; }
            set { this.credentials = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public IntegrationSettings()
        {
            // Initializations
            this.HpePrintDomain = string.Empty;
            // Every string property except Credentials starts as an empty string, so a new
            // instance returns "" rather than null for them; Credentials is not assigned here and
            // keeps the string default, null. Integrations takes its type's default value.
            this.Integrations = default(TransmissionIntegration);
            this.RingcentralClientId = string.Empty;
            this.RingcentralSecret = string.Empty;
            this.RingcentralAccount = string.Empty;
            this.RingcentralPassword = string.Empty;
            // A new instance starts with this flag off; it becomes true only when a caller sets
            // it.
            this.RingcentralProductionEnv = false;
            this.SmtpUsername = string.Empty;
        }
    }
}
