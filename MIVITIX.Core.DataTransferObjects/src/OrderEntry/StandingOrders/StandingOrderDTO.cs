namespace MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders
{
    using MIVITIX.Core.Domain.Data.ComplexTypes;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
    using MIVITIX.Core.Shared.Enums;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// A recurring standing order, with the patient's details flattened onto it so that lists need
    /// no second lookup.
    /// </summary>
    public class StandingOrderDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets LastCancelDate.
        /// </summary>
        public DateTime? LastCancelDate { get; set; }

        /// <summary>
        /// Gets or sets RequisitionComments.
        /// </summary>
        public string RequisitionComments { get; set; }

        /// <summary>
        /// Gets or sets SpecimenComments.
        /// </summary>
        public string SpecimenComments { get; set; }

        /// <summary>
        /// Gets or sets Status.
        /// </summary>
        public StandingOrderStatus Status { get; set; }

        /// <summary>
        /// Gets or sets SendNotification.
        /// </summary>
        public bool SendNotification { get; set; }

        /// <summary>
        /// A read-only grid column that is the inverse of DoNotPool: "YES" when pooling is allowed,
        /// blank otherwise.
        /// </summary>
        public string PoolDisplay
        {
            get
            {
                // A false DoNotPool means pooled, so the blank and "YES" cases are the reverse of
                // NotificationDisplay.
                if (this.DoNotPool)
                {
                    return string.Empty;
                }
                else
                {
                    return "YES";
                }
            }
        }

        /// <summary>
        /// A read-only grid column: "YES" when SendNotification is set, blank otherwise.
        /// </summary>
        public string NotificationDisplay
        {
            get
            {
                if (this.SendNotification)
                {
                    return "YES";
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets DoNotPool.
        /// </summary>
        public bool DoNotPool { get; set; }

        /// <summary>
        /// Gets or sets PatientId.
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// Gets or sets PhysicianId.
        /// </summary>
        public int? PhysicianId { get; set; }

        /// <summary>
        /// Gets or sets PhysicianName.
        /// </summary>
        public string PhysicianName { get; set; }

        /// <summary>
        /// Gets or sets Schedule.
        /// </summary>
        public StandingOrderRecurrence Schedule { get; set; }

        /// <summary>
        /// Gets or sets SchedulerId.
        /// </summary>
        public int? SchedulerId { get; set; }

        /// <summary>
        /// Gets or sets ScheduleStartDate.
        /// </summary>
        public DateTime? ScheduleStartDate { get; set; }

        /// <summary>
        /// Gets or sets ScheduleEndDate.
        /// </summary>
        public DateTime? ScheduleEndDate { get; set; }

        /// <summary>
        /// Gets or sets TestId.
        /// </summary>
        public int? TestId { get; set; }

        /// <summary>
        /// Gets or sets TestCode.
        /// </summary>
        public string TestCode { get; set; }

        /// <summary>
        /// Gets or sets TestName.
        /// </summary>
        public string TestName { get; set; }

        // Navigations
        /// <summary>
        /// Gets or sets InternalComments.
        /// </summary>
        public List<StandingOrderInternalCommentDTO> InternalComments { get; set; }

        /// <summary>
        /// Gets or sets AdditionalCopies.
        /// </summary>
        public List<StandingOrderAdditionalCopyDTO> AdditionalCopies { get; set; }

        /// <summary>
        /// Gets or sets a list of Case Ids associated with the Standing Order.
        /// </summary>
        public List<int> Cases { get; set; }

        /// <summary>
        /// Gets or sets a list of Document Ids associated with the Standing Order.
        /// </summary>
        public List<int> Documents { get; set; }

        /// <summary>
        /// Gets or sets patient firstName.
        /// </summary>
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Gets or sets patient middleName.
        /// </summary>
        public string PatientMiddleName { get; set; }

        /// <summary>
        /// Gets or sets patient lastName.
        /// </summary>
        public string PatientLastName { get; set; }

        /// <summary>
        /// Gets or sets patient birthDate.
        /// </summary>
        public DateTime? PatientBirthDate { get; set; }

        /// <summary>
        /// Gets or sets patient gender.
        /// </summary>
        public string PatientGender { get; set; }

        /// <summary>
        /// Gets or sets patient medicalRecordId.
        /// </summary>
        public string PatientMedicalRecordId { get; set; }

        /// <summary>
        /// Gets or sets patient civilStatus.
        /// </summary>
        public string PatientCivilStatus { get; set; }

        /// <summary>
        /// Gets or sets patient bed.
        /// </summary>
        public string PatientBed { get; set; }

        /// <summary>
        /// Gets or sets patient address.
        /// </summary>
        public string PatientAddress { get; set; }

        /// <summary>
        /// Gets or sets LastStatus.
        /// </summary>
        public StandingOrderStatus LastStatus { get; set; }

        /// <summary>
        /// Gets or sets ClientId.
        /// </summary>
        public int PatientClientId { get; set; }

        /// <summary>
        /// Gets or sets ClientName.
        /// </summary>
        public string PatientClientName { get; set; }

        /// <summary>
        /// Gets or sets RoomId.
        /// </summary>
        public int? PatientRoomId { get; set; }

        /// <summary>
        /// Gets or sets UnitId.
        /// </summary>
        public int? PatientUnitId { get; set; }

        /// <summary>
        /// Gets or sets UnitName.
        /// </summary>
        public string PatientUnitName { get; set; }

        /// <summary>
        /// Gets or sets PrimaryPhysicianId.
        /// </summary>
        public int? PatientPrimaryPhysicianId { get; set; }

        /// <summary>
        /// Gets or sets ZipCodeId.
        /// </summary>
        public int? PatientZipCodeId { get; set; }

        /// <summary>
        /// Gets or sets ZipCodeExtra.
        /// </summary>
        public string PatientZipCodeExtra { get; set; }

        /// <summary>
        /// Gets or sets CityId.
        /// </summary>
        public int? PatientCityId { get; set; }

        /// <summary>
        /// Gets or sets StateId.
        /// </summary>
        public int? PatientStateId { get; set; }

        /// <summary>
        /// Gets or sets CountryId.
        /// </summary>
        public int? PatientCountryId { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string Edit { get; set; }
    }
}
