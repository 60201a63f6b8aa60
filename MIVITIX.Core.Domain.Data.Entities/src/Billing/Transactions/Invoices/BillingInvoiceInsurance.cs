/*
 * An invoice billed to an insurance payer. It adds the bill type, payer and EDI status, a service
 * facility that is either a reference lab or a physician, and policy identifiers. It also holds
 * the insured person's name, address, birth date, relationship and phone, plus flags for an injury
 * date and for employment or auto relation. The string limits come from MaxLength attributes.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Shared.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices
{
    public class BillingInvoiceInsurance : BillingInvoice
    {
        public virtual BillingBillType BillType { get; set; }
        /// <summary>
        /// This BillTypeId is a required int, while the base class keeps its own nullable
        /// TransactionBillTypeId; the two are separate properties.
        /// </summary>
        public int BillTypeId { get; set; }

        public virtual BillingPayer Payer { get; set; }

        /// <summary>
        /// Nullable, so an insurance invoice can be saved without a payer.
        /// </summary>
        public int? PayerId { get; set; }

        public BillingInvoiceEDIStatus EDIStatus { get; set; }
        //ReferenceLab

        public virtual ReferenceLaboratory ServiceFacilityLab { get; set; }
        /// <summary>
        /// The lab and physician facility links are both nullable and independent, and nothing in
        /// this class stops both or neither from being set.
        /// </summary>
        public int? ServiceFacilityLabId { get; set; }
        //Physician

        public virtual Physician ServiceFacilityPhysician { get; set; }
        public int? ServiceFacilityPhysicianId { get; set; }

        [MaxLength(50)]
        public string InsuranceId { get; set; }

        [MaxLength(50)]
        public string InsurancePlan { get; set; }

        [MaxLength(50)]
        public string InstanceGroupId { get; set; }

        [MaxLength(100)]
        public string AditionalOptions { get; set; }

        //Insured person inf

        [MaxLength(50)]
        public string InsuredLastName { get; set; }

        [MaxLength(50)]
        public string InsuredFirstName { get; set; }

        [MaxLength(50)]
        public string InsuredMiddleName { get; set; }

        [MaxLength(250)]
        public string InsuredAddress { get; set; }

        [MaxLength(50)]
        public string InsuredGender { get; set; }
        //Country

        public int? InsuredCountryId { get; set; }
        public virtual Country InsuredCountry { get; set; }
        //State

        public int? InsuredStateId { get; set; }
        public virtual State InsuredState { get; set; }
        //City

        public int? InsuredCityId { get; set; }
        public virtual City InsuredCity { get; set; }
        //ZipCode

        public int? InsuredZipCodeId { get; set; }
        public virtual ZipCode InsuredZipCode { get; set; }

        /// <summary>
        /// Stored as a string of at most four characters beside the linked InsuredZipCode record.
        /// </summary>
        [MaxLength(4)]
        public string InsuredZipCodeExtra { get; set; }

        public DateTime? InsuredBirthDate { get; set; }

        [MaxLength(50)]
        public string InsuredRelationship { get; set; }

        [MaxLength(21)]
        public string InsuredPhone { get; set; }

        public bool InsuredDifferentThanPatient { get; set; }

        public DateTime? InjuryDate { get; set; }

        public bool RelatedToEmployment { get; set; }

        public bool RelatedToAuto { get; set; }
    }
}
