/*
 * Fluent builder contract: each With method returns the builder, so setup calls can be chained in
 * one expression.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;
using MIVITIX.LIS.Reports.Express.ViewModels;

namespace Aoe
{
    internal interface IReportDataBuilder
    {
        /// <summary>
        /// The unit of work comes in with the orders, so an implementation can read more data
        /// alongside them; physicianOrders holds PhysicianOrderDTO values under two integer keys.
        /// </summary>
        IReportDataBuilder WithPhysicianOrders(IUnitOfWork unitOfWork, IEnumerable<Order> orders, Dictionary<int, Dictionary<int, PhysicianOrderDTO>> physicianOrders);

        IReportDataBuilder WithLaboratoryRegions(ILaboratoryResultRegions regions);
    }
}
