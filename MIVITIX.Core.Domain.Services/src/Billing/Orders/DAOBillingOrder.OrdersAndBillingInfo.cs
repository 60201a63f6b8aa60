/*
 * Reads orders of the billing order class together with their billing entries and maps them into
 * DTOs. Order id lists are split into chunks of at most 1000 before each query. GetOrdersByIds
 * maps rows of the billing order search view to update DTOs. It attaches to each a text of the
 * order's billing entries, which GetOrderBillingInfoDisplay builds from
 * GetActiveBillingInformationByOrderIds. GetOrderDftRejectionsBase gathers client, patient and
 * held-case data per order, and GetBillingInformation lists one order's billing entries by
 * position.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Billing.Orders
{
    public partial class DAOBillingOrder : DAO<Order>, IDAOBillingOrder
    {
        /// <summary>
        /// Maps each distinct id to one line per active billing entry, ordered by Position, each
        /// ended by CRLF. A line reads "bill type - payer", or just the bill type when the payer
        /// name is null or empty. For example, entries (Position 2, T2, no payer) and (Position 1,
        /// T1, P1) give "T1 - P1\r\nT2\r\n".
        /// </summary>
        private Dictionary<int, string> GetOrderBillingInfoDisplay(IEnumerable<int> ids)
        {
            // Distinct is required because Dictionary.Add below throws on a key that is already
            // present.
            var validOrderIds = ids.Distinct().ToList();

            var orderBillingInfo = new Dictionary<int, string>();

            // ToList runs every chunk query once, so the loop below scans a list in memory instead
            // of querying again for each order.
            var billingInformation = validOrderIds.Split(1000).SelectMany(GetActiveBillingInformationByOrderIds).ToList();

            foreach (var orderId in validOrderIds)
            {
                // This is a linear scan of all loaded entries for each order id.
                var billingInfos = billingInformation.Where(x => x.Active && x.OrderId == orderId).OrderBy(x => x.Position).ToList();
                var val = string.Empty;
                foreach (var t in billingInfos)
                {
                    val += t.BillTypeName;
                    if (!string.IsNullOrEmpty(t.PayerName))
                        val += $" - {t.PayerName}";
                    val += "\r\n";
                }
                // An order with no active entries still gets a key, mapped to an empty string.
                orderBillingInfo.Add(orderId, val);
            }
            return orderBillingInfo;
        }

        public IEnumerable<OrderBillingUpdateDTO> GetOrdersByIds(IEnumerable<int> orderIds)
        {
            // Materialized once because the ids are read twice, by the display helper and by the
            // chunked query.
            var validOrderIds = orderIds.ToList();
            var orderBillingInfo = GetOrderBillingInfoDisplay(validOrderIds);

            // ToList ends the database query, so Enum.GetName and date formatting run in memory.
            // An enum value with no defined name becomes null through the ?. operator. Dates use
            // the current culture, and missing dates become empty strings. An id that appears in
            // two different chunks yields its row twice.
            var result = validOrderIds.Split(1000).SelectMany(chunk => GetBillingOrderSearch().Where(x => chunk.Contains(x.Id))).ToList().Select((vwBillingOrders t) => new OrderBillingUpdateDTO
            {
                Id = t.Id,
                Code = t.OrderCode,
                BillTo = Enum.GetName(typeof(BillingType), t.OrderBillTo)?.ToUpperInvariant(),
                Insurance = t.BillType,
                Payer = t.Payer,
                PatientLastName = t.PatientLastName,
                PatientFirstName = t.PatientFirstName,
                BirthDate = t.PatientDoB.HasValue ? t.PatientDoB.Value.ToShortDateString() : string.Empty,
                PatientClient = t.Client,
                PatientRoom = t.Room,
                Physicians = t.OrderingPhysicians,
                OrderDate = t.OrderDate.ToString("g"),
                CollectionDate = t.OrderCollectionDate.HasValue ? t.OrderCollectionDate.Value.ToString("g") : string.Empty,
                Active = t.Active,
                Status = Enum.GetName(typeof(OrderStatus), t.OrderStatus)?.ToUpperInvariant(),
                BillingStatus = Enum.GetName(typeof(BillingStatus), t.OrderBillingStatus)?.ToUpperInvariant(),
                isRequisition = false,
                Tests = t.TestNames,
                PrimaryIns = t.Payer,
                SecundaryIns = t.Payer2,
                tertiaryIns = t.Payer3,
                PatientID = t.PatientId,
                PatientBillingInfo = orderBillingInfo.ContainsKey(t.Id) ? orderBillingInfo[t.Id] : string.Empty
            });

            // The Select over the loaded rows is deferred, so DTOs are created anew on each
            // enumeration.
            return result;
        }

        public IEnumerable<OrderDftRejectionDTO> GetOrderDftRejectionsBase(IEnumerable<int> orderIds)
        {
            // Each chunk of at most 1000 ids goes to GetOrderDftRejections, and the results are
            // concatenated lazily, so nothing runs until the sequence is enumerated.
            return orderIds.Split(1000).SelectMany(GetOrderDftRejections);
        }

        /// <summary>
        /// The DFT export data of one chunk of orders, with the open cases that hold their billing.
        /// </summary>
        private IEnumerable<OrderDftRejectionDTO> GetOrderDftRejections(IEnumerable<int> orderIds)
        {
            // The whole projection, including the client's zip code, city and state and the
            // filtered case list, is part of the query over this chunk's orders. ToList runs that
            // query right away for each chunk.
            return _context.GetRepository<Order>().GetAll(false).Where(t => orderIds.Contains(t.Id)).Select(t => new OrderDftRejectionDTO
            {
                Id = t.Id,
                Active = t.Active,
                Code = t.CodeValue,
                BillingStatus = t.BillingStatus,
                BillingType = t.BillingInfoType,
                ClientCode = t.PatientClient.Code,
                ClientName = t.PatientClient.Name,
                OrderDate = t.OrderDate,
                CollectionDate = t.CollectionDate,
                PatientCode = t.Patient.Code,
                PatientBirthDate = t.Patient.BirthDate,
                PatientPhone = t.Patient.Phone,
                PatientRoom = t.PatientRoom.Name,
                PatientFirstName = t.PatientFirstName,
                PatientLastName = t.PatientLastName,
                ClientAddress = t.PatientClient.Address,
                ClientCityName = t.PatientClient.ZipCode.City.Name,
                ClientState = t.PatientClient.ZipCode.City.State.Name,
                ClientZipCode = t.PatientClient.ZipCode.Code,
                ClientPhone = t.PatientClient.Phone,
                ClientFax = t.PatientClient.Fax,
                ClientEmail = t.PatientClient.Email,
                CasesHoldingBilling = t.Cases.Where(c => c.HoldBilling && c.Active && c.Status == CaseStatus.Open)
                    .Select(c => new CaseDTO { Id = c.Id, Code = c.Code }).ToList()
            }).ToList();
        }

        /// <summary>
        /// Not chunked, and the query runs only when the result is enumerated. PayerId falls back
        /// to 0, and payer code and name to empty strings, when the entry has no payer. Results are
        /// sorted by the projected BillingOrder, which holds Position.
        /// </summary>
        public IEnumerable<OrderBillingInformationDTO> GetBillingInformation(int orderId)
        {
            return _context.GetRepository<M2MOrderBillingInformation>().GetAll(false).Where(x => x.OrderId == orderId).Select(x => new OrderBillingInformationDTO
            {
                Id = x.Id,
                PayerId = x.Billing.PayerId ?? 0,
                PayerCode = x.Billing.Payer == null ? string.Empty : x.Billing.Payer.Code,
                PayerName = x.Billing.Payer == null ? string.Empty : x.Billing.Payer.Name,
                BillingOrder = x.Position,
                InsuranceId = x.Billing.InsuranceId
            }).OrderBy(x => x.BillingOrder);
        }

        /// <summary>
        /// The parameter holds one chunk of order ids. The query is deferred;
        /// GetOrderBillingInfoDisplay runs it with its ToList.
        /// </summary>
        private IEnumerable<M2MBillingInformationOrderDTO> GetActiveBillingInformationByOrderIds(IEnumerable<int> chunks)
        {
            return _context.GetRepository<M2MOrderBillingInformation>().GetActives().Where(t => chunks.Contains(t.OrderId)).Select((M2MOrderBillingInformation x) => new M2MBillingInformationOrderDTO
            {
                Id = x.Id,
                Active = x.Active,
                Position = x.Position,
                OrderId = x.OrderId,
                OrderBillingInfoType = x.Order.BillingInfoType,
                BillTypeName = x.Billing.BillType.Name,
                PayerId = x.Billing.PayerId,
                PayerName = x.Billing.Payer.Name
            });
        }
    }
}
