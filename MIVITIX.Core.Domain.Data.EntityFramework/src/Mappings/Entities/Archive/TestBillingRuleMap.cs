/*
 * Maps the obsolete TestBillingRule entity. It has optional links to a bill type, payer, client
 * and patient, each through a nullable foreign key with no collection on the other side, plus a
 * many-to-many Tests collection.
 */
using System;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;


namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class TestBillingRuleMap : LISEntityMap<TestBillingRule>
    {
        public TestBillingRuleMap()
        {
            HasOptional(t => t.BillType).WithMany().HasForeignKey(t => t.BillTypeId);

            HasOptional(t => t.Payer).WithMany().HasForeignKey(t => t.PayerId);

            HasOptional(t => t.Client).WithMany().HasForeignKey(t => t.ClientId);

            HasOptional(t => t.Patient).WithMany().HasForeignKey(t => t.PatientId);

            HasMany(t => t.Tests).WithMany();
        }
    }
}
