/*
 * Configures how documents relate to the rest of the data model: an optional creator, many-to-many
 * links to several kinds of records, an audit-entry join with its own table name, and dependent
 * service-provider metadata rows. Each many-to-many names the Documents collection on the other
 * entity, so both navigations describe one relationship and share one join table.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Entities.Reports;
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Documents
{
    // ReSharper disable once UnusedType.Global
    internal class DocumentMap :
   LISEntityMap<Document>
    {
        /// <summary>
        /// CreatedBy is optional and has no inverse collection, so a document may exist without a
        /// creator and the creator side keeps no list of documents.
        /// </summary>
        public DocumentMap() : base()
        {

            // Relationships
            this.HasOptional(t => t.CreatedBy)
           .WithMany()
           .HasForeignKey(t => t.CreatedById);

            this.HasMany(t => t.Patients)
                .WithMany(m=>m.Documents);

            this.HasMany(t => t.Clients)
                .WithMany(m => m.Documents);

            this.HasMany(t => t.Cases)
                .WithMany(m => m.Documents);

            this.HasMany(t => t.Orders)
                .WithMany(m => m.Documents);


            this.HasMany(t => t.Requisitions)
                .WithMany(m => m.Documents);

            this.HasMany(t => t.StandingOrders)
                .WithMany(m => m.Documents);

            this.HasMany(t => t.Transactions)
                .WithMany(m => m.Documents);

            this.HasMany(t => t.QCControls)
                .WithMany(m => m.Documents);

            this.HasMany(t => t.QCLots)
                .WithMany(m => m.Documents);

            this.HasMany(t => t.CustomReports)
                .WithMany(m => m.Documents);

            // Audit links are the only join here with an explicit table name,
            // DocumentAuditEntries; the other joins keep the default naming.
            this.HasMany(x => x.Audits)
                .WithMany(x => x.AuditDocuments)
                .Map(x =>
                {
                    x.ToTable("DocumentAuditEntries");
                });

            // Metadata rows cannot exist without a parent document, and cascade delete removes
            // them in the database when their Document is deleted.
            this.HasMany(m => m.ServiceProviderMetadata)
        .WithRequired(m => m.ParentDocument)
        .HasForeignKey(m => m.ParentDocumentId)
        .WillCascadeOnDelete(true);


        }
    }
}
