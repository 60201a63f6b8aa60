using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        /// <summary>
        /// Records creation of an order twice: one entry in the order's own log and one in the
        /// patient's log, both stamped with the same employee and location.
        /// </summary>
        private void BuildActionLogs(Order entity, OrderDTO dto)
        {
            // A freshly built entity may have no collection yet; creating it keeps the Add below
            // from throwing.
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

            // The order log travels with the entity and is saved when the order is saved; the
            // patient log below is inserted separately through its repository, so it depends on
            // the same context being saved for both to persist.
            entity.OrderActionLogs.Add(actionLog);
            // DateTime.Now is read again here, so the two log entries can differ by a few ticks;
            // nothing should match them on an exact timestamp.
            var patientActionLog = new PatientActionLog
            {
                PatientId = dto.PatientId,
                Type = ActionType.Created,
                DateTime = DateTime.Now,
                LocationType = LocationType.MIVITIX,
                EmployeeId = dto.CreatedById
            };
            // Nothing here guards against a missing PatientId on the DTO; the insert takes
            // whatever value it carries.
            _context.GetRepository<PatientActionLog>().Insert(patientActionLog);
        }

        /// <summary>
        /// Returns a shared projection so every query for extra report copies uses the same shape.
        /// </summary>
        public static Func<IQueryable<AdditionalCopy>, IQueryable<AdditionalCopyOrderRequisitionDTO>> ProjectionAdditionalCopies()
        {
            return AdditionalCopyProjection.GetProjection;
        }

        /// <summary>
        /// Shared default order projection, used where the full order DTO is wanted.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderDTO>> Projection()
        {
            return OrderProjection.GetProjection;
        }

        /// <summary>
        /// Shape for order history. Runs inside the database query, so navigation properties read
        /// here are translated to joins rather than loaded lazily.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderHistoryDTO>> ProjectionOrderHistory()
        {
            return text => from x in text
                           select new OrderHistoryDTO
                           {
                               Id = x.Id,
                               Description = x.Description,
                               DateCreated = x.DateCreated,
                               LastModified = x.LastModified,
                               CreatedBy = x.CreatedBy,
                               LastModifiedBy = x.LastModifiedBy,
                               PatientId = x.PatientId,
                               OrderNumber = x.OrderNumber,
                               Type = x.OrderType,
                               Urgency = x.UrgencyType,
                               Status = x.OrderStatus,
                               Notes = x.OrderNotes,
                               PanelName = x.AssayPanel.Name,
                               ProfileName = x.AssayPanel.AssayProfile.Name,
                               EntryMethod = x.EntryMethod,
                               PhysicianId = x.EmployeedId,
                               PhysicianType = x.Employee.EmployeeType,
                               PhysicianLastName = x.Employee.LastName,
                               PhysicianFirstName = x.Employee.FirstName,
                               CollectionDate = x.CollectionDate,
                               CaseId = x.CaseId,
                               CaseNumber = x.Case.CaseNumber,
                               Client = (from cl in x.Case.Client
                                         select new ClientDTO
                                         {
                                             Id = cl.Id,
                                             Description = cl.Description,
                                             NomenclatureId = cl.NomenclatureId,
                                             ClientType = cl.ClientType,
                                             FirstName = cl.FirstName,
                                             LastName = cl.LastName,
                                             City = cl.City
                                         }).FirstOrDefault(),
                               AssayResults = from a in x.AssayPanel.AssayPanelsAssays
                                              select new OrderAssayResultHistoryDTO
                                              {
                                                  OrderId = x.Id,
                                                  PanelName = x.AssayPanel.Name,
                                                  AssayName = a.Assay.Name,
                                                  AssayNomenclatureId = a.Assay.NomenclatureId,
                                                  TestCode = a.Assay.Code,
                                                  TestIsConfirmation = (bool?)a.Assay.IsConfirmation
                                              }
                           };
        }

        /// <summary>
        /// Shared projection for cases on an order requisition.
        /// </summary>
        public static Func<IQueryable<Case>, IQueryable<CaseOrderRequisitionDTO>> ProjectionCases()
        {
            return CaseProjection.GetProjection;
        }

        /// <summary>
        /// Slim shape used when changing an order's status; the cancellation comment is exposed as
        /// Comment.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderDTO>> ProjectionUpdateStatus()
        {
            return text => from x in text
                           select new OrderDTO
                           {
                               Id = x.Id,
                               DateCreated = x.DateCreated,
                               LastModified = x.LastModified,
                               Category = x.Category,
                               OrderGenus = x.OrderGenus,
                               Status = x.OrderStatus,
                               Urgency = x.UrgencyType,
                               Comment = x.CancellationComment,
                               PatientId = x.PatientId,
                               PanelName = x.AssayPanel.Name,
                               PanelNomenclatureId = x.AssayPanel.NomenclatureId,
                               ProfileName = x.AssayPanel.AssayProfile.Name,
                               ProfileNomenclateId = x.AssayPanel.AssayProfile.NomenclatureId,
                               MethodOfEntry = x.EntryMethod,
                               OrderNumber = x.OrderNumber,
                               Type = x.OrderType,
                               CreatedById = x.CreatedBy,
                               CaseId = x.CaseId,
                               DrugClasses = (from y in x.AssayPanel.DrugClasses
                                              select new DrugClassDTO
                                              {
                                                  Id = y.Id,
                                                  Name = y.Name
                                              }).ToList()
                           };
        }

        /// <summary>
        /// Shape for the advance notice, carrying the patient's signature and the full action log
        /// so the caller can see who created or acted on the order.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderAbnDTO>> ProjectionAbn()
        {
            return text => from x in text
                           select new OrderAbnDTO
                           {
                               PanelName = x.AssayPanel.Name,
                               PanelNomenclatureId = x.AssayPanel.NomenclatureId,
                               OrderNumber = x.OrderNumber,
                               OrderId = x.Id,
                               ProfileName = x.AssayPanel.AssayProfile.Name,
                               EmployeeId = x.CreatedBy,
                               PatientSignature = x.PatientSignature,
                               UrgencyType = x.UrgencyType,
                               MethodOfEntry = x.EntryMethod,
                               DrugClasses = (from y in x.AssayPanel.DrugClasses
                                              select new DrugClassDTO
                                              {
                                                  Name = y.Name,
                                                  Id = y.Id
                                              }).ToList(),
                               OrderActionLogs = (from y in x.OrderActionLogs
                                                  select new OrderActionLogDTO
                                                  {
                                                      Sequence = y.Sequence,
                                                      DateTime = y.DateTime,
                                                      Type = y.Type,
                                                      LocationType = y.LocationType,
                                                      EmployeeId = y.EmployeeId
                                                  }).ToList()
                           };
        }

        /// <summary>
        /// Minimal shape for batch export: the order number is exposed as the accession number.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<MIVITIX.Core.DataTransferObjects.Results.Toxicology.BatchExportDTO>> ProjectionBatchExport()
        {
            return text => from x in text
                           select new MIVITIX.Core.DataTransferObjects.Results.Toxicology.BatchExportDTO
                           {
                               OrderId = x.Id,
                               AccessionNumber = x.OrderNumber,
                               DateCreated = x.DateCreated
                           };
        }

        /// <summary>
        /// Shape for order search results. Only the client's description is filled; every other
        /// client field stays at its default.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderSearchDTO>> ProjectionOrderSearch()
        {
            return text => from x in text
                           select new OrderSearchDTO
                           {
                               CaseId = x.CaseId,
                               CaseNumber = x.Case.CaseNumber,
                               Client = (from y in x.Case.Client
                                         select new ClientDTO
                                         {
                                             Description = y.Description
                                         }).FirstOrDefault(),
                               DateCreated = x.DateCreated,
                               PatientDTO = new PatientDTO
                               {
                                   DateOfBirth = x.Patient.DateOfBirth,
                                   LastName = x.Patient.LastName,
                                   FirstName = x.Patient.FirstName,
                                   Id = x.Patient.Id
                               },
                               OrderId = x.Id,
                               OrderNumber = x.OrderNumber,
                               ExpectedCompletionDate = x.ExpectedCompletionDate
                           };
        }
    }
}
