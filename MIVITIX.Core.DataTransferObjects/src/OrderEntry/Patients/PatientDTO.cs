namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Patients
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using MIVITIX.Core.Shared.Attributes;
    using MIVITIX.Core.Shared.Enums;

    /// <summary>
    /// Patient data transfer object
    /// </summary>
    [EntityName(Many = "Patients", One = "Patient")]
    public class PatientDTO : LISDTO
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the Patient's code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the Patient's first name
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the Patient's middle name
        /// </summary>
        public string MiddleName { get; set; }

        /// <summary>
        /// Gets or sets the Patient's last name
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the Patient's nick name
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// Gets or sets the Patient's birth date
        /// </summary>
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Gets or sets the Patient's gender
        /// </summary>
        public string Gender { get; set; }

        /// <summary>
        /// Gets or sets the Patient's race
        /// </summary>
        public string Race { get; set; }

        /// <summary>
        /// Gets or sets the Patient's social security number
        /// </summary>
        public string SSN { get; set; }

        /// <summary>
        /// Gets or sets the Patient's civil status
        /// </summary>
        public string CivilStatus { get; set; }

        /// <summary>
        /// Gets or sets the Patient's phone number
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the Patient's mobile
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// Gets or sets the Patient's fax
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets the Patient's email address
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the Patient's bed
        /// </summary>
        public string Bed { get; set; }

        /// <summary>
        /// Gets or sets the Patient's state identification
        /// </summary>
        public string StateIdentification { get; set; }

        /// <summary>
        /// Gets or sets the Patient's address
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Free-text comments used by requisitions, order entry, statements and invoices.
        /// </summary>
        public string RequisitionsComment { get; set; }

        public string OrderEntryAlert { get; set; }

        public string StatementsComment { get; set; }

        public string InvoicesComment { get; set; }

        public string OtherComment { get; set; }

        /// <summary>
        /// True if the client's address is basis to fill a patient's address
        /// </summary>
        public bool FillAddressClient { get; set; }

        /// <summary>
        /// Gets or sets the patient's medical record id
        /// </summary>
        public string MedicalRecordId { get; set; }

        /// <summary>
        /// Indicates if results are blocked for this patient
        /// </summary>
        public bool Blocked { get; set; }
        #endregion Public Properties

        #region Public Read-Only Properties

        /// <summary>
        /// These are set from the entity or by the caller; despite the region name they have
        /// setters.
        /// </summary>
        public string ZipCodeExtra { get; set; }

        public int? CountryId { get; set; }

        public int? StateId { get; set; }

        public string StateName { get; set; }

        public string StateUsp { get; set; }

        public int? CityId { get; set; }

        public string CityName { get; set; }

        public int? ZipCodeId { get; set; }

        public string ZipCode { get; set; }

        public int? ClientId { get; set; }

        public string ClientName { get; set; }

        public bool ClientStatus { get; set; }

        public int? UnitId { get; set; }

        public int? RoomId { get; set; }

        public string RoomName { get; set; }

        public string UnitName { get; set; }

        public int? PrimaryPhysicianId { get; set; }

        public bool? PrimaryPhysicianActive { get; set; }

        public int? CitizenOfId { get; set; }

        public int? LanguageId { get; set; }

        public string CountryName { get; set; }

        public Ethnicity? Ethnicity { get; set; }

        #endregion Public Read-Only Properties

        #region Public Audit properties

        /// <summary>
        /// Filled by lazy Select in the entity constructor, so each enumeration builds new DTOs
        /// from the source collections.
        /// </summary>
        public virtual IEnumerable<ResponsiblePartyContactDTO> Contacts { get; set; }

        public virtual IEnumerable<ResponsiblePartyAttorneyDTO> Attorney { get; set; }

        public virtual IEnumerable<PatientInternalCommentDTO> InternalComments { get; set; }

        public virtual IEnumerable<int> Medications { get; set; }

        /// <summary>
        /// Counts are set separately and are not derived from the collections.
        /// </summary>
        public int InternalCommentCount { get; set; }
        public int DiagnosisCount { get; set; }
        public int MedicationCount { get; set; }

        /// <summary>
        /// Preformatted birth date text supplied by the caller.
        /// </summary>
        public string BirthDateFormmated { get; set; }

        public int? SexualOrientationId { get; set; }

        public int? GenderIdentityId { get; set; }
        #endregion

        #region Virtual Properties

        /// <summary>
        /// Computed on every read from the local clock, so the value changes with the day; null
        /// without a birth date.
        /// </summary>
        public AgeDTO Age
        {
            get
            {
                if (!this.BirthDate.HasValue)
                {
                    return null;
                }

                // Only the date part of the birth date counts; today keeps its time, which the day
                // arithmetic ignores.
                DateTime dateOfBirth = this.BirthDate.Value.Date;
                DateTime today = DateTime.Now;
                // Used to borrow days from the month before today when the day of month has not
                // yet been reached.
                int previousMonth = today.Month == 1 ? 12 : today.Month - 1;

                int years;
                int months;
                int days;

                // Birthday already reached this year.
                if (today.Month > dateOfBirth.Month || (today.Month == dateOfBirth.Month && today.Day >= dateOfBirth.Day))
                {
                    years = today.Year - dateOfBirth.Year;
                    if (today.Day >= dateOfBirth.Day)
                    {
                        months = today.Month - dateOfBirth.Month;
                        days = today.Day - dateOfBirth.Day;
                    }
                    else
                    {
                        // Borrows a month: born on the 20th, today the 5th of a 31-day previous
                        // month gives 31 - 20 + 5 = 16 days.
                        months = today.Month - dateOfBirth.Month - 1;
                        days = Math.Max(DateTime.DaysInMonth(today.Year, previousMonth) - dateOfBirth.Day, 0) + today.Day;
                    }
                }
                else
                {
                    // Birthday not yet reached this year, so one year less.
                    years = today.Year - dateOfBirth.Year - 1;
                    // Months left after the birth month, e.g. born in October gives 2.
                    int monthsUntilEndOfYear = 12 - dateOfBirth.Month;
                    if (today.Day >= dateOfBirth.Day)
                    {
                        months = monthsUntilEndOfYear + today.Month;
                        days = today.Day - dateOfBirth.Day;
                    }
                    else
                    {
                        months = monthsUntilEndOfYear + today.Month - 1;
                        // Counts days in the previous month of last year, which differs from this
                        // year's only when that month is February.
                        days = Math.Max(DateTime.DaysInMonth(today.Year - 1, previousMonth) - dateOfBirth.Day, 0) + today.Day;
                    }
                }

                return new AgeDTO { Years = years, Months = months, Days = days };
            }
        }

        /// <summary>
        /// Always includes ", " even when a part is missing.
        /// </summary>
        public string FullName => $"{this.LastName}, {this.FirstName}";

        #endregion Virtual Properties

        #region Constructors

        public PatientDTO()
        {
        }

        /// <summary>
        /// Needs a non-null Client on the entity; State, City, Room, PrimaryPhysician and the
        /// collections may be null.
        /// </summary>
        public PatientDTO(Patient p)
        {
            this.Id = p.Id;
            this.Code = p.Code;
            this.FirstName = p.FirstName;
            this.LastName = p.LastName;
            this.MiddleName = p.MiddleName;
            this.NickName = p.NickName;
            this.BirthDate = p.BirthDate;
            this.Gender = p.Gender;
            this.Race = p.Race;
            this.SSN = p.SSN;
            this.CivilStatus = p.CivilStatus;
            this.Phone = p.Phone;
            this.Mobile = p.Mobile;
            this.Fax = p.Fax;
            this.Email = p.Email;
            this.Bed = p.Bed;
            this.StateIdentification = p.StateIdentification;
            this.Address = p.Address;
            this.RequisitionsComment = p.RequisitionsComment;
            this.OrderEntryAlert = p.OrderEntryAlert;
            this.StatementsComment = p.StatementsComment;
            this.InvoicesComment = p.InvoicesComment;
            this.OtherComment = p.OtherComment;
            this.FillAddressClient = p.FillAddressClient;
            this.MedicalRecordId = p.MedicalRecordId;
            this.CountryId = p.CountryId;
            this.StateId = p.StateId;
            this.StateName = p.State?.Name;
            this.CityId = p.CityId;
            this.CityName = p.City?.Name;
            this.ZipCodeId = p.ZipCodeId;
            this.ZipCodeExtra = p.ZipCodeExtra;
            this.ClientId = p.ClientId;
            // Throws when the patient has no loaded Client.
            this.ClientName = p.Client.Name;
            this.RoomId = p.RoomId;
            // Unit comes from the room; null without a room.
            this.UnitId = p.Room?.UnitId;
            this.PrimaryPhysicianId = p.PrimaryPhysicianId;
            this.PrimaryPhysicianActive = p.PrimaryPhysician?.Active;
            this.CitizenOfId = p.CitizenOfId;
            this.LanguageId = p.LanguageId;
            this.Blocked = p.Blocked;
            this.Ethnicity = p.Ethnicity;
            this.Active = p.Active;
            this.Contacts = p.Contacts?.Select(x => new ResponsiblePartyContactDTO(x));
            this.Attorney = p.Attorney?.Select(x => new ResponsiblePartyAttorneyDTO(x));
            this.InternalComments = p.InternalComments?.Select(x => new PatientInternalCommentDTO(x));
            // Only the ids of the medications are kept.
            this.Medications = p.Medications?.Select(x => x.Id);
        }
        #endregion Constructors

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int PatientExternalFacingId { get; set; }
    }
}
