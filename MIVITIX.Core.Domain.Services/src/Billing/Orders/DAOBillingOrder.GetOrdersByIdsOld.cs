/*
 * Builds billing-update rows for a set of order ids by running three separate database queries and
 * combining their results in memory. Active order-to-billing link rows and active patient billing
 * records are loaded first into arrays. Then the matching active orders are projected and loaded,
 * and each order is group-joined to its link rows by order id. Patient billing records are matched
 * to each order by patient id and, for the three insurance fields, by billing order 1, 2 or 3.
 */
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Orders
{
    public partial class DAOBillingOrder : DAO<Order>, IDAOBillingOrder
    {
        /// <summary>
        /// Gives one row per active order whose id is in orderIds. An id with no active order gives
        /// no row. Repeating an id does not repeat its row, because ids are only tested with
        /// Contains. An empty list gives an empty array.
        /// </summary>
        public IEnumerable<OrderBillingUpdateDTO> GetOrdersByIds_OLD(IEnumerable<int> orderIds)
        {
            // The projection runs in the query, so the payer and bill-type names come from the
            // database. ToArray loads the rows so the GroupJoin below can match them in memory.
            var m2MBillingInformationsOrders = _context.GetRepository<M2MOrderBillingInformation>().GetActives()
                .Where(t => orderIds.Contains(t.OrderId))
                .Select(x => new M2MBillingInformationOrderDTO
                {
                    Id = x.Id,
                    Active = x.Active,
                    Position = x.Position,
                    OrderId = x.OrderId,
                    OrderBillingInfoType = x.Order.BillingInfoType,
                    BillTypeName = x.Billing.BillType.Name,
                    PayerId = x.Billing.PayerId,
                    PayerName = x.Billing.Payer.Name
                }).ToArray();

            // Distinct patient ids let the next query load each patient's billing records once,
            // even when several requested orders share a patient.
            var patientIds = _context.GetRepository<Order>().GetActives()
                    .Where(t => orderIds.Contains(t.Id))
                    .Select(t => t.PatientId).Distinct()
                    .ToArray();

            // This set is loaded once and then filtered in memory for each order, so no query runs
            // per order.
            var patientBillingInformation =
                _context.GetRepository<PatientBillingInformation>().GetActives()
                .Where(t => patientIds.Contains(t.PatientId))
                .Select(pbi => new PatientBillingInformationDTO
                {
                    Id = pbi.Id,
                    Active = pbi.Active,
                    PatientId = pbi.PatientId,
                    BillingOrder = pbi.BillingOrder,
                    BillTypeName = pbi.BillType.Name,
                    PayerName = pbi.Payer.Name
                }).ToArray();

            // ToArray after the Select loads the orders before the GroupJoin. This lets the
            // joining lambda call local helper methods and Enum.GetName. A missing client or room
            // unit is projected as an empty string rather than null.
            var orders = _context.GetRepository<Order>()
                .GetActives()
                .Include(t => t.Tests)
                .Include(t => t.Physicians)
                .Include(t => t.Patient.BillingInformation)
                .Where(t => orderIds.Contains(t.Id))
                .Select(
                    t => new
                    {
                        t.Id,
                        t.CodeValue,
                        t.BillingInfoType,
                        t.PatientLastName,
                        t.PatientFirstName,
                        t.Patient.BirthDate,
                        PatientClientName = t.PatientClient != null ? t.PatientClient.Name : "",
                        PatientRoomUnitCode = t.PatientRoom != null && t.PatientRoom.Unit != null ? t.PatientRoom.Unit.Code : "",
                        t.OrderDate,
                        t.CollectionDate,
                        t.Active,
                        t.Status,
                        t.BillingStatus,
                        Tests = t.Tests.Select(m => new { ShortName = m.Test.ShortName, Name = m.Test.Name }),
                        t.PatientId,
                        Physicians = t.Physicians.Select(ph => new PhysicianDTO() { FirstName = ph.FirstName, LastName = ph.LastName })
                    }).ToArray()
                .GroupJoin(m2MBillingInformationsOrders,
                    t => t.Id,
                    b => b.OrderId,
                    (t, b) =>
                    {
                        // b holds the link rows whose OrderId equals this order's Id, and is empty
                        // when the order has none. Enum.GetName returns null for a value with no
                        // named member, so ?. leaves that field null. Tests are joined with "; "
                        // and use ShortName when it is set. For example, ShortName "CBC" plus a
                        // test with an empty ShortName and Name "Lipid Panel" gives "CBC; Lipid
                        // Panel". Dates use the "g" short date-and-time format of the current
                        // culture.
                        var order = new OrderBillingUpdateDTO()
                        {
                            Id = t.Id,
                            Code = t.CodeValue,
                            BillTo = Enum.GetName(typeof(BillingType), t.BillingInfoType)?.ToUpperInvariant(),
                            Insurance = GetInsuranceOrder(b),
                            Payer = GetPayerOrder(b),
                            PatientLastName = t.PatientLastName,
                            PatientFirstName = t.PatientFirstName,
                            BirthDate = t.BirthDate == null ? string.Empty : t.BirthDate.Value.ToShortDateString(),
                            PatientClient = t.PatientClientName,
                            PatientRoom = t.PatientRoomUnitCode,
                            Physicians = GetPhysicianDtoFullName(t.Physicians),
                            OrderDate = t.OrderDate.ToString("g"),
                            CollectionDate = t.CollectionDate == null ? string.Empty : t.CollectionDate.Value.ToString("g"),
                            Active = t.Active,
                            Status = Enum.GetName(typeof(OrderStatus), t.Status)?.ToUpperInvariant(),
                            BillingStatus = Enum.GetName(typeof(BillingStatus), t.BillingStatus)?.ToUpperInvariant(),
                            isRequisition = false,
                            Tests = string.Join("; ", t.Tests.Select(m => !string.IsNullOrEmpty(m.ShortName) ? m.ShortName : m.Name)),
                            PrimaryIns = GetBillingInfoPatientDtoByPosition(patientBillingInformation.Where(pbi => pbi.PatientId == t.PatientId && pbi.BillingOrder == 1), 1),
                            SecundaryIns = GetBillingInfoPatientDtoByPosition(patientBillingInformation.Where(pbi => pbi.PatientId == t.PatientId && pbi.BillingOrder == 2), 2),
                            tertiaryIns = GetBillingInfoPatientDtoByPosition(patientBillingInformation.Where(pbi => pbi.PatientId == t.PatientId && pbi.BillingOrder == 3), 3),
                            PatientID = t.PatientId,
                            PatientBillingInfo = GetBillingInfoFromPatientDto(patientBillingInformation.Where(pbi => pbi.PatientId == t.PatientId))
                        };
                        // Each insurance slot is filled from only that patient's records with the
                        // matching BillingOrder. PatientBillingInfo receives all of that patient's
                        // records.
                        return order;
                    })
                .ToArray();

            // No OrderBy is applied, so rows come back in the order the database returned the
            // orders, not the order of orderIds.
            return orders;
        }
    }
}
