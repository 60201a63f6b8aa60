namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
	using global::System;
	using global::System.ComponentModel.DataAnnotations;
	using MIVITIX.Core.Shared.Enums;
	using MIVITIX.Core.Shared.Enums.ReferenceLab;

    /// <summary>
    /// DTO that represents a view record
    /// </summary>
    public class RequisitionViewDTO : LISDTO
    {
        #region Properties

        public string Code { get; set; }

        public string Priority { get; set; }

        public DateTime OrderDate { get; set; }

        public DateTime? CollectionDate { get; set; }

        public DateTime? ReceivedDate { get; set; }

        /// <summary>
        /// Indicates if the requisition is to Bill Patient or Insurance or Client
        /// </summary>
        public BillingType BillTo { get; set; }

        /// <summary>
        /// Indicates what's the actual status of the Requisition,
        /// this field is used to filter whenever is STAT or REJECTED
        /// </summary>
        public RequisitionStatus Status { get; set; }

        /// <summary>
        /// Indicates what's the actual status of the Requisition,
        /// </summary>
        public OrderRequisitionStatus RequisitionStatusJob { get; set; }

        #endregion Properties

        #region Patient Properties
        /// <summary>
        /// Patient unique identifier
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// Patient last name
        /// </summary>
        public string PatientLastName { get; set; }

        /// <summary>
        /// Patient middle name
        /// </summary>
        public string PatientMiddleName { get; set; }

        /// <summary>
        /// Patient first name
        /// </summary>
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Patient birthday
        /// </summary>
        public DateTime? PatientBirthDate { get; set; }

        /// <summary>
        /// Patient address
        /// </summary>
        public string PatientAddress { get; set; }

        /// <summary>
        /// Patient city
        /// </summary>
        public int? PatientCityId { get; set; }
        public string PatientCity { get; set; }

        /// <summary>
        /// Patient state
        /// </summary>
        public int? PatientStateId { get; set; }
        public string PatientState { get; set; }

        /// <summary>
        /// Patient zipcode
        /// </summary>
        public int? PatientZipCodeId { get; set; }
        public string PatientZipCode { get; set; }
        public string PatientZipCodeExtra { get; set; }


        /// <summary>
        /// Patient gender
        /// </summary>
        public string PatientGender { get; set; }
        #endregion

        #region Room/Bed properties
        public string Bed { get; set; }

        public string Room { get; set; }

        /// <summary>
        /// Joins room and bed with a dash; a single missing part still yields the dash, e.g. Room
        /// "12" and no Bed gives "12-".
        /// </summary>
        public string RoomBed
        {
            get
            {
                // Only when both parts are null or empty is the result empty instead of a lone
                // "-".
                if (string.IsNullOrEmpty(Room) && string.IsNullOrEmpty(Bed))
                {
                    return string.Empty;
                }

                return Room + "-" + Bed;
            }
        }
        #endregion

        #region Client properties
        /// <summary>
        /// Client unique identifier
        /// </summary>
        public int ClientId { get; set; }
        public string Client { get; set; }

        /// <summary>
        /// Unit unique identifier
        /// </summary>
        public int? UnitId { get; set; }
        public string Unit { get; set; }
        #endregion

        #region Tests
        /// <summary>
        /// Test names(s) associated to this requisition
        /// </summary>
        public string TestNames { get; set; }

        /// <summary>
        /// Tags, test names, cancellation reasons, employees and physicians arrive as single
        /// display strings, not lists.
        /// </summary>
        public string Tags { get; set; }
        #endregion

        #region Collection information
        public int? CollectedById { get; set; }

        public string CollectedBy { get; set; }

        /// <summary>
        /// Read-only alias of CollectionDate, so it shows the same date and time value and is null
        /// when CollectionDate is null.
        /// </summary>
        public DateTime? CollectionTime { get { return CollectionDate; }  }

        public ClinicalInfo? Fasting { get; set; }

        #endregion

        #region Custom Properties
        /// <summary>
        /// All cancellation reasons for this requisition
        /// </summary>
        public string CancellationReasons { get; set; }

        /// <summary>
        /// Employees of this requisition
        /// </summary>
        public string Employees { get; set; }
        #endregion

        #region Physician
        /// <summary>
        /// One string for all physicians of the requisition, shaped for a list view.
        /// </summary>
        public string RequisitionPhysicians { get; set; }
        #endregion

        public string PatientCode { get; set; }

        #region Eligibility Status
        /// <summary>
        /// Null when no eligibility status is held for the requisition.
        /// </summary>
        public EligibilityProcessingStatus? EligibilityCheckStatus { get; set; }

        #endregion Eligibility Status

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int AccessionNumber { get; set; }
    }
}
