/*
 * Configures how Order is stored and related to other entities through fluent Entity Framework
 * calls, all made once in the constructor. It marks which scalar columns may be null and which are
 * required, then wires each navigation to its foreign key or join table. Cascade delete is set
 * explicitly on several child collections, so what a delete of an Order removes or blocks depends
 * on the settings below. The constructor closes by declaring indexes on the columns the rest of
 * the program presumably filters by, with one unique index on CodeValue.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry
{
    internal class OrderMap : LISEntityMap<Order>
    {
        public OrderMap()
        {
            // The date and time columns below are nullable, so an order can be saved before it is
            // collected, received, reported, billed or released.
            Property(c => c.CollectionDate)
                .IsOptional();
            Property(c => c.ReceivedDate)
                .IsOptional();
            Property(c => c.InjuryDate)
                .IsOptional();
            Property(c => c.Reported)
                .IsOptional();
            Property(c => c.MicroLockTime)
                .IsOptional();
            Property(c => c.BillDate)
                .IsOptional();
            Property(c => c.ReleasedDate)
                .IsOptional();
            Property(c => c.CodeSeed)
                .IsOptional();
            // CodeValue must be non-null and, through the unique index at the end of the
            // constructor, distinct across all orders; a duplicate fails on insert at the
            // database.
            Property(c => c.CodeValue).IsRequired();

            // WithMany() without an argument means the referenced type has no collection of
            // orders, and HasOptional makes the key column nullable, so an order can exist without
            // a collector.
            HasOptional(o => o.CollectedBy)
                .WithMany()
                .HasForeignKey(o => o.CollectedById);

            HasOptional(o => o.Employer)
                .WithMany()
                .HasForeignKey(s => s.EmployerId);

            HasOptional(o => o.Attorney)
                .WithMany()
                .HasForeignKey(o => o.AttorneyId);

            HasOptional(o => o.RelatedEntry)
                .WithMany()
                .HasForeignKey(o => o.RelatedEntryId);

            HasOptional(o => o.ResultsLockEmployee)
                .WithMany()
                .HasForeignKey(o => o.ResultsLockEmployeeId);

            HasOptional(o => o.MicrobiologyLockEmployee)
                .WithMany()
                .HasForeignKey(o => o.MicrobiologyLockEmployeeId);

            HasOptional(o => o.BillLockEmployee)
                .WithMany()
                .HasForeignKey(o => o.BillLockEmployeeId);     
          

            // Cascade is turned off here, so deleting billing information that an order still
            // points to is rejected by the database instead of removing the order.
            HasOptional(m => m.PrimaryBillingInformation)
                .WithMany()
                .HasForeignKey(m => m.PrimaryBillingInformationId)
                .WillCascadeOnDelete(false);

            // The join table pairs OrderId, the Order side, with CollectionsiteId, the site side;
            // with no inverse navigation, links are only managed from the order.
            HasMany(t => t.CollectionSites)
                .WithMany()
                .Map(m =>
                {
                    m.ToTable("CollectionSite_Order_BL_Many");
                    m.MapLeftKey("OrderId");
                    m.MapRightKey("CollectionsiteId");
                });

            // Physicians and Physician.Orders are two views of one join table, so adding a link
            // from either side writes the same row.
            HasMany(t => t.Physicians)
                .WithMany(m => m.Orders)
                .Map(m =>
                {
                    m.ToTable("OrdEnt_Orders_Physicians_Many");
                    m.MapLeftKey("orderId");
                    m.MapRightKey("OrdEntPhysicianId");
                });

            HasMany(t => t.CancellationReasons)
                .WithMany()
                .Map(m =>
                {
                    m.ToTable("OrdEnt_Orders_CancellationReasons_Many");
                    m.MapLeftKey("orderId");
                    m.MapRightKey("OrdEntCancellationReasonId");
                });


            HasMany(t => t.PrefixesPathology)
                .WithMany(m => m.Orders)
                .Map(m =>
                {
                    m.ToTable("OrdEnt_Orders_PathPrefix_Many");
                    m.MapLeftKey("OrderId");
                    m.MapRightKey("PathologyPrefixId");
                });

            // Transmissions need an order, and cascade is off, so deleting an order that still has
            // transmissions fails with a foreign key violation until they are removed first.
            HasMany(o => o.Transmissions)
                .WithRequired(t => t.Order)
                .HasForeignKey(t => t.OrderId)
                .WillCascadeOnDelete(false);
           
            // WithOptional makes OrderId nullable on billed entities, so they can exist without an
            // order.
            HasMany(o => o.BilledEntities)
                .WithOptional(m => m.Order)
                .HasForeignKey(m => m.OrderId)
                .WillCascadeOnDelete(false);
            
            HasMany(o => o.BilledEntitiesFree)
                .WithRequired(m => m.Order)
                .HasForeignKey(m => m.OrderId)
                .WillCascadeOnDelete(false);
         
            HasMany(m => m.InvoiceDatas)
                .WithRequired(m => m.Order)
                .HasForeignKey(m => m.OrderId)
                .WillCascadeOnDelete(false);

            // Answers are the one collection here with cascade explicitly turned on: deleting an
            // order deletes its answers in the database.
            HasMany(m => m.Answers)
                .WithRequired(m => m.Order)
                .HasForeignKey(m => m.OrderId)
                .WillCascadeOnDelete(true);

            // Cascade is left to convention for this required relationship; Entity Framework's
            // default turns it on for required relationships unless that convention is removed.
            HasMany(x => x.AdditionalFees)
                .WithRequired(x => x.Order)
                .HasForeignKey(x => x.OrderId);

            HasMany(x => x.TravelFees)
                .WithRequired(x => x.Order)
                .HasForeignKey(x => x.OrderId);

            HasMany(x => x.ForeignRequisitionIdentifiers)
                .WithOptional(x => x.Order)
                .HasForeignKey(x => x.OrderId)
                .WillCascadeOnDelete(false);

            HasMany(m => m.TestTypeAnswers)
                .WithRequired(m => m.Order)
                .HasForeignKey(m => m.OrderId);

            HasOptional(t => t.AccidentState)
                .WithMany()
                .HasForeignKey(t => t.AccidentStateId);

            // The patient's first and last names are required, so saving an order with either null
            // fails validation before reaching the database.
            Property(s => s.PatientFirstName)
                .IsRequired();

            Property(s => s.PatientLastName)
                .IsRequired();

            // Every order must reference an existing client; with cascade off, that client cannot
            // be deleted while orders still point to it.
            HasRequired(s => s.PatientClient)
                .WithMany()
                .HasForeignKey(s => s.PatientClientId)
                .WillCascadeOnDelete(false);

            HasOptional(s => s.PatientRoom)
                .WithMany()
                .HasForeignKey(s => s.PatientRoomId);

            HasOptional(s => s.PatientPrimaryPhysician)
                .WithMany()
                .HasForeignKey(s => s.PatientPrimaryPhysicianId);

            HasOptional(s => s.PatientZipCode)
                .WithMany()
                .HasForeignKey(s => s.PatientZipCodeId);

            HasOptional(s => s.PatientCity)
                .WithMany()
                .HasForeignKey(s => s.PatientCityId);

            HasOptional(s => s.PatientState)
                .WithMany()
                .HasForeignKey(s => s.PatientStateId);

            HasOptional(s => s.PatientCountry)
                .WithMany()
                .HasForeignKey(s => s.PatientCountryId);

            HasOptional(o => o.PatientUnit)
                .WithMany()
                .HasForeignKey(o => o.PatientUnitId);
            
            HasMany(x => x.BillingDiagnoses)
                .WithRequired(x => x.Order)
                .HasForeignKey(x => x.OrderId);

            // Apart from CodeValue, these indexes are non-unique: they speed up filtering and
            // sorting on these columns and allow repeated values, at some cost to every insert and
            // update.
            HasIndex(m => m.CodeValue).IsUnique();
            HasIndex(m => m.CollectionDate);
            HasIndex(m => m.CreationDate);
            HasIndex(m => m.CreatedDate);
            HasIndex(m => m.PatientGender);
            HasIndex(m => m.OrderDate);
            HasIndex(m => m.BillingInfoType);
            HasIndex(m => m.BillingUnits);
            HasIndex(m => m.Active);
            HasIndex(m => m.ReceivedDate);
            HasIndex(m => m.HasPendingResults);
            HasIndex(m => m.RebillingLevel);
            HasIndex(m => m.HasWaivedCharges);
        }
    }
}
