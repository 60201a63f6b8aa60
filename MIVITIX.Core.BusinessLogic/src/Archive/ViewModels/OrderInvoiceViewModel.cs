/*
 * Keeps an order's internal comments alongside a second list that records only the comments added
 * through AddOrderInternalComments; Dispose clears and drops both lists.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
    public class OrderInvoiceViewModel : IDisposable
	{
		public OrderInvoiceViewModel()
		{
			AddedOrderInternalComments = new List<OrderInternalComment>();
		}

		public List<OrderInternalComment> OrderInternalComments { get; set; }
		public List<OrderInternalComment> AddedOrderInternalComments { get; set; }

		public void AddOrderInternalComments(OrderInternalComment entity)
		{
			// The constructor does not create OrderInternalComments, so it must be assigned before
			// this call or Add throws a NullReferenceException.
			OrderInternalComments.Add(entity);
			AddedOrderInternalComments.Add(entity);
		}

		public void Dispose()
		{
			if (OrderInternalComments != null)
			{
				OrderInternalComments.Clear();
				OrderInternalComments = null;
			}

			if (AddedOrderInternalComments != null)
			{
				AddedOrderInternalComments.Clear();
				AddedOrderInternalComments = null;
			}
		}

	}
}
