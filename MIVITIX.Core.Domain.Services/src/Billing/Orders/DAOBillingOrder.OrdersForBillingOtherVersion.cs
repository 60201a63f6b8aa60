/*
 * Builds the rows of a billing order list from the order view repository. Order projections are
 * fetched either as a page (filtered by search, sort and user when no patient is given, or by
 * patient) or by a set of order codes. Each projection is then paired with the billing information
 * looked up by its order id and flattened into an OrderBillingUpdateDTO, with enum values turned
 * into upper-case names, dates into strings and test names joined into one string. The two
 * GetOrdersForBilling overloads hold the same field mapping, so a change to one should be made in
 * the other too. Test lists and order ids are passed straight through from the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using Order = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order;


namespace MIVITIX.Core.Domain.Services.Billing.Orders
{
    public partial class DAOBillingOrder : DAO<Order>, IDAOBillingOrder
    {
        public IEnumerable<OrderProjection> GetOrdersForBillingQuery(int patientId, PaginationSearchDTO paginationSearch, string username)
        {
            // A patientId of 0 picks the overload that uses page, size, search text, sort column,
            // sort direction and username; any other id pages that patient's orders, and search,
            // sort and username are not passed on.
            OrderedPage orderedPage = patientId == 0
                ? this.db.OrderViewRepository.GetOrdersForBillingQuery(paginationSearch.PageNumber, paginationSearch.PageSize, paginationSearch.Search, paginationSearch.SortColumn, paginationSearch.SortDirection, username)
                : this.db.OrderViewRepository.GetOrdersForBillingQuery(patientId, paginationSearch.PageNumber, paginationSearch.PageSize);

            paginationSearch = orderedPage.PaginationSearch;
            return orderedPage.Page;
        }

        public IEnumerable<OrderProjection> GetOrdersForBillingQuery(IEnumerable<int?> codes)
        {
            // Returns an empty list for null or empty codes without calling the repository.
            return codes == null || !codes.Any()
                ? new List<OrderProjection>()
                : this.db.OrderViewRepository.GetOrdersForBillingQuery(codes);
        }
         
        /// <summary>
        /// The Select steps are deferred, so GetBillingInformationForOrder runs once per order only
        /// when the result is enumerated, and runs again on each further enumeration.
        /// </summary>
        public IEnumerable<OrderBillingUpdateDTO> GetOrdersForBilling(int patientId, PaginationSearchDTO paginationSearch, string username)
        {
            // The paged query itself runs as soon as this method is called, before the caller
            // enumerates anything.
            return this.GetOrdersForBillingQuery(patientId, paginationSearch, username) // Data from query - from SQL
                .AsEnumerable() // Set as Enumerable so all data objects can be operated in-memory
                .Select(t => new { t, b = this.GetBillingInformationForOrder(t.OrderId) }) // Get billing info for each order (BillingDescriptor)
                .Select(t =>
                {
                    // Enum.GetName returns null for a value that is not defined in the enum, so
                    // BillTo, Status and BillingStatus become null instead of throwing. Null
                    // BirthDate and CollectionDate become empty strings, and "g" gives the current
                    // culture's short date with short time. Tests prefer ShortName and fall back
                    // to Name, so a test with ShortName "CBC" and one with an empty ShortName and
                    // Name "Glucose" give "CBC", the configured separator, then "Glucose".
                    // Insurance and Payer use every billing record of the order, while the three
                    // insurance positions and PatientBillingInfo use only the records whose
                    // PatientId matches the order's patient.
                    var orderFinancial = new OrderBillingUpdateDTO
                    {
                        Id = t.t.Id,
                        Code = t.t.CodeValue,
                        BillTo = Enum.GetName(typeof(BillingType), t.t.BillingInfoType)?.ToUpperInvariant(),
                        Insurance = this.GetInsuranceOrder(t.b),
                        Payer = this.GetPayerOrder(t.b),
                        PatientLastName = t.t.PatientLastName,
                        PatientFirstName = t.t.PatientFirstName,
                        BirthDate = t.t.BirthDate?.ToShortDateString() ?? string.Empty,
                        PatientClient = t.t.PatientClient,
                        PatientRoom = t.t.PatientRoom,
                        Physicians = this.GetPhysicianDtoFullName(t.t.Physicians),
                        OrderDate = t.t.OrderDate.ToString("g"),
                        CollectionDate = t.t.CollectionDate?.ToString("g") ?? string.Empty,
                        Active = t.t.Active,
                        Status = Enum.GetName(typeof(OrderStatus), t.t.Status)?.ToUpperInvariant(),
                        BillingStatus = Enum.GetName(typeof(BillingStatus), t.t.BillingStatus)?.ToUpperInvariant(),
                        isRequisition = false,
                        Tests = string.Join(Configuration.Instance.ConfigurationData.OrderDescriptorSeparator, t.t.Tests.Select(m => !string.IsNullOrEmpty(m.ShortName) ? m.ShortName : m.Name)),
                        PrimaryIns = this.GetBillingInfoPatientDtoByPosition(t.b.Where(c => c.PatientId == t.t.PatientId), (int)EntityInsurancePosition.Primary),
                        SecundaryIns = this.GetBillingInfoPatientDtoByPosition(t.b.Where(c => c.PatientId == t.t.PatientId), (int)EntityInsurancePosition.Secondary),
                        tertiaryIns = this.GetBillingInfoPatientDtoByPosition(t.b.Where(c => c.PatientId == t.t.PatientId), (int)EntityInsurancePosition.Tertiary),
                        PatientID = t.t.PatientId,
                        PatientBillingInfo = this.GetBillingInfoFromPatientDto(t.b.Where(c => c.PatientId == t.t.PatientId))
                    };

                    return orderFinancial;
                });
        }

        /// <summary>
        /// Passes the order ids straight to the repository.
        /// </summary>
        public IEnumerable<TestProjection> GetTestsOrder(IEnumerable<int> orderIds)
        {
            return this.db.OrderViewRepository.GetTestsOrder(orderIds);
        }

        /// <summary>
        /// Same mapping as the paged overload, applied to the orders selected by code. For null or
        /// empty codes it yields no rows.
        /// </summary>
        public IEnumerable<OrderBillingUpdateDTO> GetOrdersForBilling(IEnumerable<int?> codes)
        {
            // Billing information is again fetched per order, and only when the result is
            // enumerated.
            return this.GetOrdersForBillingQuery(codes) // Data from query - from SQL
                .Select(t => new { t, b = this.GetBillingInformationForOrder(t.OrderId) }) // Get billing info for each order (BillingDescriptor)
                .Select(t =>
                {
                    // Field rules match the paged overload: undefined enum values give null names,
                    // missing dates give empty strings, and the insurance positions and
                    // PatientBillingInfo use only billing records whose PatientId matches the
                    // order's patient.
                    var orderFinancial = new OrderBillingUpdateDTO
                    {
                        Id = t.t.Id,
                        Code = t.t.CodeValue,
                        BillTo = Enum.GetName(typeof(BillingType), t.t.BillingInfoType)?.ToUpperInvariant(),
                        Insurance = this.GetInsuranceOrder(t.b),
                        Payer = this.GetPayerOrder(t.b),
                        PatientLastName = t.t.PatientLastName,
                        PatientFirstName = t.t.PatientFirstName,
                        BirthDate = t.t.BirthDate?.ToShortDateString() ?? string.Empty,
                        PatientClient = t.t.PatientClient,
                        PatientRoom = t.t.PatientRoom,
                        Physicians = this.GetPhysicianDtoFullName(t.t.Physicians),
                        OrderDate = t.t.OrderDate.ToString("g"),
                        CollectionDate = t.t.CollectionDate?.ToString("g") ?? string.Empty,
                        Active = t.t.Active,
                        Status = Enum.GetName(typeof(OrderStatus), t.t.Status)?.ToUpperInvariant(),
                        BillingStatus = Enum.GetName(typeof(BillingStatus), t.t.BillingStatus)?.ToUpperInvariant(),
                        isRequisition = false,
                        Tests = string.Join(Configuration.Instance.ConfigurationData.OrderDescriptorSeparator, t.t.Tests.Select(m => !string.IsNullOrEmpty(m.ShortName) ? m.ShortName : m.Name)),
                        PrimaryIns = this.GetBillingInfoPatientDtoByPosition(t.b.Where(c => c.PatientId == t.t.PatientId), (int)EntityInsurancePosition.Primary),
                        SecundaryIns = this.GetBillingInfoPatientDtoByPosition(t.b.Where(c => c.PatientId == t.t.PatientId), (int)EntityInsurancePosition.Secondary),
                        tertiaryIns = this.GetBillingInfoPatientDtoByPosition(t.b.Where(c => c.PatientId == t.t.PatientId), (int)EntityInsurancePosition.Tertiary),
                        PatientID = t.t.PatientId,
                        PatientBillingInfo = this.GetBillingInfoFromPatientDto(t.b.Where(c => c.PatientId == t.t.PatientId)),
                    };

                    return orderFinancial;
                });
        }

        /// <summary>
        /// Unlike GetOrdersForBillingQuery(codes), this does not check for null or empty codes
        /// before calling the repository.
        /// </summary>
        public IEnumerable<ProjectionDTO<int>> GetOrdersIdForBillingQuery(IEnumerable<int?> codes)
        {
            return this.db.OrderViewRepository.GetOrdersIdForBilling(codes);
        }
    }
}
