/*
 * Gives billing order-volume reports a disposable service over the order-volume DAO, which the
 * constructor creates and Dispose releases. GridProjection returns the DAO's function that turns
 * vwBillingOrders queries into OrderVolumeDTO queries. GetValidPivotOrder returns the DAO's query
 * for a date range, so callers can apply that projection to it.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Reports.Volume;
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class OrderVolumeService : IDisposable
    {
        private readonly IDAOOrderVolume _dao;

        public OrderVolumeService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOOrderVolume(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public Func<IQueryable<vwBillingOrders>, IQueryable<OrderVolumeDTO>> GridProjection()
        {
            return _dao.GridProjection();
        }

        public IQueryable<vwBillingOrders> GetValidPivotOrder(DateTime? startDate, DateTime? endDate)
        {
            return _dao.GetValidPivotOrder(startDate, endDate);
        }
    }
}
