/*
 * Maps the obsolete Transaction entity to the Transactions table. Status is required, Code is
 * unique, and the links to patient, client, bill type and payer are optional.
 */
using System;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;


namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class TransactionMap : LISEntityMap<Transaction>
    {
        public TransactionMap()
        {
            ToTable("Transactions");

            Property(m => m.Status).IsRequired();

            // The database index rejects a second row with a Code that already exists.
            HasIndex(x => x.Code).IsUnique();

            HasOptional(t => t.Patient).WithMany().HasForeignKey(t => t.PatientId);

            HasOptional(t => t.Client).WithMany().HasForeignKey(t => t.ClientId);

            HasOptional(t => t.BillType).WithMany().HasForeignKey(t => t.BillTypeId);

            HasOptional(t => t.Payer).WithMany().HasForeignKey(t => t.PayerId);

            // Each of these collections gets its own many-to-many link, separate from the single
            // foreign keys above.
            HasMany(t => t.Clients).WithMany();

            HasMany(t => t.Patients).WithMany();

            HasMany(t => t.Payers).WithMany();

        }
    }
}
