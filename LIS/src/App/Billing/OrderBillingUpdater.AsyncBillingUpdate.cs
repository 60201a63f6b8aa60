/*
 * Loads billing data for a set of order ids in batches of 55 and turns each requisition into an
 * OrderBillingUpdateDTO. Each batch reads the requisitions' active billing-form links, their
 * patients' active billing information and a projection of each active requisition, all through
 * one shared unit of work. A GroupJoin then pairs each requisition with its form links and passes
 * them, with the batch state, to CreateOrderBillingDto.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    partial class OrderBillingUpdater
    {
        private sealed partial class AsyncBillingUpdate
        {
            public OrderBillingUpdater owner;
            /// <summary>
            /// Requisition ids to process; it is enumerated once for the count and again for every
            /// batch.
            /// </summary>
            public IEnumerable<int> orderIds;

            internal List<OrderBillingUpdateDTO> BuildBillingUpdates()
            {
                List<OrderBillingUpdateDTO> finalList = new List<OrderBillingUpdateDTO>();
                // With 110 ids, count is 3 and the loop runs i = 0 to 3, taking ids 0–54 and
                // 55–109. The later batches are empty, so their queries match nothing and add no
                // DTOs.
                int count = orderIds.Count() / 55 + 1;
                // One unit of work serves every batch and is disposed after the last one.
                using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                {
                    for (int i = 0; i <= count; i++)
                    {
                        var asd = orderIds.Skip(i * 55).Take(55).ToArray();
                        var formIds = unitOfWork.GetRepository<M2MRequisitionBillingInformation>().GetActives()
                            .Where(x => asd.Contains(x.RequisitionId)).ToArray();
                        // Patient ids are read through GetAll(false) rather than GetActives.
                        // Duplicates are removed, so each patient's billing info is fetched once
                        // per batch.
                        var patientIds = unitOfWork.GetRepository<Requisition>().GetAll(false).Where(x => asd.Contains(x.Id)).Select(x => x.PatientId).Distinct().ToArray();

                        var patients = unitOfWork.GetRepository<PatientBillingInformation>().GetActives().Where(x => patientIds.Contains(x.PatientId)).ToArray();
                        // A missing client name or room unit code becomes an empty string. Tests
                        // keeps only the short names of level-0 tests, and Include loads
                        // Physicians with each requisition.
                        var requisitions = unitOfWork.GetRepository<Requisition>().GetActives().Include(c => c.Physicians)
                            .Where(x => asd.Contains(x.Id)).Select(x => new OrderRecord3<int, string, BillingType, string, string, DateTime?, string, string, DateTime, DateTime, bool, RequisitionStatus, IEnumerable<string>, int, ICollection<Physician>>
                                {
                                    Id = x.Id,
                                    CodeValue = x.CodeValue,
                                    BillingInfoType = x.BillingInfoType,
                                    PatientLastName = x.PatientLastName,
                                    PatientFirstName = x.PatientFirstName,
                                    BirthDate = x.Patient.BirthDate,
                                    PatientClient = x.PatientClient != null ? x.PatientClient.Name : String.Empty,
                                    PatientRoom = (x.PatientRoom != null && x.PatientRoom.Unit != null ) ? x.PatientRoom.Unit.Code : String.Empty,
                                    OrderDate = x.OrderDate,
                                    CollectionDate = x.CollectionDate,
                                    Active = x.Active,
                                    Status = x.Status,
                                    Tests = x.Tests.Where(y => y.Level == 0).Select(y => y.Test.ShortName),
                                    PatientId = x.PatientId,
                                    Physicians = x.Physicians
                                })
                            .ToArray();
                        // Owner is this AsyncBillingUpdate, not the outer OrderBillingUpdater.
                        var state = new BillingQueryState() { OrderIds = asd, PatientIds = patientIds, PatientBillingInfos = patients, Owner = this };
                        // GroupJoin keeps every requisition and hands an empty link sequence to
                        // those with no active form link, so CreateOrderBillingDto builds one DTO
                        // per requisition.
                        finalList.AddRange(requisitions.GroupJoin(formIds, c => c.Id, d => d.RequisitionId, state.CreateOrderBillingDto).ToList());
                    }
                }
                // Holds the DTOs of all batches in batch order, and is empty when orderIds is
                // empty.
                return finalList;
            }
        }
    }
}
