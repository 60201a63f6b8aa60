/*
 * Builds the physician text and DTOs that report views use for requisitions and orders.
 * GetOrderingPhysicians turns a physician list into either one bare name or a numbered list. The
 * two To...PhysicianDto extensions combine that list with the first ordering physician and the
 * patient's primary physician. BuildPhysicianGroups precomputes numbered physician DTOs per order
 * id; GetOrderPhysicianDtos then reads one order's group, and JoinPhysicianNames formats it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.ViewModels;

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public static class ReportHelpers
    {
        public static string GetOrderingPhysicians(IEnumerable<Physician> physicians)
        {
            if (physicians == null) return string.Empty;

            var phys = physicians.ToArray();
            // A single physician is returned as a bare name, without a number.
            if ( physicians.Count() == 1 )
                return phys[0].FullName();

            var counter = 0;
            // Each name is numbered from 1 and followed by ", ". For example, physicians A and B
            // build "1. A, 2. B, ", and the Substring below drops the last two characters to give
            // "1. A, 2. B". An empty list leaves names empty, and it is returned unchanged.
            var names = phys.Aggregate(string.Empty,
                            (c, physician) => c + (++counter).ToString(CultureInfo.InvariantCulture) + ". " + physician.FullName() + ", ");
            if (names.Length > 1)
                names = names.Substring(0, names.Length-2);
            return names;
        }

        internal static Dictionary<int, Dictionary<int, PhysicianOrderDTO>> BuildPhysicianGroups(IEnumerable<Order> orders) => 
            orders.Select(order => 
            {
                var physicians = new Dictionary<int, PhysicianOrderDTO>();
                // Identifiers restart at 1 for each order and follow the order's physician
                // sequence. Add throws if one physician id appears twice in the same order, and
                // ToDictionary throws on a repeated order id.
                int counter = 1;
                foreach (var physician in order.Physicians)
                    physicians.Add(physician.Id, new PhysicianOrderDTO { Name = physician.FullName(), Identifier = counter++ });
                return new { OrderId = order.Id, Physicians = physicians };
            }).ToDictionary(x => x.OrderId, x => x.Physicians);

        /// <summary>
        /// The indexer throws KeyNotFoundException when orderId was not among the orders passed to
        /// BuildPhysicianGroups.
        /// </summary>
        internal static IEnumerable<PhysicianOrderDTO> GetOrderPhysicianDtos(this Dictionary<int, Dictionary<int, PhysicianOrderDTO>> physicians, int orderId) =>
            physicians[orderId].Select(physician => physician.Value);

        internal static string JoinPhysicianNames(this IEnumerable<PhysicianOrderDTO> physicians)
        {
            // One physician gives the bare name and none gives an empty string. Otherwise the
            // numbered names are joined, and unlike GetOrderingPhysicians the trailing ", " is
            // kept.
            if (physicians.Count() == 1)
                return physicians.Single().Name;

            return physicians.Aggregate(string.Empty,
                (current, physician) => current + physician.Identifier + ". " + physician.Name + ", ");
        }

        internal static PhysicianDTO ToRequisitionPhysicianDto(this Requisition requisition)
        {
            // Returns an empty DTO when there is no requisition, or when it has neither ordering
            // physicians nor a primary physician id.
            if (requisition == null || ((requisition.Physicians == null || !requisition.Physicians.Any()) && !requisition.PatientPrimaryPhysicianId.HasValue))
                return new PhysicianDTO();

            // Physicians can still be null here when a primary physician id exists, so these calls
            // tolerate a null collection.
            var physician = requisition.Physicians?.FirstOrDefault();
            // The lifted comparison yields false when Physicians is null.
            var hasMultiplePhysicians = (requisition.Physicians?.Count() > 1);

            var orderingPhysician = new PhysicianDTO
            {
                PrimaryPhysician = requisition.PatientPrimaryPhysicianName(),
                PrimaryPhysicianNPI = requisition.PatientPrimaryPhysician?.NPI ?? string.Empty,
                OrderingPhysician = physician?.FullName() ?? string.Empty,
                OrderingPhysicianNPI = physician?.NPI ?? string.Empty,
                HasMultiplePhysicians = hasMultiplePhysicians,
                OrderingPhysicians = GetOrderingPhysicians(requisition.Physicians),
                PhysicianCredentials = physician?.Credentials ?? string.Empty
            };

            return orderingPhysician;
        }

        internal static PhysicianDTO ToOrderPhysicianDto(this Order order)
        {
            // Applies the same rules as ToRequisitionPhysicianDto, here to an order.
            if (order == null || ((order.Physicians == null || !order.Physicians.Any()) && !order.PatientPrimaryPhysicianId.HasValue))
                return new PhysicianDTO();

            var physician = order.Physicians?.FirstOrDefault();
            var hasMultiplePhysicians = (order.Physicians?.Count() > 1);

            var orderingPhysician = new PhysicianDTO
            {
                PrimaryPhysician = order.PatientPrimaryPhysicianName(),
                PrimaryPhysicianNPI = order.PatientPrimaryPhysician?.NPI ?? string.Empty,
                OrderingPhysician = physician?.FullName() ?? string.Empty,
                OrderingPhysicianNPI = physician?.NPI ?? string.Empty,
                HasMultiplePhysicians = hasMultiplePhysicians,
                OrderingPhysicians = GetOrderingPhysicians(order.Physicians),
                PhysicianCredentials = physician?.Credentials ?? string.Empty
            };

            return orderingPhysician;
        }
    }
}
