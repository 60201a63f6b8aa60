/*
 * Finds orders that lack data needed for billing and says which fields are missing. Each public
 * lookup loads orders in groups made by Split(1000) and keeps only those whose billing info type
 * is Order. It then runs four checks: collection date, patient, first billing information and
 * physicians. Each check yields RequiredInfo records that pair an order id with the name of a
 * missing field. GetBasicMissingInformation groups these records under one projected DTO per
 * affected order, while GetOrderMissingInformation returns only the distinct order ids.
 */
using AutoMapper.QueryableExtensions; 
using AutoMapper;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using Z.EntityFramework.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Reports
{
    public class MissingInformationServices : IMissingInformationServices
    {
        #region Initialization

        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        /// <summary>
        /// Every query runs through this unit of work, and Dispose releases it even when a caller
        /// supplied it through the second constructor.
        /// </summary>
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Builds its own EfUnitOfWork from the connection string, so this instance owns the
        /// context it later disposes.
        /// </summary>
        public MissingInformationServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// Leaves _connectionString and _configuration unset; only the supplied unit of work is
        /// used.
        /// </summary>
        public MissingInformationServices(IUnitOfWork context)
        {
            _context = context;
        }

        public void Dispose()
        {
            // The null-conditional call makes Dispose do nothing when the context is null.
            _context?.Dispose();
        }

        #endregion Initialization

        /// <summary>
        /// Updates the items of rejectionList in place, treating each item's Id as an order id and
        /// copying the client contact fields from a projection of that order.
        /// </summary>
        public void SetExtraInfoRequiredResult(ref IList<RequiredResultDTO> rejectionList, IEnumerable<int> orderIds)
        {
            var orders = orderIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<Order>().GetAll(false)
                .Where(t => chunkIds.Contains(t.Id))
                .ProjectTo<RequiredResultExtraInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();

            foreach (var item in rejectionList)
            {
                // Single throws when an item's Id has no projected order, so every Id in
                // rejectionList must also appear in orderIds. For example, an item with Id 7 and
                // orderIds {5} throws here.
                var order = orders.Single(t => t.OrderId == item.Id);
                item.ClientCode = order.ClientCode;
                item.ClientPhone = order.ClientPhone;
                item.ClientFax = order.ClientFax;
                item.ClientAddress = order.ClientAddress;
                item.ClientCityName = order.ClientCityName;
                item.ClientState = order.ClientState;
                item.ClientZipCode = order.ClientZipCode;
                item.ClientEmail = order.ClientEmail;
            }
        }

        public IEnumerable<MissingInformationRequiredInfoDTO> GetBasicMissingInformation(IEnumerable<int> orderIds)
        {
            // Orders with any other billing type are dropped here, so they never show up as
            // missing information, however incomplete they are.
            var orders = orderIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<Order>().GetAll(false)
                .Where(t => chunkIds.Contains(t.Id) && t.BillingInfoType == BillingType.Order)
                .ProjectTo<OrderMissingInformationDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();

            var requiredInformation = new List<RequiredInfo>();

            requiredInformation.AddRange(GetOrderBasicMissingInformation(orders));

            // Only ids that passed the billing type filter go on to the patient, billing and
            // physician checks.
            var chunkedOrderIds = orders.Select(t => t.Id).ToList();
            requiredInformation.AddRange(GetPatientBasicMissingInformation(chunkedOrderIds));
            requiredInformation.AddRange(GetBillingBasicMissingInformation(chunkedOrderIds));
            requiredInformation.AddRange(GetPhysicianBasicMissingInformation(chunkedOrderIds));

            // Runs a second projection, only for the distinct orders that got at least one
            // RequiredInfo; orders with nothing missing are absent from the result.
            var missingInformation = requiredInformation.Select(t => t.OrderId).Distinct().Split(1000).SelectMany(chunkIds => _context.GetRepository<Order>().GetAll(false)
                .Where(t => chunkIds.Contains(t.Id))
                .ProjectTo<MissingInformationRequiredInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();

            // Attaches each order's own entries. For example, order 12 missing Collection Date and
            // Patient Gender gets a list of two, in the order the checks added them.
            foreach (var missingInfo in missingInformation)
                missingInfo.RequiredInfo = requiredInformation.Where(t => t.OrderId == missingInfo.Id).ToList();

            return missingInformation;
        }

        /// <summary>
        /// Runs the same checks as GetBasicMissingInformation but returns only the ids of orders
        /// that have at least one missing field.
        /// </summary>
        public IEnumerable<int> GetOrderMissingInformation(IEnumerable<int> orderIds)
        {
            var orders = orderIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<Order>().GetAll(false)
                .Where(t => chunkIds.Contains(t.Id) && t.BillingInfoType == BillingType.Order)
                .ProjectTo<OrderMissingInformationDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();

            var requiredInformation = new List<RequiredInfo>();

            requiredInformation.AddRange(GetOrderBasicMissingInformation(orders));

            var chunkedOrderIds = orders.Select(t => t.Id).ToList();
            requiredInformation.AddRange(GetPatientBasicMissingInformation(chunkedOrderIds));
            requiredInformation.AddRange(GetBillingBasicMissingInformation(chunkedOrderIds));
            requiredInformation.AddRange(GetPhysicianBasicMissingInformation(chunkedOrderIds));

            // Distinct is applied lazily over the in-memory list; nothing more is queried when the
            // result is enumerated.
            return requiredInformation.Select(t => t.OrderId).Distinct();
        }

        #region Private methods

        /// <summary>
        /// Works on the already loaded orders without a query, flagging only those with no
        /// collection date.
        /// </summary>
        private IEnumerable<RequiredInfo> GetOrderBasicMissingInformation(List<OrderMissingInformationDTO> orderMissingInformation)
        {
            return orderMissingInformation
                 .Where(order => !order.CollectionDate.HasValue)
                 .Select(order => new RequiredInfo { OrderId = order.Id, RequiredField = "Collection Date" }).ToList();
        }

        private IEnumerable<RequiredInfo> GetPatientBasicMissingInformation(IEnumerable<int> orderIds)
        {
            var patientMissingInformation = orderIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<Order>().GetAll(false)
                .Where(t => chunkIds.Contains(t.Id))
                .ProjectTo<PatientMissingInformationDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();

            var requiredInfo = new List<RequiredInfo>();
            foreach (var order in patientMissingInformation)
            {
                // Birth date and gender are checked separately, so one order can yield two
                // entries.
                if (!order.BirthDate.HasValue)
                    requiredInfo.Add(new RequiredInfo { OrderId = order.OrderId, RequiredField = "Patient Birth Date" });

                if (string.IsNullOrEmpty(order.Gender))
                    requiredInfo.Add(new RequiredInfo { OrderId = order.OrderId, RequiredField = "Patient Gender" });
            }

            return requiredInfo;
        }

        private IEnumerable<RequiredInfo> GetBillingBasicMissingInformation(IList<int> orderIds)
        {
            // Only the billing link at Position 0 is checked; later billing entries never affect
            // the result.
            var orderedBillingInformation = orderIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<M2MOrderBillingInformation>().GetAll(false)
                .Where(t => chunkIds.Contains(t.OrderId) && t.Position == 0) // The First Billing Information
                .ProjectTo<BillingMissingInformationDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();

            var requiredInfo = new List<RequiredInfo>();

            foreach (var orderId in orderIds)
            {
                // SingleOrDefault throws if an order has more than one Position 0 link.
                var billingInformation = orderedBillingInformation.SingleOrDefault(t => t.OrderId == orderId);
                // With no first billing record, all four fields are reported. Insurance Name is
                // reported only in this case, because its value is never inspected.
                if (billingInformation == null)
                    requiredInfo.Add(new RequiredInfo { OrderId = orderId, RequiredField = "Insurance Name" });

                if (billingInformation == null || string.IsNullOrEmpty(billingInformation.InsuranceId))
                    requiredInfo.Add(new RequiredInfo { OrderId = orderId, RequiredField = "Insurance ID" });

                if (billingInformation == null || string.IsNullOrEmpty(billingInformation.InsuredGender))
                    requiredInfo.Add(new RequiredInfo { OrderId = orderId, RequiredField = "Insured Gender" });

                // An insured address counts as present only when both the address text and the zip
                // code id are set.
                if (billingInformation == null || (string.IsNullOrEmpty(billingInformation.InsuredAddress) || !billingInformation.InsuredZipCodeId.HasValue))
                    requiredInfo.Add(new RequiredInfo { OrderId = orderId, RequiredField = "Insured Address" });
            }

            return requiredInfo;
        }

        private IEnumerable<RequiredInfo> GetPhysicianBasicMissingInformation(IList<int> orderIds)
        {
            // Reduces the order's tests to distinct order and physician pairs, counting only tests
            // that name a physician.
            var orderedPhysicians = orderIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<M2MOrderTest>().GetAll(false)
                .Where(t => chunkIds.Contains(t.OrderId) && t.PhysicianId.HasValue)
                .GroupBy(t => new { t.OrderId, t.PhysicianId })
                .Select(t => new { t.Key.OrderId, t.Key.PhysicianId})).ToList();

            // Value is always present here, because the query kept only rows whose PhysicianId has
            // a value.
            var physicianIds = orderedPhysicians.Select(t => t.PhysicianId.Value).Distinct().ToList();
            var physicians = physicianIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<Physician>().GetAll(false)
                .Where(t => chunkIds.Contains(t.Id))
                .ProjectTo<PhysicianMissingInformationDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();

            var requiredInfo = new List<RequiredInfo>();

            foreach (var orderId in orderIds)
            {
                var physician = orderedPhysicians.Where(t => t.OrderId == orderId).ToList();
                // An order with no test naming a physician gets only "Ordering Physician", and its
                // NPI and address checks are skipped.
                if (!physician.Any())
                {
                    requiredInfo.Add(new RequiredInfo { OrderId = orderId, RequiredField = "Ordering Physician" });
                    continue;
                }

                var allPhysicians = physicians.Where(t => physician.Select(xt => xt.PhysicianId).Contains(t.Id));
                // Each distinct physician on the order is checked on its own, so the same field
                // name can repeat. For example, two physicians on one order that both lack an NPI
                // produce two "Physician NPI" entries for that order.
                foreach (var physicianData in allPhysicians)
                {
                    if (string.IsNullOrEmpty(physicianData.NPI))
                        requiredInfo.Add(new RequiredInfo { OrderId = orderId, RequiredField = "Physician NPI" });

                    // As with the insured address, a physician address needs both the text and a
                    // zip code id.
                    if ((string.IsNullOrEmpty(physicianData.Address) || !physicianData.ZipCodeId.HasValue))
                        requiredInfo.Add(new RequiredInfo { OrderId = orderId, RequiredField = "Physician Address" });
                }
            }

            return requiredInfo;
        }

        #endregion Private methods
    }
}
