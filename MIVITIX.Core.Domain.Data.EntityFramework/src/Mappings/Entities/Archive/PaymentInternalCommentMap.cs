/*
 * Maps internal comments attached to a payment, each with an optional author employee.
 */
using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class PaymentInternalCommentMap : LISEntityMap<PaymentInternalComment>
	{
		public PaymentInternalCommentMap()
		{
			// Origin becomes a nullable column, so a comment can be saved without one.
			Property(t => t.Origin).IsOptional();
			// A comment cannot exist without its payment, and the payment lists its comments in
			// InternalComments.
			HasRequired(t => t.Payment).WithMany(m => m.InternalComments).HasForeignKey(t => t.PaymentId);
			HasOptional(t => t.Employee).WithMany().HasForeignKey(t => t.EmployeeId);
		}
	}
}
