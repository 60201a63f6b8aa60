/*
 * Models a support case: a coded subject with priority, status and two timestamps, a required
 * assignee, an optional creator, client, category and subcategory, caller contact details and two
 * hold flags. Through IDocumentable, ITransactionable and IOnHold it takes part in the shared
 * document, transaction and hold handling. Its many collections tie one case to the orders,
 * requisitions, patients, physicians, salesmen, QC items, documents, transactions and audit
 * entries it concerns. The class holds no logic, and unlike Document it sets no timestamp itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Cases
{
    /// <summary>
    /// Silences the class-coupling analyzer warning, which this class triggers because it
    /// references many entity types.
    /// </summary>
    [SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling", Justification = "<Pending>")]
    public class Case : LISEntity, IDocumentable, ITransactionable, IOnHold
    {
        /// <summary>
        /// Sets nothing, so CreationDate and UpdatedDate stay at DateTime.MinValue until the caller
        /// assigns them.
        /// </summary>
        public Case()
        {
        }

        /// <summary>
        /// Code is optional and limited only by length, with no character pattern as on the billing
        /// codes.
        /// </summary>
        [MaxLength(20)]
        public string Code { get; set; }

        [MaxLength(500)]
        public string Subject { get; set; }

        public string Description { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime UpdatedDate { get; set; }

        public CasePriority Priority { get; set; }

        public CaseStatus Status { get; set; }

        /// <summary>
        /// A non-nullable key, so every case must have an assignee, while CreatedById below may be
        /// null.
        /// </summary>
        public int AssigneeId { get; set; }

        public virtual Employee Assignee { get; set; }

        public int? CreatedById { get; set; }

        public virtual Employee CreatedBy { get; set; }

        public int? ClientId { get; set; }

        public virtual Client Client { get; set; }

        public int? CaseCategoryId { get; set; }

        public virtual CaseCategory CaseCategory { get; set; }

        /// <summary>
        /// Nothing here checks that the subcategory belongs to the chosen CaseCategory.
        /// </summary>
        public int? CaseSubcategoryId { get; set; }

        public virtual CaseSubCategory CaseSubcategory { get; set; }

        [MaxLength(100)]
        public string CallerName { get; set; }

        /// <summary>
        /// Phone and Fax are capped at 15 characters but have no digit pattern, unlike the 10-digit
        /// numbers on BillingPayer.
        /// </summary>
        [MaxLength(15)]
        public string Phone { get; set; }

        [MaxLength(15)]
        public string Fax { get; set; }

        [MaxLength(50)]
        public string Email { get; set; }

        /// <summary>
        /// Extra phone numbers are kept together in one free-text field of up to 200 characters.
        /// </summary>
        [MaxLength(200)]
        public string OthersPhones { get; set; }

        /// <summary>
        /// HoldResult and HoldBilling are independent flags, so either may be set without the
        /// other.
        /// </summary>
        public bool HoldResult { get; set; }

        public bool HoldBilling { get; set; }

        /// <summary>
        /// The collection site and specimen category a case is opened for; DAORequisition.AddCases links a
        /// requisition only to cases that match its own.
        /// </summary>
        public int? CollectionSiteId { get; set; }

        public int? SpecimenCategoryId { get; set; }

        public virtual ICollection<CaseInternalComment> InternalComments { get; set; }

        public virtual ICollection<Contact> Contacts { get; set; }

        public virtual ICollection<Destination> Destinations { get; set; }

        public virtual ICollection<Order> Orders { get; set; }

        public virtual ICollection<Requisition> Requisitions { get; set; }

        public virtual ICollection<StandingOrder> StandingOrders { get; set; }

        public virtual ICollection<Patient> Patients { get; set; }

        public virtual ICollection<Physician> Physicians { get; set; }

        public virtual ICollection<Salesman> Salesmen { get; set; }

        public virtual ICollection<Archive.Transaction> Transactions { get; set; }

        public virtual ICollection<PaymentOnHold> PaymentOnHolds { get; set; }

        public virtual ICollection<Document> Documents { get; set; }

        /// <summary>
        /// Employees the case is shared with, kept apart from the single Assignee and from
        /// CreatedBy.
        /// </summary>
        public virtual ICollection<Employee> SharedEmployees { get; set; }

        public virtual ICollection<Test> Tests { get; set; }

        public virtual ICollection<QCControl> QCControls { get; set; }

        public virtual ICollection<QCLot> QCLots { get; set; }

        public virtual ICollection<AuditEntry> Audits { get; set; }
    }
}
