/*
 * Maps internal comments on archived adjustments: each belongs to exactly one adjustment,
 * appearing in its InternalComments, and may name an employee.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	internal class AdjustmentInternalCommentMap : LISEntityMap<AdjustmentInternalComment>
	{
		public AdjustmentInternalCommentMap()
		{
			Property(t => t.Origin).IsOptional();

			HasRequired(t => t.Adjustment)
				.WithMany(m => m.InternalComments)
				.HasForeignKey(t => t.AdjustmentId);

			// Optional, so EmployeeId is nullable and a comment without an employee still saves.
			HasOptional(t => t.Employee)
				.WithMany()
				.HasForeignKey(t => t.EmployeeId);
		}
	}
}
