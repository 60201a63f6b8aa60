/*
 * Describes a stored document: name, tags, description, size, type, creator, export flags and a
 * Guid DocumentId held apart from the entity key. Where the file is kept is recorded in
 * ServiceProviderMetadata rows, each one a subclass for a storage provider. The collections link a
 * document to the kinds of records it can be attached to, from patients and clients to QC items,
 * custom reports and ordered tests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Documents
{
    [SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling", Justification = "<Pending>")]
    public class Document : LISEntity, ITransactionable
    {
        /// <summary>
        /// Stamps CreationDate with the current UTC time whenever an instance is built; when Entity
        /// Framework loads a stored row, the saved value is assigned after construction and
        /// replaces it.
        /// </summary>
        public Document()
        {
            CreationDate = DateTime.UtcNow;
        }

        [MaxLength(500)]
        public string Name { get; set; }

        [MaxLength(1000)]
        public string Tags { get; set; }

        public DateTime CreationDate { get; set; }

        public string Description { get; set; }

        public bool WebAccess { get; set; }

        /// <summary>
        /// A long, so sizes above int.MaxValue fit.
        /// </summary>
        public long Size { get; set; }

        public int? CreatedById { get; set; }

        public virtual Employee CreatedBy { get; set; }

        /// <summary>
        /// These two flags separately allow the document to be exported with HL7 files and with HL7
        /// orders.
        /// </summary>
        public bool AllowExportOnHl7Files { get; set; }

        public bool AllowExportOnHl7Orders { get; set; }

        /// <summary>
        /// The constructor does not set this, so callers must assign it.
        /// </summary>
        public Guid DocumentId { get; set; }

        public DocumentType Type { get; set; }

        public bool LabResults { get; set; }

        public virtual ICollection<Comments.DocumentInternalComment> InternalComments { get; set; }

        public virtual ICollection<Patient> Patients { get; set; }

        public virtual ICollection<Client> Clients { get; set; }

        public virtual ICollection<Cases.Case> Cases { get; set; }

        public virtual ICollection<Order> Orders { get; set; }

        public virtual ICollection<Requisition> Requisitions { get; set; }

        public virtual ICollection<StandingOrder> StandingOrders { get; set; }

        public virtual ICollection<Archive.Transaction> Transactions { get; set; }

        public virtual ICollection<QCControl> QCControls { get; set; }

        public virtual ICollection<QCLot> QCLots { get; set; }

        public virtual ICollection<CustomReport> CustomReports { get; set; }

        public virtual ICollection<M2MOrderTest> OrderTests { get; set; }

        public virtual ICollection<RequisitionTest> RequisitionTests { get; set; }

        /// <summary>
        /// Storage location records: each row names its provider and points back here through
        /// ParentDocumentId.
        /// </summary>
        public virtual ICollection<DocumentServiceProviderMetadata> ServiceProviderMetadata { get; set; }

        public virtual ICollection<AuditEntry> Audits { get; set; }
    }
}
