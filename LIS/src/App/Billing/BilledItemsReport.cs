using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;

namespace App.Billing
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using Entities = MIVITIX.Core.Domain.Data.Entities;

	/// <summary>
	/// Collects billed CPT codes per item from the orders that ReportBase returns.
	/// </summary>
	internal class BilledItemsReport : ReportBase
	{
		public BilledItemsReport(int organizationId, IRepository<Order> orderRepository) : base(organizationId, orderRepository)
		{
		}

		public BilledItemsReport(BillingEntry applicationUser, IRepository<Order> orderRepository) : base(applicationUser, orderRepository)
		{
		}

		public override List<BillingCodeMap> BuildItems()
		{
			// An entry counts only if it has a CPT code, its invoice has a bill type equal to the
			// current invoice's, and its payer matches. A billed entity carries no modifiers, so
			// no modifier excludes it.
			return this.GetOrders().SelectMany(order =>
				order.BilledEntities.Where(e => e.CptCodeId != null && e.Invoice.BillTypeId != null && e.Invoice.BillTypeId == this.Invoice.BillTypeId && e.Invoice.PayerId == this.Invoice.PayerId)
					.Select(e => new BillingCodeMap { CptCodeId = e.CptCodeId!.Value, ItemId = e.BillableEntity.ItemId(), BillableType = e.BillableEntity.BillableType })).ToList();
		}
	}
}
