namespace MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders
{
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// The patient of a standing order, with contact details, comments, location links and the
    /// counts shown on screen.
    /// </summary>
    public class StandingOrderPatientDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets FirstName.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets MiddleName.
        /// </summary>
        public string MiddleName { get; set; }

        /// <summary>
        /// Gets or sets LastName.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets NickName.
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// Gets or sets BirthDate.
        /// </summary>
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Gets or sets Gender.
        /// </summary>
        public string Gender { get; set; }

        /// <summary>
        /// Gets or sets Race.
        /// </summary>
        public string Race { get; set; }

        /// <summary>
        /// Gets or sets SSN.
        /// </summary>
        public string SSN { get; set; }

        /// <summary>
        /// Gets or sets CivilStatus.
        /// </summary>
        public string CivilStatus { get; set; }

        // Contact Information
        /// <summary>
        /// Gets or sets Phone.
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets Mobile.
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// Gets or sets Fax.
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets Email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets Bed.
        /// </summary>
        public string Bed { get; set; }

        /// <summary>
        /// Gets or sets Address.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets RequisitionsComment.
        /// </summary>
        public string RequisitionsComment { get; set; }

        /// <summary>
        /// Gets or sets OrderEntryAlert.
        /// </summary>
        public string OrderEntryAlert { get; set; }

        /// <summary>
        /// Gets or sets StatementsComment.
        /// </summary>
        public string StatementsComment { get; set; }

        /// <summary>
        /// Gets or sets InvoicesComment.
        /// </summary>
        public string InvoicesComment { get; set; }

        /// <summary>
        /// Gets or sets OtherComment.
        /// </summary>
        public string OtherComment { get; set; }

        /// <summary>
        /// Gets or sets FillAddressClient.
        /// </summary>
        public bool FillAddressClient { get; set; }

        /// <summary>
        /// Gets or sets MedicalRecordId.
        /// </summary>
        public string MedicalRecordId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Blocked.
        /// </summary>
        public bool Blocked { get; set; }

        /// <summary>
        /// Gets or sets ZipCodeExtra.
        /// </summary>
        public string ZipCodeExtra { get; set; }

        // Relations
        /// <summary>
        /// Gets or sets CountryId.
        /// </summary>
        public int? CountryId { get; set; }

        /// <summary>
        /// Gets or sets StateId.
        /// </summary>
        public int? StateId { get; set; }

        /// <summary>
        /// Gets or sets StateName.
        /// </summary>
        public string StateName { get; set; }

        /// <summary>
        /// Gets or sets CityId.
        /// </summary>
        public int? CityId { get; set; }

        /// <summary>
        /// Gets or sets CityName.
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// Gets or sets ZipCodeId.
        /// </summary>
        public int? ZipCodeId { get; set; }

        /// <summary>
        /// Gets or sets ClientId.
        /// </summary>
        public int? ClientId { get; set; }

        /// <summary>
        /// Gets or sets ClientName.
        /// </summary>
        public string ClientName { get; set; }

        /// <summary>
        /// Gets or sets ClientStatus.
        /// </summary>
        public bool ClientStatus { get; set; }

        /// <summary>
        /// Gets or sets UnitId.
        /// </summary>
        public int? UnitId { get; set; }

        /// <summary>
        /// Gets or sets RoomId.
        /// </summary>
        public int? RoomId { get; set; }

        /// <summary>
        /// Gets or sets PrimaryPhysicianId.
        /// </summary>
        public int? PrimaryPhysicianId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether PrimaryPhysicianActive.
        /// </summary>
        public bool? PrimaryPhysicianActive { get; set; }

        /// <summary>
        /// Gets or sets CitizenOfId.
        /// </summary>
        public int? CitizenOfId { get; set; }

        /// <summary>
        /// Gets or sets LanguageId.
        /// </summary>
        public int? LanguageId { get; set; }

        // Navigations
        /// <summary>
        /// Gets or sets Contacts.
        /// </summary>
        public virtual IEnumerable<ResponsiblePartyContactDTO> Contacts { get; set; }

        /// <summary>
        /// Gets or sets Attorney.
        /// </summary>
        public virtual IEnumerable<ResponsiblePartyAttorneyDTO> Attorney { get; set; }

        /// <summary>
        /// Gets or sets InternalComments.
        /// </summary>
        public virtual IEnumerable<PatientInternalCommentDTO> InternalComments { get; set; }

        /// <summary>
        /// Gets or sets Medications.
        /// </summary>
        public virtual IEnumerable<int> Medications { get; set; }

        // View model
        /// <summary>
        /// Gets or sets InternalCommentCount.
        /// </summary>
        public int InternalCommentCount { get; set; }

        /// <summary>
        /// Gets or sets DiagnosisCount.
        /// </summary>
        public int DiagnosisCount { get; set; }

        /// <summary>
        /// Gets or sets MedicationCount.
        /// </summary>
        public int MedicationCount { get; set; }

        /// <summary>
        /// Gets or sets BirthDateFormmated.
        /// </summary>
        public string BirthDateFormmated { get; set; }
    }
}
