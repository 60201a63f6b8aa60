/*
 * Supports the order-volume report: GetValidPivotOrder yields a composable vwBillingOrders query
 * with optional date bounds, and GridProjection maps such a query to OrderVolumeDTO rows.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace MIVITIX.Core.Domain.Services.Billing.Reports.Volume
{
	public interface IDAOOrderVolume : IDisposable
	{
		Func<IQueryable<vwBillingOrders>, IQueryable<OrderVolumeDTO>> GridProjection();

		IQueryable<vwBillingOrders> GetValidPivotOrder(DateTime? startDate, DateTime? endDate);
	}
}
