using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Billing.Reports.Volume
{
    public class DAOOrderVolume : DAO<Order>, IDAOOrderVolume
    {
        public DAOOrderVolume(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// One pivot row per billing order row, counted as one, with its order date split into month, year,
        /// quarter and week of the year.
        /// </summary>
        public Func<IQueryable<vwBillingOrders>, IQueryable<OrderVolumeDTO>> GridProjection()
        {
            return data => data.Select(x => new OrderVolumeDTO
            {
                Id = x.Id,
                Active = x.Active,
                OrderCode = x.OrderCode,
                OrderDate = x.OrderDate,
                OrderCollectionDate = x.OrderCollectionDate,
                OrderReceivedDate = x.OrderReceivedDate,
                OrderBillTo = x.OrderBillTo,
                OrderStatus = x.OrderStatus,
                OrderBillingStatus = x.OrderBillingStatus,
                OrderStatusJob = x.OrderStatusJob,
                PatientId = x.PatientId,
                PatientLastName = x.PatientLastName,
                PatientMiddleName = x.PatientMiddleName,
                PatientFirstName = x.PatientFirstName,
                PatientDoB = x.PatientDoB,
                Bed = x.Bed,
                Room = x.Room,
                ClientId = x.ClientId,
                Client = x.Client,
                UnitId = x.UnitId,
                Unit = x.Unit,
                M2MOrderBillingPosition = x.M2MOrderBillingPosition,
                BillTypeId = x.BillTypeId,
                BillType = x.BillType,
                PayerId = x.PayerId,
                Payer = x.Payer,
                TestNames = x.TestNames,
                Tags = x.Tags,
                Amount = 1,
                Priority = x.Priority,
                CollectedBy = x.CollectedBy,
                Month = x.OrderDate.Month,
                Year = x.OrderDate.Year,
                Quarter = (x.OrderDate.Month + 2) / 3,
                WeekOfYear = DbFunctions.DiffDays(DbFunctions.CreateDateTime(x.OrderDate.Year, 1, 1, 0, 0, 0), x.OrderDate) / 7 + 1
            });
        }

        /// <summary>
        /// Active orders, not entered in error, ordered within the dates (each bound inclusive and optional).
        /// </summary>
        public IQueryable<vwBillingOrders> GetValidPivotOrder(DateTime? startDate, DateTime? endDate)
        {
            var orders = _context.GetRepository<vwBillingOrders>().GetAll(true).Where(x => x.Active && x.OrderStatus != OrderStatus.EnteredInError);
            if (startDate.HasValue)
                orders = orders.Where(x => x.OrderDate >= startDate.Value);
            if (endDate.HasValue)
                orders = orders.Where(x => x.OrderDate <= endDate.Value);
            return orders;
        }
    }
}
