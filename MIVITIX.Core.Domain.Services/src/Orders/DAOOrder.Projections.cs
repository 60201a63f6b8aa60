/*
 * Builds the audit entries written when an order is created, and supplies query projections that
 * turn Order, Case and AdditionalCopy queries into DTO queries. Each projection is a Func that
 * wraps a Select around an IQueryable, so callers apply it after their own filters and paging, and
 * the provider translates the shape into one query instead of loading whole entities. The case and
 * additional-copy projections hand off to DAORequisition, so orders and requisitions return the
 * same DTO shape. BuildActionLogs changes tracked state through the order's collection and
 * _context's repository, but it does not save anything itself.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Domain.Services.Requisitions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        /// <summary>
        /// Adds one Created entry to the order and one Created entry for the patient, both stamped
        /// with dto.CreatedById and local DateTime.Now. The order entry is linked through the
        /// navigation collection, so its order key comes from the graph. The patient entry is not
        /// linked to the entity, so it needs dto.PatientId set explicitly.
        /// </summary>
        private void BuildActionLogs(Order entity, OrderDTO dto)
        {
            // Creates the collection only when it is null; otherwise the new entry is added after
            // any entries already there, so calling this twice gives two Created logs.
            if (entity.OrderActionLogs == null)
            {
                entity.OrderActionLogs = new List<OrderActionLog>();
            }
            var actionLog = new OrderActionLog
            {
                Type = ActionType.Created,
                DateTime = DateTime.Now,
                LocationType = LocationType.MIVITIX,
                EmployeeId = dto.CreatedById
            };

            entity.OrderActionLogs.Add(actionLog);
            var patientActionLog = new PatientActionLog
            {
                PatientId = dto.PatientId,
                Type = ActionType.Created,
                DateTime = DateTime.Now,
                LocationType = LocationType.MIVITIX,
                EmployeeId = dto.CreatedById
            };
            // The patient log goes through the context's repository because it is not reachable
            // from the order graph; without this insert it would never be tracked.
            _context.GetRepository<PatientActionLog>().Insert(patientActionLog);
        }

        /// <summary>
        /// Same delegate as DAORequisition's, so an order's additional copies project exactly like
        /// a requisition's.
        /// </summary>
        public static Func<IQueryable<AdditionalCopy>, IQueryable<AdditionalCopyOrderRequisitionDTO>> ProjectionAdditionalCopies()
        {
            return DAORequisition.ProjectionAdditionalCopies();
        }

        /// <summary>
        /// Each related collection is reduced to its Id list inside the Select, so the provider
        /// fetches only keys rather than full CollectionSite, Physician, Case, Document or
        /// CancellationReason rows.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderDTO>> Projection()
        {
            // The scalar members and id lists that OrderDTO(Order) copies.
            return data => data.Select(c => new OrderDTO
            {
                Id = c.Id,
                Active = c.Active,
                RowVersion = c.RowVersion,
                Sequence = c.Sequence,
                Code = c.CodeValue,
                CodeSeed = c.CodeSeed,
                Priority = c.Priority,
                CreatedDate = c.CreatedDate,
                ModifiedDate = c.ModifiedDate,
                OrderDate = c.OrderDate,
                CollectionDate = c.CollectionDate,
                SendNotification = c.SendNotification,
                NotifiedDate = c.NotifiedDate,
                Status = c.Status,
                BillingStatus = c.BillingStatus,
                PatientId = c.PatientId,
                PatientClientId = c.PatientClientId,
                Fasting = c.Fasting,
                ReceivedDate = c.ReceivedDate,
                BillingType = c.BillingInfoType,
                TravelFeeType = c.TravelFeeType,
                BillingUnits = c.BillingUnits,
                OrderEntryAlert = c.OrderEntryAlert,
                ReportComment = c.ReportComment,
                RequisitionComments = c.RequisitionComments,
                PatientFirstName = c.PatientFirstName,
                PatientLastName = c.PatientLastName,
                PatientPrimaryPhysicianId = c.PatientPrimaryPhysicianId,
                ConfirmatoryTests = c.ConfirmatoryTests,
                EmployerId = c.EmployerId,
                AttorneyId = c.AttorneyId,
                RequisitionTypeId = c.RequisitionTypeId,
                RelatedToEmployment = c.RelatedToEmployment,
                RelatedToAuto = c.RelatedToAuto,
                InjuryDate = c.InjuryDate,
                ExternalCollectedBy = c.ExternalCollectedBy,
                CollectedById = c.CollectedById,
                CollectionSites = c.CollectionSites.Select(x => x.Id).ToList(),
                Physicians = c.Physicians.Select(x => x.Id).ToList(),
                Cases = c.Cases.Select(x => x.Id).ToList(),
                Documents = c.Documents.Select(x => x.Id).ToList(),
                CancellationReasons = c.CancellationReasons.Select(x => x.Id).ToList(),
                OrderStatusJob = c.OrderStatusJob
            });
        }

        /// <summary>
        /// RelatedEntryCode reaches through the RelatedEntry navigation; under Entity Framework
        /// translation this becomes a join, so an order with no related entry does not throw the
        /// way the same expression would in memory.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderHistoryDTO>> ProjectionOrderHistory()
        {
            return text => from x in text
                           select new OrderHistoryDTO
                           {
                               Id = x.Id,
                               Code = x.CodeValue,
                               Priority = x.Priority,
                               BillingStatus = x.BillingStatus,
                               Status = x.Status,
                               CollectionDate = x.CollectionDate,
                               RelatedEntryCode = x.RelatedEntry.CodeValue
                           };
        }

        /// <summary>
        /// Shares DAORequisition's case projection so case rows look the same whether they are
        /// loaded for an order or a requisition.
        /// </summary>
        public static Func<IQueryable<Case>, IQueryable<CaseOrderRequisitionDTO>> ProjectionCases()
        {
            return DAORequisition.ProjectionCases();
        }

        /// <summary>
        /// Reads only the fields needed to re-evaluate status. Each order test is flattened with
        /// its Test's Type, so status logic can check test kind and release dates without loading
        /// Test entities.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderDTO>> ProjectionUpdateStatus()
        {
            return text => from x in text
                           select new OrderDTO
                           {
                               Id = x.Id,
                               Code = x.CodeValue,
                               CreationDate = x.CreationDate,
                               ModifiedDate = x.ModifiedDate,
                               Status = x.Status,
                               BillingStatus = x.BillingStatus,
                               Priority = x.Priority,
                               ReportComment = x.ReportComment,
                               PatientId = x.PatientId,
                               CancelledDate = x.CancelledDate,
                               // OrderService.UpdateStatus reads the order's cancellation reasons and tests.
                               CancellationReasons = x.CancellationReasons.Select(c => c.Id).ToList(),
                               OrderTest = x.Tests.Select(t => new M2MOrderTestDTO
                               {
                                   Id = t.Id, OrderId = t.OrderId, TestId = t.TestId, Status = t.Status, Cancelled = t.Cancelled,
                                   TestType = t.Test.Type, ReleaseDate = t.ReleasedDate, PreliminaryReleasedDate = t.PreliminaryReleasedDate
                               }).ToList()
                           };
        }

        /// <summary>
        /// Only tests with Level equal to 0 contribute short names; for example, an order with
        /// tests at levels 0, 0 and 1 yields two names. ClientName comes from the PatientClient
        /// navigation rather than a stored copy on the order.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderAbnDTO>> ProjectionAbn()
        {
            return text => from x in text
                           select new OrderAbnDTO
                           {
                               Id = x.Id,
                               Code = x.CodeValue,
                               FirstName = x.PatientFirstName,
                               LastName = x.PatientLastName,
                               ClientName = x.PatientClient.Name,
                               Tests = x.Tests.Where(t => t.Level == 0).Select(t => t.Test.ShortName),
                               Status = x.Status,
                               BillingStatus = x.BillingStatus,
                               AbnStatus = x.ABNStatus
                           };
        }

        /// <summary>
        /// Gives one export row per order. Test names use the same Level 0 filter as the ABN
        /// projection, and instrument file paths are read through each link's InstrumentFile, so
        /// both lists are built in the same query.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<MIVITIX.Core.DataTransferObjects.Results.Toxicology.BatchExportDTO>> ProjectionBatchExport()
        {
            return text => from x in text
                           select new MIVITIX.Core.DataTransferObjects.Results.Toxicology.BatchExportDTO
                           {
                               Id = x.Id,
                               Code = x.CodeValue,
                               Date = x.OrderDate,
                               ClientName = x.PatientClient.Name,
                               Unit = x.PatientUnit.Name,
                               LastName = x.PatientLastName,
                               FirstName = x.PatientFirstName,
                               BirthDate = x.Patient.BirthDate,
                               PatientCode = x.Patient.Code,
                               Status = x.Status,
                               Run = x.Run,
                               Tests = x.Tests.Where(t => t.Level == 0).Select(t => new MIVITIX.Core.DataTransferObjects.Results.Toxicology.BatchResultTestExportDTO { Name = t.Test.Name }).ToList(),
                               InstrumentFiles = x.InstrumentFiles.Select(i => new MIVITIX.Core.DataTransferObjects.Results.Toxicology.BatchInstrumentExportDTO { Path = i.InstrumentFile.Path }).ToList()
                           };
        }

        /// <summary>
        /// Flattens patient, client, unit, room and collector names into one search row, so a
        /// result list needs no further lookups. Names come from navigations joined at query time.
        /// Bed is read straight from the order, and ExternalCollectedBy sits beside the collector's
        /// first and last name.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderSearchDTO>> ProjectionOrderSearch()
        {
            return text => from x in text
                           select new OrderSearchDTO
                           {
                               Id = x.Id,
                               Code = x.CodeValue,
                               CollectionDate = x.CollectionDate,
                               ReceivedDate = x.ReceivedDate,
                               LastName = x.PatientLastName,
                               FirstName = x.PatientFirstName,
                               BirthDate = x.Patient.BirthDate,
                               Client = x.PatientClient.Name,
                               Unit = x.PatientUnit.Name,
                               Room = x.PatientRoom.Name,
                               Bed = x.PatientBed,
                               Status = x.Status,
                               OrderStatusJob = x.OrderStatusJob,
                               CollectedByFirstName = x.CollectedBy.FirstName,
                               CollectedByLastName = x.CollectedBy.LastName,
                               ExternalCollectedBy = x.ExternalCollectedBy,
                               BillingInfoType = x.BillingInfoType,
                               BillingStatus = x.BillingStatus
                           };
        }
    }
}
