/*
 * Builds billing-update DTOs for a set of order ids by reading requisitions and their billing
 * links through one unit of work. Every query is materialized with ToArray while the unit of work
 * is open, and the final mapping runs in memory over those arrays. Order ids are matched against
 * requisition ids, so an id with no active requisition yields no DTO.
 */
namespace App.Billing
{
    using MIVITIX.Core.DataTransferObjects.Billing.Orders;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    internal partial class OrderBillingUpdater : IDisposable
    {
        public IEnumerable<OrderBillingUpdateDTO> BuildBillingUpdates2(IEnumerable<int> orderIds)
        {
            // The unit of work comes from the global service registry and is disposed when this
            // block ends. Each query below is forced with ToArray so that no database access is
            // left for after disposal.
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // Keeps only active links whose RequisitionId is in orderIds; an empty orderIds
                // gives an empty array.
                M2MRequisitionBillingInformation[] billingInformations = unitOfWork.GetRepository<M2MRequisitionBillingInformation>()
                    .GetActives()
                    .Where(x => orderIds.Contains(x.RequisitionId))
                    .ToArray();

                int[] patientIds = unitOfWork.GetRepository<Requisition>()
                    .GetActives()
                    .Select(x => x.PatientId)
                    .Distinct()
                    .ToArray();

                PatientBillingInformation[] patientBillingInformations = unitOfWork.GetRepository<PatientBillingInformation>()
                    .GetActives()
                    .Where(x => patientIds.Contains(x.PatientId))
                    .ToArray();

                // Flattens each matching active requisition into one row. A missing client becomes
                // an empty string, and so does a missing room or unit, so the client and unit
                // fields are never null.
                var requisitions = unitOfWork.GetRepository<Requisition>()
                    .GetActives()
                    .Include(x => x.Tests)
                    .Include(x => x.Physicians)
                    .Where(x => orderIds.Contains(x.Id))
                    .Select(x => new
                    {
                        Id = x.Id,
                        CodeValue = x.CodeValue,
                        BillingInfoType = x.BillingInfoType,
                        PatientLastName = x.PatientLastName,
                        PatientFirstName = x.PatientFirstName,
                        BirthDate = x.Patient.BirthDate,
                        PatientClient = x.PatientClient != null ? x.PatientClient.Name : "",
                        PatientRoom = (x.PatientRoom != null && x.PatientRoom.Unit != null) ? x.PatientRoom.Unit.Code : "",
                        OrderDate = x.OrderDate,
                        CollectionDate = x.CollectionDate,
                        Active = x.Active,
                        Status = x.Status,
                        Tests = x.Tests,
                        PatientId = x.PatientId,
                        Physicians = x.Physicians,
                        PatientBillingInformations = x.Patient.BillingInformation
                    })
                    .ToArray();

                // The result is deferred: the GroupJoin on requisition Id runs over the in-memory
                // arrays only when the caller enumerates it. It yields one DTO per requisition, in
                // the requisitions' order, and each enumeration creates new DTO objects.
                return requisitions.GroupJoin(billingInformations,
                    x => x.Id,
                    y => y.RequisitionId,
                    (x, y) => new OrderBillingUpdateDTO()
                    {
                        Id = x.Id,
                        CodeValue = x.CodeValue,
                        BillingType = x.BillingInfoType,
                        PatientLastName = x.PatientLastName,
                        PatientFirstName = x.PatientFirstName,
                        BirthDate = x.BirthDate,
                        Client = x.PatientClient,
                        Unit = x.PatientRoom,
                        OrderDate = x.OrderDate,
                        CollectionDate = x.CollectionDate,
                        Active = x.Active,
                        Status = x.Status,
                        Tests = x.Tests,
                        PatientID = x.PatientId,
                        Physicians = x.Physicians
                    });
            }
        }
    }
}
