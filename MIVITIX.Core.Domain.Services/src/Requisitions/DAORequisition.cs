/*
 * Reads and updates requisitions through the generic DAO base, turning entities into DTOs for
 * history, comments, billing, cases, additional copies, tags and a vendor-facing lookup. Reads
 * either project a query through helpers such as Projection, or load entities with GetById and
 * copy fields into DTOs in memory. Single-requisition writes change a tracked entity and then call
 * _context.BulkCommit(true). Bulk writes use _context.Update with a filter and a member-init
 * expression, and load entities only where a child collection must change. UpdateTags loads tags
 * through a DAOTag built on the same _context, so added tags belong to the unit of work that
 * commits them.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Tags;
using MIVITIX.Core.Domain.Services.Tests;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {
        /// <summary>
        /// Builds the DAO from a connection string and SQL configuration, which are handed to the
        /// base class.
        /// </summary>
        public DAORequisition(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Builds the DAO on an existing EfUnitOfWork, so it can share one context with other DAOs.
        /// </summary>
        public DAORequisition(EfUnitOfWork context) : base(context)
        {
        }

        /// <summary>
        /// GetAllRequisitionEntities
        /// </summary>
        /// <returns>IQueryable<Requisition></returns>
        public IQueryable<Requisition> GetAllRequisitionEntities()
        {
            return GetAll(false);
        }

        public IQueryable<RequisitionDTO> GetAllRequisitions()
        {
            // Projection() returns a function that is applied to the entity query, so the result
            // is still an IQueryable of DTOs.
            return Projection()(GetAll(false));
        }

        #region History

        public IQueryable<RequisitionHistoryDTO> GetRequisitionHistoryByPatient(int Id)
        {
            // ToList runs the query here, and the DTOs below are built in memory from the loaded
            // entities and their included tests, physicians and collector.
            var res = GetAll(false)
                .Include(x => x.Tests)
                .Include(x => x.Tests.Select(t => t.Test))
                .Include(x => x.Physicians)
                .Include(x => x.CollectedBy)
                .Where(x => x.PatientId == Id)
                .ToList();

            var requisitionDTOs = new List<RequisitionHistoryDTO>();
            foreach (var entity in res)
            {
                var requisitionHistory = new RequisitionHistoryDTO
                {
                    Id = entity.Id,
                    Code = entity.CodeValue,
                    RequisitionStatusJob = entity.RequisitionStatusJob,
                    Priority = entity.Priority,
                    CollectionDate = entity.CollectionDate,
                    Client = entity.PatientClient.Name,
                    RelatedEntryCode = entity.RelatedEntry != null ? entity.RelatedEntry.CodeValue : string.Empty,
                    Status = entity.Status,
                    Active = entity.Active,
                    Tests = entity.Tests
                            .Where(test => test.Level == 0)
                            .Select(x => new TestDTO
                            {
                                Id = x.Test.Id,
                                Code = x.Test.Code,
                                Name = x.Test.Name,
                                Active = x.Test.Active
                            }),
                    Physicians = entity.Physicians.Select(x => new Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO
                    {
                        Id = x.Id,
                        FirstName = x.FirstName,
                        LastName = x.LastName,
                        Active = x.Active
                    })
                };

                // The collector is taken from the employee link first, formatted as "LastName,
                // FirstName". Only when there is no employee id is the free-text
                // ExternalCollectedBy used. If both are missing, CollectedBy stays unset.
                if (entity.CollectedById.HasValue)
                {
                    requisitionHistory.CollectedBy = entity.CollectedBy.LastName + ", " + entity.CollectedBy.FirstName;
                }
                else if (!string.IsNullOrEmpty(entity.ExternalCollectedBy))
                {
                    requisitionHistory.CollectedBy = entity.ExternalCollectedBy;
                }
                requisitionDTOs.Add(requisitionHistory);
            }

            // AsQueryable wraps the in-memory list, so any further query operators run in memory
            // and not in the database.
            return requisitionDTOs.AsQueryable();
        }

        #endregion

        #region Specific Updates

        public void UpdateCollectionDate(IEnumerable<int> ids, DateTime collectionDate, bool sendNotification)
        {
            // Every matched requisition gets the same collection date and notification flag, and
            // each one goes through Update separately.
            foreach (var entity in GetById(ids, false).ToList())
            {
                entity.CollectionDate = collectionDate;
                entity.SendNotification = sendNotification;
                Update(entity);
            }
        }

        #endregion

        #region Cases

        public IQueryable<CaseOrderRequisitionDTO> GetCasesByRequisition(int requisitionId)
        {
            // The requisition's Cases collection is wrapped as an IQueryable so the same
            // ProjectionCases function can be applied to it.
            var cases = GetById(requisitionId).Cases.AsQueryable();

            return ProjectionCases()(cases);
        }

        #endregion

        #region Comments

        public RequisitionCommentsDTO GetCommentsDTO(int requisitionId)
        {
            var entity = GetById(requisitionId);

            var dto = new RequisitionCommentsDTO
            {
                ReportComments = entity.ReportComment,
                RequisitionComments = entity.RequisitionComments,
                RefLabRequisitionComments = entity.RefLabRequisitionComments,
                AlertComments = entity.OrderEntryAlert,
            };

            // RequisitionInternalComments is filled only when the entity has a collection.
            // Otherwise it keeps whatever value the DTO starts with.
            if (entity.InternalComments != null)
            {
                dto.RequisitionInternalComments = entity.InternalComments.Select(ric => new RequisitionInternalCommentDTO
                {
                    Active = ric.Active,
                    Date = ric.Date,
                    CreatedDate = ric.CreatedDate,
                    EmployeeId = ric.EmployeeId,
                    Id = ric.Id,
                    LastModifiedDate = ric.LastModifiedDate,
                    Origin = ric.Origin,
                    OtherUser = ric.OtherUser,
                    RequisitionId = ric.RequisitionId,
                    RowVersion = ric.RowVersion,
                    Text = ric.Text,
                    EmployeeName = ric.EmployeeId.HasValue ? (ric.Employee.LastName + " " + ric.Employee.FirstName) : string.Empty,
                }).ToList();
            }

            return dto;
        }

        #endregion

        #region Billing

        public RequisitionBillingDTO GetBillingDTO(int requisitionId)
        {
            var entity = GetById(requisitionId);

            // Only these four billing fields are copied from the entity.
            var dto = new RequisitionBillingDTO
            {
                BillingType = entity.BillingInfoType,
                TravelFeeType = entity.TravelFeeType,
                BillingUnits = entity.BillingUnits,
                BillingPriorAuthorization = entity.BillingPriorAuthorization
            };

            return dto;
        }

        #endregion

        public IQueryable<AdditionalCopyOrderRequisitionDTO> GetAdditionalCopiesByRequisition(int requisitionId)
        {
            var requisition = GetById(requisitionId);

            var additionalCopiesForRequisition = requisition.AdditionalCopies;

            var dtos = new List<AdditionalCopyOrderRequisitionDTO>();
            foreach (RequisitionAdditionalCopy c in additionalCopiesForRequisition)
            {
                // Each additional copy is converted by the DTO's constructor, one for one.
                dtos.Add(new AdditionalCopyOrderRequisitionDTO(c));
            }

            return dtos.AsQueryable<AdditionalCopyOrderRequisitionDTO>();
        }

        public RequisitionDTO GetByIdDto(int id)
        {
            return new RequisitionDTO(GetById(id));
        }

        public RequisitionIxtevoDTO GetRequisitionIxtevoBy(int patientId,DateTime collectionDate, RequisitionStatus status)
        {
            // The window runs from collectionDate through exactly one day later, and both ends are
            // included. For example, a midnight value matches collections up to and including
            // midnight of the next day.
            var collectionDateUpperBound = collectionDate + TimeSpan.FromDays(1);
            // The filter and projection run as one query, and FirstOrDefault returns null when no
            // requisition matches the patient, status and window.
            return ProjectionForIxtevo()(GetAll(true).Where(x => x.PatientId == patientId && x.Status == status && x.CollectionDate >= collectionDate && x.CollectionDate <= collectionDateUpperBound)).FirstOrDefault();
        }

        #region Tags
        public IEnumerable<int> GetTags(int id)
        {
            // The Select is deferred, so the ids are read from Tags when the caller enumerates the
            // result.
            return GetById(id).Tags.Select(x => x.Id);
        }

        public void UpdateRequisitionJobStatus(int requisitionId, OrderRequisitionStatus status)
        {
            var res = GetById(requisitionId);
            res.RequisitionStatusJob = status;
            Update(res);
        }

        /// <summary>
        /// The loop brings each requisition's tags in line with tagIds. All changes are saved by a
        /// single BulkCommit at the end.
        /// </summary>
        public void UpdateTags(IEnumerable<int> requisitionIds, IEnumerable<int> tagIds)
        {
            var requisitions = GetById(requisitionIds, true).ToList();
            var daoTag = new DAOTag(_context);

            var newTags = tagIds.ToList();

            foreach (var entity in requisitions)
            {
                var existingTags = entity.Tags.Select(x => x.Id).ToList();
                // tagsToDelete holds the ids that are in tagIds but not yet on the requisition.
                // These are the ones added below.
                var tagsToDelete = newTags.Except(existingTags).ToList();
                // tagsToAdd holds the ids on the requisition that are missing from tagIds. These
                // are the ones removed below.
                var tagsToAdd = existingTags.Except(newTags).ToList();

                // ToList makes a copy, so removing from entity.Tags does not change the sequence
                // being looped over.
                foreach (var tagId in tagsToAdd.ToList())
                {
                    var tagToRemove = entity.Tags.SingleOrDefault(x => x.Id == tagId);
                    entity.Tags.Remove(tagToRemove);
                }

                // The missing tag ids are sent to daoTag.GetById in chunks made by Split(1000),
                // and the tags found are added to the requisition.
                foreach (var tag in tagsToDelete.Split(1000).SelectMany(chunkIds => daoTag.GetById(chunkIds, false)))
                {
                    entity.Tags.Add(tag);
                }
            }

            // One commit saves the tag changes for every requisition loaded above.
            _context.BulkCommit(true);
        }
        #endregion

        #region Comment Updates

        /// <summary>
        /// Overwrites the four text comment fields with the DTO values, appends any new internal
        /// comments, then commits once.
        /// </summary>
        public void SetRequisitionComments(int requisitionId, RequisitionCommentsDTO dto)
        {
            var entity = GetById(requisitionId);

            entity.ReportComment = dto.ReportComments;
            entity.RequisitionComments = dto.RequisitionComments;
            entity.RefLabRequisitionComments = dto.RefLabRequisitionComments;
            entity.OrderEntryAlert = dto.AlertComments;

            UpdateInternalComments(entity, dto);

            _context.BulkCommit(true);
        }

        public void SetRequisitionComments(IEnumerable<int> requisitionIds, RequisitionCommentsDTO dto)
        {
            // A set-based update writes the four comment fields to every requisition whose id is
            // in requisitionIds, without loading those entities.
            _context.Update<Requisition>(x => requisitionIds.Contains(x.Id), requisition => new Requisition
            {
                ReportComment = dto.ReportComments,
                RequisitionComments = dto.RequisitionComments,
                RefLabRequisitionComments = dto.RefLabRequisitionComments,
                OrderEntryAlert = dto.AlertComments
            });

            // Entities are loaded only when the DTO has internal comments to add. This saves a
            // load and a commit when there are none.
            if ((dto.RequisitionInternalComments != null) && (dto.RequisitionInternalComments.Any()))
            {
                var entities = GetById(requisitionIds, false).ToList();

                foreach (var entity in entities)
                {
                    UpdateInternalComments(entity, dto);
                }

                _context.BulkCommit(true);
            }
        }

        /// <summary>
        /// Only adds comments: existing internal comments are never changed or removed here.
        /// Nothing happens when the DTO list is null.
        /// </summary>
        private void UpdateInternalComments(Requisition entity, RequisitionCommentsDTO dto)
        {
            if (dto.RequisitionInternalComments != null)
            {
                // An Id of 0 marks a comment the database has not stored yet, and only those
                // comments are appended.
                var newInternalComments = dto.RequisitionInternalComments.Where(x => x.Id == 0);

                // A requisition with no comment collection gets an empty list first, so Add has a
                // target.
                if (entity.InternalComments == null)
                {
                    entity.InternalComments = new List<RequisitionInternalComment>();
                }
                foreach (var ic in newInternalComments)
                {
                    // RequisitionId is copied from the DTO, and the comment is also added to this
                    // entity's collection.
                    var newInternalComment = new RequisitionInternalComment
                    {
                        Date = ic.Date,
                        EmployeeId = ic.EmployeeId,
                        Origin = ic.Origin,
                        OtherUser = ic.OtherUser,
                        RequisitionId = ic.RequisitionId,
                        Text = ic.Text
                    };
                    entity.InternalComments.Add(newInternalComment);
                }
            }
        }

        #endregion

        #region Update Billing

        /// <summary>
        /// Only BillingInfoType and BillingPriorAuthorization are changed. The other billing fields
        /// in the DTO are not written.
        /// </summary>
        public void SetRequisitionBilling(int requisitionId, RequisitionBillingDTO dto)
        {
            var entity = GetById(requisitionId);

            entity.BillingInfoType = dto.BillingType;
            entity.BillingPriorAuthorization = dto.BillingPriorAuthorization;

            _context.BulkCommit(true);
        }

        public void SetRequisitionBilling(IEnumerable<int> requisitionIds, RequisitionBillingDTO dto)
        {
            // This set-based update writes only BillingInfoType to every matching requisition.
            _context.Update<Requisition>(x => requisitionIds.Contains(x.Id), requisition => new Requisition
            {
                BillingInfoType = dto.BillingType,
            });
        }

        public void SetRequisitionDocuments(int requisitionId, IList<int> documentIds)
        {
            var entity = GetById(requisitionId);

            // UpdateDocuments changes the entity's documents, and the commit that follows saves
            // them.
            UpdateDocuments(entity, documentIds);

            _context.BulkCommit(true);
        }

        public void SetRequisitionCases(int requisitionId, IList<int> caseIds)
        {
            var entity = GetById(requisitionId);

            // UpdateCases changes the entity's cases, and the commit that follows saves them.
            UpdateCases(entity, caseIds);

            _context.BulkCommit(true);
        }

        #endregion
    }
}
