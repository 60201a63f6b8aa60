using System;
using System.Collections.Generic;
using Enums = MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    /// <summary>
    /// Defines field and methods for many to many DTO orderTest transfer.
    /// </summary>
    [Serializable()]
    public class M2MOrderTestDTO : LISDTO
    {

        /// <summary>
        /// Holds the value for the Level property.
        /// </summary>
        public int Level
        {
            get; set;
        }

        /// <summary>
        /// Determine the status of an order on a test.
        /// </summary>
        public Enums.TestStatus Status
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the CancelledDate property.
        /// </summary>
        public DateTime? CancelledDate
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the Reference Lab Status property
        /// </summary>
        public Enums.ReferenceLab.ReferenceLabStatus ReferenceLabStatus
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the Reference Lab Billing Type property
        /// </summary>
        public Enums.ReferenceLab.TestBillingType ReferenceLabBillingType
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the Canceled Comments property.
        /// </summary>
        public string CanceledComments
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the Entered Manually property.
        /// </summary>
        public bool EnteredManually
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the Cancelled property.
        /// </summary>
        public bool Cancelled
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the Released property.
        /// </summary>
        public bool Released
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the Reviewed property.
        /// </summary>
        public bool Reviewed
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the PreliminaryReleased property.
        /// </summary>
        public bool PreliminaryReleased
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the MarkedForRerun property.
        /// </summary>
        public bool MarkedForRerun
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the BillingLevel property.
        /// </summary>
        public Enums.BillChargeStatus BillingLevel
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the PhysicianId property.
        /// </summary>
        public int? PhysicianId
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the OrderId property.
        /// </summary>
        public int OrderId
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the TestId property.
        /// </summary>
        public int TestId
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the ParentTestId property.
        /// </summary>
        public int? ParentTestId
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the ConfirmatoryMedicationOwnerId property.
        /// </summary>
        public int? ConfirmatoryMedicationOwnerId
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the value for the TestType property.
        /// </summary>
        public Enums.TestType TestType
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the TestCode property.
        /// </summary>
        public string TestCode
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the TestName property.
        /// </summary>
        public string TestName
        {
            get; set;
        }

        /// <summary>
        /// Holds the value for the OrderEntryAlert property.
        /// </summary>
        public string OrderEntryAlert
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the value for the ReferenceLabName property
        /// </summary>
        public string ReferenceLabName
        {
            get; set;
        }

        /// <summary>
        /// Holds the list of document ids associated with the order test.
        /// </summary>
        public virtual IList<int> Documents { get; set; }

        /// <summary>
        /// Get or set the release date
        /// </summary>
        public DateTime? ReleaseDate
        {
            get;
            set;
        }
        /// <summary>
        /// Get or set the Preliminary Released Date
        /// </summary>
        public DateTime? PreliminaryReleasedDate { get; set; }
        /// <summary>
        /// Get or set the ResearchOnly property
        /// </summary>
        public bool ResearchOnly
        {
            get;
            set;
        }
        /// <summary>
        /// Get or set the property FrequencyLimitations
        /// </summary>
        public bool FrequencyLimitations
        {
            get;
            set;
        }

        /// <summary>
        /// Get or set the property PlacerOrderNumber
        /// </summary>
        public string PlacerOrderNumber
        {
            get;
            set;
        }
        /// <summary>
        /// Get or set the property HasAOEs
        /// </summary>
        public bool HasAOEs { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public M2MOrderTestDTO() { }

        /// <summary>
        /// Copies the values of the same-named properties from the given object.
        /// </summary>
        public M2MOrderTestDTO(object param)
        {
            // Every property below is read by name through reflection and assigned through the
            // dynamic binder. If param is null, calling GetType on the null dynamic value throws a
            // RuntimeBinderException before any field is set.
            dynamic source = param;
            // If the source type has no property with the given name, GetProperty returns null and
            // the GetValue call on it throws. Every name used in this constructor must therefore
            // exist on the source type, or construction fails partway with some fields already
            // assigned.
            Id = source.GetType().GetProperty("Id").GetValue(source, null);
            // The value comes back as object and is converted to the target property's type at run
            // time. The conversion must be implicit: a boxed value of the same enum type works,
            // but a boxed int or string does not convert to an enum here and throws.
            Status = source.GetType().GetProperty("Status").GetValue(source, null);
            // ReferenceLabStatus, ReleaseDate, PreliminaryReleasedDate and HasAOEs are never read
            // from the source, so they keep their default values (the first enum value, null, null
            // and false) after this constructor.
            ReferenceLabBillingType = source.GetType().GetProperty("ReferenceLabBillingType").GetValue(source, null);
            CanceledComments = source.GetType().GetProperty("CanceledComments").GetValue(source, null);
            // A null source value cannot be assigned to a non-nullable target such as bool, int or
            // an enum, and throws at run time. Only the int?, DateTime? and string targets accept
            // null.
            EnteredManually = source.GetType().GetProperty("EnteredManually").GetValue(source, null);
            Cancelled = source.GetType().GetProperty("Cancelled").GetValue(source, null);
            Released = source.GetType().GetProperty("Released").GetValue(source, null);
            Reviewed = source.GetType().GetProperty("Reviewed").GetValue(source, null);
            PreliminaryReleased = source.GetType().GetProperty("PreliminaryReleased").GetValue(source, null);
            // A source DateTime or DateTime? converts implicitly to this DateTime? property, and a
            // null value is stored as null.
            CancelledDate = source.GetType().GetProperty("CancelledDate").GetValue(source, null);
            // The conversion of each assignment is checked at run time only. If a source
            // property's type is changed, this line still compiles and fails only when the
            // constructor runs.
            Level = source.GetType().GetProperty("Level").GetValue(source, null);
            MarkedForRerun = source.GetType().GetProperty("MarkedForRerun").GetValue(source, null);
            BillingLevel = source.GetType().GetProperty("BillingLevel").GetValue(source, null);
            Active = source.GetType().GetProperty("Active").GetValue(source, null);
            PhysicianId = source.GetType().GetProperty("PhysicianId").GetValue(source, null);
            OrderId = source.GetType().GetProperty("OrderId").GetValue(source, null);
            TestId = source.GetType().GetProperty("TestId").GetValue(source, null);
            ParentTestId = source.GetType().GetProperty("ParentTestId").GetValue(source, null);
            ConfirmatoryMedicationOwnerId = source.GetType().GetProperty("ConfirmatoryMedicationOwnerId").GetValue(source, null);
            TestType = source.GetType().GetProperty("TestType").GetValue(source, null);
            TestCode = source.GetType().GetProperty("TestCode").GetValue(source, null);
            TestName = source.GetType().GetProperty("TestName").GetValue(source, null);
            ReferenceLabName = source.GetType().GetProperty("ReferenceLabName").GetValue(source, null);
            OrderEntryAlert = source.GetType().GetProperty("OrderEntryAlert").GetValue(source, null);
            FrequencyLimitations = source.GetType().GetProperty("FrequencyLimitations").GetValue(source, null);
            ResearchOnly = source.GetType().GetProperty("ResearchOnly").GetValue(source, null);
            PlacerOrderNumber = source.GetType().GetProperty("PlacerOrderNumber").GetValue(source, null);
            // This stores whatever object the source getter returns. It must be convertible to
            // IList<int>, and null is accepted.
            Documents = source.GetType().GetProperty("Documents").GetValue(source, null);
        }
    }
}
