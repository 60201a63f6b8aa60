/*
 * Builds one billing-update record per requested order by loading order rows, order-level billing
 * links and patient-level billing information through a single unit of work, then joining them in
 * memory. Each query is materialized with ToArray inside the using block, so all data is loaded
 * before the unit of work is disposed. The join and projection then run over those arrays, and the
 * returned list is likewise filled before disposal.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderBillingUpdater : IDisposable
    {
        /// <summary>
        /// The given IDs are compared with both M2MOrderBillingInformation.OrderId and Order.Id. An
        /// empty collection makes both filters match nothing, so the result is an empty list.
        /// </summary>
        internal IEnumerable<OrderBillingUpdateDTO> BuildBillingUpdates(IEnumerable<int> m2MBillingInformationIds)
        {
            // Everything read from this unit of work is copied into arrays or the final list
            // inside the block, so nothing enumerated after disposal touches the database.
            using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // Only active link rows are kept. They are read once here and later grouped per
                // order by OrderId, so an order can end up with zero, one or several of them.
                var m2mOrderBillingInformations = unitOfWork.GetRepository<M2MOrderBillingInformation>()
                                                            .GetActives()
                                                            .Where(_ => m2MBillingInformationIds.Contains(_.OrderId))
                                                            .ToArray();

                // Takes the distinct PatientId of every active order, with no filter on the given
                // IDs. It serves only to narrow the patient billing query below.
                var orderIds = unitOfWork.GetRepository<Order>()
                                         .GetActives()
                                         .Select(_ => _.PatientId)
                                         .Distinct()
                                         .ToArray();

                // Patient rows are attached to orders later by PatientId. A patient with several
                // requested orders therefore gets the same rows on each of those records.
                var patientBillingInformations = unitOfWork.GetRepository<PatientBillingInformation>()
                                                           .GetActives()
                                                           .Where(_ => orderIds.Contains(_.PatientId))
                                                           .ToArray();

                // The anonymous projection maps a missing client, room or room unit to an empty
                // string rather than null. Tests and Physicians are selected as whole collections,
                // so they arrive already loaded with each order row.
                var rawOrders = unitOfWork.GetRepository<Order>()
                                          .GetActives()
                                          .Include(_ => _.Tests)
                                          .Include(_ => _.Physicians)
                                          .Include(_ => _.Patient.BillingInformation)
                                          .Where(_ => m2MBillingInformationIds.Contains(_.Id))
                                          .Select(_ => new
                                          {
                                                  _.Id,
                                                  _.CodeValue,
                                                  _.BillingInfoType,
                                                  _.PatientLastName,
                                                  _.PatientFirstName,
                                                  _.Patient.BirthDate,
                                                  PatientClient = _.PatientClient != null ? _.PatientClient.Name : "",
                                                  PatientRoom = _.PatientRoom != null && _.PatientRoom.Unit != null ? _.PatientRoom.Unit.Code : "",
                                                  _.OrderDate,
                                                  _.CollectionDate,
                                                  _.Active,
                                                  _.Status,
                                                  _.BillingStatus,
                                                  _.Tests,
                                                  _.PatientId,
                                                  _.Physicians
                                          })
                                          .ToArray();

                // GroupJoin keeps every order even when it has no link rows, which yields an empty
                // OrderInformations array. Physician names come from the first Reference-type
                // physician and are null when there is none. For example, an order with two link
                // rows whose patient has three billing rows produces two OrderInformations and
                // three PatientInformations, each a field code and value pair. The patient rows
                // are scanned in full once for each order.
                return rawOrders.GroupJoin(m2mOrderBillingInformations,
                                           _ => _.Id,
                                           __ => __.OrderId,
                                           (order, orderInformations) => new OrderBillingUpdateDTO
                                           {
                                                   Id = order.Id,
                                                   CodeValue = order.CodeValue,
                                                   BillingType = order.BillingInfoType,
                                                   PatientLastName = order.PatientLastName,
                                                   PatientFirstName = order.PatientFirstName,
                                                   PatientBirthDate = order.BirthDate,
                                                   PatientClientName = order.PatientClient,
                                                   PatientUnitCode = order.PatientRoom,
                                                   OrderDate = order.OrderDate,
                                                   SampleCollectionDate = order.CollectionDate,
                                                   IsActive = order.Active,
                                                   Status = order.Status,
                                                   BillingStatus = order.BillingStatus,
                                                   Tests = order.Tests,
                                                   PhysicianFirstName = order.Physicians.FirstOrDefault(_ => _.Type == PhysicianType.Reference)?.FirstName, 
                                                   PhysicianLastName  = order.Physicians.FirstOrDefault(_ => _.Type == PhysicianType.Reference)?.LastName,
                                                   PatientInformations = patientBillingInformations.Where(_ => _.PatientId == order.PatientId)
                                                                                                   .Select(_ => new MiniBillingInformationUpdate(_.Information.Field.Code, _.Information.Value))
                                                                                                   .ToArray(),
                                                   OrderInformations = orderInformations.Select(_ => new MiniBillingInformationUpdate(_.Information.Field.Code, _.Information.Value)).ToArray()
                                           }).ToList();
            }
        }
    }
}
