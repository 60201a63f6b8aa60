  /*
   * Configures how Requisition is stored through the Entity Framework fluent API. Scalar columns
   * are marked optional or required. Lookup references become nullable foreign keys, while the
   * patient client is required. Child collections get explicit delete behaviour, and unowned
   * collections get join tables. Indexes back the usual filter columns, with CodeValue held
   * unique.
   */
  using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
  using MIVITIX.Core.Shared.Enums;
  using System.Data.Entity.ModelConfiguration.Conventions;

  namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Requisitions
  {
      internal class RequisitionMap : LISEntityMap<Requisition>
      {
          public RequisitionMap()
          {
              // These four columns accept null, so a requisition can be saved without them,
              // whereas CodeValue must be set on every row.
              Property(c => c.ReceivedDate).IsOptional();
              Property(c => c.InjuryDate).IsOptional();
              Property(c => c.Reported).IsOptional();
              Property(c => c.CodeSeed).IsOptional();
              Property(c => c.CodeValue).IsRequired();
              // The generic overload maps the ABNStatus enum with default settings, so it is
              // stored as its underlying integer value.
              Property<ABNStatus>(c => c.ABNStatus);

              // Each HasOptional plus empty WithMany pair gives a nullable foreign key with no
              // back-collection on the referenced entity.
              HasOptional(o => o.CollectedBy).WithMany().HasForeignKey(o => o.CollectedById);
              HasOptional(o => o.Employer).WithMany().HasForeignKey(s => s.EmployerId);
              HasOptional(o => o.RequisitionType).WithMany().HasForeignKey(s => s.RequisitionTypeId);
              HasOptional(o => o.Attorney).WithMany().HasForeignKey(o => o.AttorneyId);
              HasOptional(o => o.MultipleOrdersLockEmployee).WithMany().HasForeignKey(o => o.MultipleOrdersLockEmployeeId);
              // Cascade is switched off here, so deleting billing information never deletes
              // requisitions that point at it.
              HasOptional(m => m.PrimaryBillingInformation).WithMany().HasForeignKey(m => m.PrimaryBillingInformationId).WillCascadeOnDelete(false);
              HasOptional(m => m.RelatedEntry).WithMany().HasForeignKey(m => m.RelatedEntryId);

              // No cascade setting is given, so delete behaviour for diagnoses follows whatever
              // conventions are in effect.
              HasMany(x => x.BillingDiagnoses).WithRequired(x => x.Requisition).HasForeignKey(x => x.RequisitionId);
              // An empty WithMany makes Entity Framework create a join table with no inverse
              // collection, whereas Physicians below is two-way through Requisitions.
              HasMany(t => t.CollectionSites).WithMany();
              HasMany(t => t.Physicians).WithMany(m => m.Requisitions);
              HasMany(t => t.CancellationReasons).WithMany();
              HasMany(t => t.PrefixesPathology).WithMany();
              // Answers cannot exist without their requisition, so deleting a requisition also
              // deletes its answers.
              HasMany(m => m.Answers).WithRequired(m => m.Requisition).HasForeignKey(m => m.RequisitionId).WillCascadeOnDelete(true);
              // The link is optional and cascade is off, so deleting a requisition does not delete
              // its foreign identifiers.
              HasMany(x => x.ForeignRequisitionIdentifiers).WithOptional(x => x.Requisition).HasForeignKey(x => x.RequisitionId).WillCascadeOnDelete(false);

              // The patient's names are copied onto the requisition itself and may not be null.
              Property(s => s.PatientFirstName).IsRequired();
              Property(s => s.PatientLastName).IsRequired();

              // Every requisition needs a PatientClientId, and deleting that patient-client record
              // will not cascade to requisitions.
              HasRequired(s => s.PatientClient).WithMany().HasForeignKey(s => s.PatientClientId).WillCascadeOnDelete(false);
              HasOptional(s => s.PatientRoom).WithMany().HasForeignKey(s => s.PatientRoomId);
              HasOptional(s => s.PatientPrimaryPhysician).WithMany().HasForeignKey(s => s.PatientPrimaryPhysicianId);
              HasOptional(s => s.PatientZipCode).WithMany().HasForeignKey(s => s.PatientZipCodeId);
              HasOptional(s => s.PatientCity).WithMany().HasForeignKey(s => s.PatientCityId);
              HasOptional(s => s.PatientState).WithMany().HasForeignKey(s => s.PatientStateId);
              HasOptional(s => s.PatientCountry).WithMany().HasForeignKey(s => s.PatientCountryId);
              HasOptional(o => o.PatientUnit).WithMany().HasForeignKey(o => o.PatientUnitId);
              HasOptional(t => t.AccidentState).WithMany().HasForeignKey(t => t.AccidentStateId);

              // Unlike Answers, no cascade setting is given here.
              HasMany(m => m.TestTypeAnswers).WithRequired(m => m.Requisition).HasForeignKey(m => m.RequisitionId);

              // Together with IsRequired, this makes every row carry a distinct non-null
              // CodeValue, and a duplicate is rejected by the database on save.
              HasIndex(m => m.CodeValue).IsUnique();
              // The remaining indexes are non-unique and only speed up lookups.
              HasIndex(m => m.Priority);
              HasIndex(m => m.CollectionDate);
              HasIndex(m => m.PatientBed);
              HasIndex(m => m.Status);
              HasIndex(m => m.CreationDate);
              HasIndex(m => m.PatientGender);
              HasIndex(m => m.OrderDate);
              HasIndex(m => m.BillingInfoType);
              HasIndex(m => m.BillingUnits);
              HasIndex(m => m.ReceivedDate);
              HasIndex(t => t.Active);
          }
      }
  }
