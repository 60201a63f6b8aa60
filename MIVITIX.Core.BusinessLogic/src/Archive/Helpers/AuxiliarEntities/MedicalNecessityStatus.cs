/*
 * Holds the fixed status texts that report the outcome of a medical-necessity check on an order's
 * billing codes, such as missing diagnosis, codes not found or not needed.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers.AuxiliarEntities
{
    [Obsolete("This wont be used anymore.", false)]
    public class MedicalNecessityStatus
    {
        public const string CptcodeNotFound = "CPT Codes Not Found";
        public const string CptcodeNotFoundPanel = "P.B. Rules Not Matched, CPT Codes Not Found";
        public const string Missing = "Missing Diagnosis";
        public const string NotNeeded = "Not Needed";
        public const string Ok = "Ok";
        public const string BillingInformationNotExist = "Billing Information Not Available";
    }
}
