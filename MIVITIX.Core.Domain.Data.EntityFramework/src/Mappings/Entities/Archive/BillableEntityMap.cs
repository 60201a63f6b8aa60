/*
 * Maps the archived billable entity to BillableEntities, with a database-generated key and an
 * optional order.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	internal class BillableEntityMap : LISEntityMap<BillableEntity>
	{
		public BillableEntityMap()
		{
			ToTable("BillableEntities");
			// The database assigns Id on insert and EF reads it back after saving, so new entities
			// leave it unset.
			Property(t => t.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);

			// OrderId is nullable, so a billable need not belong to an order.
			HasOptional(t => t.Order)
				.WithMany().HasForeignKey(t => t.OrderId);
		}
	}
}
