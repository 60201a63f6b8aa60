/*
 * Maps Case to a required assignee and optional links to client, creator, category and
 * subcategory, plus many-to-many links to orders, patients, employees, tests, QC items and more.
 * Links declared with WithMany() can only be navigated from the case.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Cases
{
    internal class CaseMap : LISEntityMap<Case>
    {
        public CaseMap()
        {
            // Priority and Status may stay null, so a case can exist without either.
            Property(t => t.Priority).IsOptional();
            Property(t => t.Status).IsOptional();
            // Every case needs an assignee. Cascade is off, so an employee who still has assigned
            // cases can't be deleted.
            HasRequired(t => t.Assignee).WithMany(m => m.AssigneeCases).HasForeignKey(t => t.AssigneeId).WillCascadeOnDelete(false);
            HasOptional(t => t.Client).WithMany().HasForeignKey(t => t.ClientId);
            HasOptional(t => t.CreatedBy).WithMany(m => m.CreatedCases).HasForeignKey(t => t.CreatedById).WillCascadeOnDelete(false);
            HasOptional(t => t.CaseSubcategory).WithMany(m => m.Cases).HasForeignKey(t => t.CaseSubcategoryId);
            HasOptional(t => t.CaseCategory).WithMany(m => m.Cases).HasForeignKey(t => t.CaseCategoryId);
            // No Map call is given, so these join tables get EF's conventional table and key
            // column names.
            HasMany(t => t.Destinations).WithMany();
            HasMany(t => t.Contacts).WithMany();
            HasMany(t => t.Orders).WithMany(m => m.Cases);
            HasMany(t => t.Requisitions).WithMany(m => m.Cases);
            HasMany(t => t.StandingOrders).WithMany(m => m.Cases);
            HasMany(t => t.Patients).WithMany(m => m.Cases);
            HasMany(t => t.Physicians).WithMany(m => m.Cases);
            HasMany(t => t.Salesmen).WithMany(m => m.Cases);
            HasMany(t => t.Transactions).WithMany(m => m.Cases);
            HasMany(t => t.SharedEmployees).WithMany(m => m.SharedCases);
            HasMany(t => t.Tests).WithMany();
            HasMany(t => t.PaymentOnHolds).WithMany();
            HasMany(t => t.QCControls).WithMany();
            HasMany(t => t.QCLots).WithMany();
            
            // Audit entries reach their cases through AuditCases, and this join table is named
            // explicitly instead of by convention.
            HasMany(x => x.Audits).WithMany(x => x.AuditCases).Map(x => { x.ToTable("CaseAuditEntries"); });
            
            HasIndex(x => x.Code).IsUnique();
            // Non-unique indexes that serve queries filtering cases by hold flags and status.
            HasIndex(x => x.HoldBilling);
            HasIndex(x => x.HoldResult);
            HasIndex(x => x.Status);
        }
    }
}
