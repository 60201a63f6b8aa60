/*
 * Options for a missing-information billing report. Filters choose the clients, units, bill type,
 * payer, billing target and date range, and they are followed by one switch for each field or
 * check to include. Each switch is a plain bool except NumberOfDiagnoses, which is a count.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation
{
    public class MissingInformationConfigDTO : LISDTO
    {
        #region print options

        /// <summary>
        /// Client ids to report on, held as a sequence.
        /// </summary>
        public IEnumerable<int> Clients { get; set; }

        public IEnumerable<int> Units { get; set; }

        public int? BillTypeId { get; set; }

        public int? PayerId { get; set; }

        public BillingType BillTo { get; set; }

        /// <summary>
        /// This is a flag, not a date; the date range itself is held in StartDate and EndDate.
        /// </summary>
        public bool CollectionDate { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public bool PatientAddress { get; set; }

        public bool PatientBirthdate { get; set; }

        public bool PatientGender { get; set; }

        public bool PatientEmployer { get; set; }

        public bool PatientPhone { get; set; }

        public bool InsuredAddress { get; set; }

        public bool InsuranceId { get; set; }

        public bool InsuranceGroup { get; set; }

        public bool InsuredsGender { get; set; }

        public bool RelationshipInsured { get; set; }

        public bool InsurancePlan { get; set; }

        public bool Attorney { get; set; }

        public bool AttorneysAddress { get; set; }

        public bool DateOfInjury { get; set; }

        public bool OrderingPhysician { get; set; }

        public bool PhisiciansAddress { get; set; }

        public bool ProviderID { get; set; }

        public bool NPI { get; set; }

        public bool UPIN { get; set; }

        public bool OrderDate { get; set; }

        public int NumberOfDiagnoses { get; set; }

        public bool Price { get; set; }

        public bool InsuranceName { get; set; }

        public bool Diagnosis { get; set; }

        public bool MissingDiagnosis { get; set; }

        /// <summary>
        /// Further checks sit beside the field switches: missing diagnoses, unmatched rules and CPT
        /// codes that were not found.
        /// </summary>
        public bool PbRulesNotMatched { get; set; }

        public bool CptCodesNotFound { get; set; }

        #endregion
    }
}
