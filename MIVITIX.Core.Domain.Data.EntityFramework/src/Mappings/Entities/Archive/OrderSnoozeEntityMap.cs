/*
 * Maps snooze records so that each one belongs to exactly one order and may name one employee.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class OrderSnoozeEntityMap : LISEntityMap<OrderSnoozeEntity>
	{
		public OrderSnoozeEntityMap()
		{
			// This link is required, so OrderId must point at an existing order, and the order
			// reaches its snoozes through SnoozeEntities.
			HasRequired(t => t.Order).WithMany(t => t.SnoozeEntities).HasForeignKey(t => t.OrderId);
			HasOptional(t => t.Employee).WithMany().HasForeignKey(t => t.EmployeeId);
		}
	}
}
