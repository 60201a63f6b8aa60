/*
 * Holds a patient summary for order entry, built empty by the parameterless constructor or filled
 * from a Patient entity. The entity constructor copies the patient's own fields first, then the
 * client fields only when Client is loaded, then room, unit, bed and primary physician.
 * Null-conditional reads leave nulls where a linked object is missing. Blocked, PatientId,
 * ClientBlocked, ClientActive, OrderEntryAlert and PayerAlerts are not set by that constructor and
 * keep their defaults unless assigned afterwards.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Patients
{
    using global::System;
    using global::System.Collections.Generic;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using MIVITIX.Core.Shared.Enums;

    /// <summary>
    /// Patient summary shown when entering an order, with client and physician alerts.
    /// </summary>
    public class PatientOrderRequisitionDTO
    {
        #region Public Properties

        /// <summary>
        /// Takes the patient's Id in the entity constructor, while PatientId stays 0 there.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Patient block results
        /// </summary>
        public bool Blocked { get; set; }

        public int PatientId { get; set; }

        public int ClientId { get; set; }

        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public int ClientRating { get; set; }

        public bool ClientBlocked { get; set; }

        public bool ClientActive { get; set; }

        public string ClientOrderEntryAlert { get; set; }

        public string Code { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Gender { get; set; }

        public DateTime? BirthDate { get; set; }

        public string Room { get; set; }

        public string Bed { get; set; }

        public string Unit { get; set; }

        public string PrimaryPhysicianFullName { get; set; }

        public int? PrimaryPhysicianId { get; set; }

        public bool? PrimaryPhysicianActive { get; set; }

        public string PatientOrderEntryAlert { get; set; }

        public string OrderEntryAlert { get; set; }

        public BillingType BillingType { get; set; }

        /// <summary>
        /// Gets or sets the insurances for this payer
        /// </summary>
        public List<string> PayerAlerts { get; set; }

        /// <summary>
        /// Always has the comma, e.g. LastName "Smith" with no first name gives "Smith, ".
        /// </summary>
        public string FullName => $"{this.LastName}, {this.FirstName}";

        #endregion Public Properties

        #region Constructors

        public PatientOrderRequisitionDTO()
        {
        }

        /// <summary>
        /// A null p throws on the first read; a null Client, Room, Unit or PrimaryPhysician does
        /// not.
        /// </summary>
        public PatientOrderRequisitionDTO(Patient p)
        {
            // Basic patient info
            this.Id = p.Id;
            this.Code = p.Code;
            this.FirstName = p.FirstName;
            this.LastName = p.LastName;
            this.Gender = p.Gender;
            this.BirthDate = p.BirthDate;
            this.PatientOrderEntryAlert = p.OrderEntryAlert;

            // Patient client info
            if (p.Client != null)
            {
                // ClientId comes from the patient's own ClientId, but only when Client is loaded;
                // without it ClientId stays 0 and BillingType keeps its enum default.
                this.ClientId = p.ClientId;
                this.ClientCode = p.Client.Code;
                this.ClientName = p.Client.Name;
                this.ClientRating = p.Client.Rating;
                this.ClientOrderEntryAlert = p.Client.OrderEntryAlert;
                this.BillingType = p.Client.DefaultBillTo;
            }

            // Patient room info
            this.Room = p.Room?.Name;

            // Patient unit info
            this.Unit = p.Unit != null ? p.Unit.Name : p.Room?.Unit?.Name;

            // Patient bed info
            this.Bed = p.Bed;

            // Primary Physician info
            this.PrimaryPhysicianId = p.PrimaryPhysicianId;
            // Null when no physician object is loaded, even though PrimaryPhysicianId is copied
            // regardless; the unit name likewise falls back to the room's unit when the patient
            // has none.
            this.PrimaryPhysicianActive = p.PrimaryPhysician?.Active;
            // Empty string rather than null when there is no primary physician.
            this.PrimaryPhysicianFullName = p.PrimaryPhysician != null ? p.PrimaryPhysician.LastName + ", " + p.PrimaryPhysician.FirstName : "";
        }

        #endregion Constructors
    }
}
