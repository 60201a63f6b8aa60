/*
 * Patient master record: name, birth date and other demographics, an address made of optional
 * location references plus free text, one required owning client, unbounded comment and alert
 * texts, and collections of orders, requisitions, cases, documents, medications, bills, insurance
 * and logs. Each optional link is a nullable id beside a virtual reference with the same stem,
 * while required links use a non-nullable int.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Attributes;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients
{
    [EntityName(One = nameof(Patient))]
    public class Patient : LISEntity, ICoded, IDocumentable, ICase
    {
        /// <summary>
        /// Does nothing, so unlike Requisition no defaults are set and every collection starts null
        /// until it is assigned or loaded.
        /// </summary>
        public Patient()
        {

        }

        #region Internal

        /// <summary>
        /// Capped at 20 characters, below the 25 that the coded lookups in this folder allow.
        /// </summary>
        [MaxLength(20)]
        public string Code { get; set; }

        [MaxLength(50)]
        public string FirstName { get; set; }

        [MaxLength(50)]
        public string MiddleName { get; set; }

        [MaxLength(50)]
        public string LastName { get; set; }

        [MaxLength(50)]
        public string NickName { get; set; }

        /// <summary>
        /// Nullable, so a patient can be saved with no birth date.
        /// </summary>
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Free text of up to 10 characters, kept apart from the GenderIdentity lookup further
        /// down.
        /// </summary>
        [MaxLength(10)]
        public string Gender { get; set; }

        [MaxLength(30)]
        public string Race { get; set; }

        /// <summary>
        /// Held as text of up to 20 characters, not as a number.
        /// </summary>
        [MaxLength(20)]
        public string SSN { get; set; }

        [MaxLength(10)]
        public string CivilStatus { get; set; }

        /// <summary>
        /// Address country; CitizenOf below is a second, independent Country reference with its own
        /// id.
        /// </summary>
        [Display(Name = "Country")]
        public int? CountryId { get; set; }
        public virtual Country Country { get; set; }

        public int? CitizenOfId { get; set; }
        public virtual Country CitizenOf { get; set; }

        [Display(Name = "State")]
        public int? StateId { get; set; }
        public virtual State State { get; set; }

        [Display(Name = "City")]
        public int? CityId { get; set; }
        public virtual City City { get; set; }

        /// <summary>
        /// The zip code is a reference row, and ZipCodeExtra holds up to four more characters
        /// beside it.
        /// </summary>
        [Display(Name = "ZipCode")]
        public int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }

        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }

        /// <summary>
        /// Phone, Mobile and Fax share the same 21-character cap.
        /// </summary>
        [MaxLength(21)]
        public string Phone { get; set; }

        [MaxLength(21)]
        public string Mobile { get; set; }

        [MaxLength(21)]
        public string Fax { get; set; }

        [MaxLength(50)]
        public string Email { get; set; }

        /// <summary>
        /// Non-nullable, so every patient carries one client id, which is 0 if never set; further
        /// clients are linked through M2MPatientClients.
        /// </summary>
        [Display(Name = "Client")]
        public int ClientId { get; set; }
        public virtual Client Client { get; set; }

        public int? PrimaryPhysicianId { get; set; }
        public virtual Physician PrimaryPhysician { get; set; }

        public int? LanguageId { get; set; }
        public virtual Language Language { get; set; }

        [MaxLength(50)]
        public string IMRecordName { get; set; }

        /// <summary>
        /// Room and Unit are optional references, while Bed is plain text of up to 20 characters.
        /// </summary>
        [Display(Name = "Room")]
        public int? RoomId { get; set; }
        public virtual Room Room { get; set; }

        [Display(Name = "UNit")]
        public int? UnitId { get; set; }
        public virtual Unit Unit { get; set; }

        [MaxLength(20)]
        public string Bed { get; set; }

        [MaxLength(25)]
        public string StateIdentification { get; set; }

        /// <summary>
        /// Marked Obsolete, as are BillingInformation and PricingRules, so each use raises a
        /// warning.
        /// </summary>
        [Obsolete("This wont be used anymore.")]
        public virtual ICollection<Diagnosis> Diagnoses { get; set; }

        [MaxLength(250)]
        public string Address { get; set; }

        /// <summary>
        /// These comment and alert texts have no length cap.
        /// </summary>
        public string RequisitionsComment { get; set; }

        public string OrderEntryAlert { get; set; }

        public string StatementsComment { get; set; }

        public string InvoicesComment { get; set; }

        public string OtherComment { get; set; }

        /// <summary>
        /// M2MPatientClients keeps a second medical record id for each patient and client pair, and
        /// nothing in this class keeps the two in step.
        /// </summary>
        [MaxLength(20)]
        public string MedicalRecordId { get; set; }

        /// <summary>
        /// Both flags are plain bools and default to false.
        /// </summary>
        public bool FillAddressClient { get; set; }

        public bool Blocked { get; set; }

        /// <summary>
        /// Nullable enum, so null means unset; sexual orientation and gender identity are instead
        /// lookup rows reached by id.
        /// </summary>
        public Ethnicity? Ethnicity { get; set; }

        public int? SexualOrientationId { get; set; }
        public virtual SexualOrientation SexualOrientation { get; set; }

        public int? GenderIdentityId { get; set; }
        public virtual GenderIdentity GenderIdentity { get; set; }

        [Obsolete("This wont be used anymore.")]
        public virtual ICollection<BillingInformation> BillingInformation { get; set; }

        #endregion

        #region Relationships

        /// <summary>
        /// Contacts and Attorney hold responsible-party rows of two different types.
        /// </summary>
        public virtual ICollection<ResponsiblePartyContacts> Contacts { get; set; }

        public virtual ICollection<ResponsiblePartyAttorney> Attorney { get; set; }

        public virtual ICollection<Destination> Destinations { get; set; }

        public virtual ICollection<PatientInternalComment> InternalComments { get; set; }

        [Obsolete("This wont be used anymore.")]
        public virtual ICollection<PricingRule> PricingRules { get; set; }

        // Order

        public virtual ICollection<Order> Orders { get; set; }

        public virtual ICollection<Requisition> Requisitions { get; set; }

        public virtual ICollection<StandingOrder> StandingOrders { get; set; }

        public virtual ICollection<PatientBill> PatientBills { get; set; }

        public virtual ICollection<PatientActionLog> ActionLogs { get; set; }

        // ICase

        public virtual ICollection<Case> Cases { get; set; }

        public virtual ICollection<Document> Documents { get; set; }

        public virtual ICollection<Medication> Medications { get; set; }

        public virtual ICollection<M2MBillingDiagnosisPatient> BillingDiagnoses { get; set; }

        public virtual ICollection<PatientBillingInformation> InsuranceInformation { get; set; }

        #endregion

    }
}
