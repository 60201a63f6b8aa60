using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Requisitions;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions
{
    /// <summary>
    /// Data service for requisitions, their signatures, medical notes, internal comments and
    /// additional fee links, all read and written through one unit of work owned by this instance.
    /// </summary>
    public class RequisitionServices : IRequisitionServices, IDisposable, IInternalCommentService<RequisitionInternalCommentDTO>
    {
        private readonly IUnitOfWork _context;

        /// <summary>
        /// The configuration argument is accepted but not used; only the connection string reaches
        /// the unit of work.
        /// </summary>
        public RequisitionServices(string connectionString, SqlConfiguration configuration)
            {
                _context = new EfUnitOfWork(connectionString);
            }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IList<RequisitionViewExtendedDTO> GetById(IEnumerable<int> reqIds)
        {
            // Ids are queried in chunks so each query's Contains list stays bounded; an empty id
            // list yields an empty result.
            var chunks = reqIds.Split();
            var result = chunks.SelectMany(chunk =>
            {
                var requisitions = _context.GetRepository<vwRequisitions>()
                    .GetById(chunk)
                    .ProjectTo<RequisitionViewExtendedDTO>(DataAccessMapper.Instance.ConfigurationProvider);

                return requisitions;
            });

            // ToList runs every chunk query now, while the unit of work is still open.
            return result.ToList();
        }

        public RequisitionSignedDTO GetRequisitionSigned(int reqId)
        {
            // SingleOrDefault returns null when the requisition has no signature and throws if it
            // has more than one.
            return this._context.GetRepository<RequisitionSignatureImage>().GetAll(false).Where(t => t.RequisitionId == reqId).ProjectTo<RequisitionSignedDTO>(DataAccessMapper.Instance.ConfigurationProvider).SingleOrDefault();
        }

        public string GetRequisitionMedicalNotes(int requisitionId) 
        {
            // Returns null both when the requisition does not exist and when its notes are null.
            return _context.GetRepository<Requisition>().GetAll(false).Where(x => x.Id == requisitionId).Select(x => x.MedicalNotes).SingleOrDefault();
        }

        /// <summary>
        /// Returns an unexecuted query, newest comment first, so the caller must enumerate it
        /// before this service is disposed.
        /// </summary>
        public IQueryable<RequisitionInternalCommentDTO> GetInternalComments(int relationId)
        {
            return _context.GetRepository<RequisitionInternalComment>().GetAll(false).Where(t => t.RequisitionId == relationId).OrderByDescending(x => x.Id)
                .ProjectTo<RequisitionInternalCommentDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void AddInternalComment(int entityId, InternalCommentDTO internalComment)
        {
            var internalCommentEntity =
                new RequisitionInternalComment
                {
                    RequisitionId = entityId
                };

            internalCommentEntity.Date = internalComment.Date;
            internalCommentEntity.EmployeeId = internalComment.EmployeeId;
            internalCommentEntity.Origin = internalComment.Origin;
            internalCommentEntity.OtherUser = internalComment.OtherUser;
            internalCommentEntity.Text = internalComment.Text;
            // New comments always start active regardless of the incoming DTO.
            internalCommentEntity.Active = true;

            // Inserted and committed at once, so each call is its own database round trip.
            _context.Insert(internalCommentEntity);
            _context.Commit(true);
        }

        /// <summary>
        /// Builds one comment per requisition id and saves them in a single bulk insert; duplicate
        /// ids produce duplicate comments, and an empty list inserts nothing.
        /// </summary>
        public void AddMultipleInternalComment(IList<int> entityIds, InternalCommentDTO internalCommentDTO)
        {
            var internalCommentEntities = new List<RequisitionInternalComment>();
            foreach (var entityId in entityIds)
            {
                var internalCommentEntity = new RequisitionInternalComment
                {
                    RequisitionId = entityId
                };

                internalCommentEntity.Date = internalCommentDTO.Date;
                internalCommentEntity.EmployeeId = internalCommentDTO.EmployeeId;
                internalCommentEntity.Origin = internalCommentDTO.Origin;
                internalCommentEntity.OtherUser = internalCommentDTO.OtherUser;
                internalCommentEntity.Text = internalCommentDTO.Text;
                internalCommentEntity.Active = true;

                internalCommentEntities.Add(internalCommentEntity);
            }
            _context.BulkInsertMultiple(internalCommentEntities);
        }

        /// <summary>
        /// Manages the AdditionalFees - Requisition relationship. clearing the old relationship and assign the new ones if needed
        /// </summary>
        /// <param name="reqIds">Requisition Ids to manage</param>
        /// <param name="selectedIds">additionalFeeIds for assign to the new requisitions</param>
        public void UpdateRequisitionAdditionalFees(IEnumerable<int> reqIds, IEnumerable<int> selectedIds)
        {
            // Both inputs are materialized once because they are enumerated several times below.
            var selectedFeeIds = selectedIds.ToList();
            var requisitions = reqIds.ToList();
            // Loads every existing fee link for all requisitions, chunked, so the per-requisition
            // loop below makes no further queries. Inactive links are included and are kept or
            // deleted like any other.
            var relationsM2M = requisitions.Split()
                .SelectMany(range =>
                    _context.GetRepository<M2MBillingAditionalFeeRequisition>().GetAll(false)
                        .Where(t => range.Contains(t.RequisitionId))
                        .ToList())
                .ToList();

            //get and iterate every Requisition Id to make the override
            foreach (var reqId in requisitions)
            {
                var feeRelatedToReq = relationsM2M.Where(x => x.RequisitionId == reqId).ToList();
                // Existing links whose fee is still selected are kept untouched; everything else
                // for this requisition is deleted. With an empty selection every link is deleted.
                var feeRelatedIdToReq = feeRelatedToReq.Where(x => selectedFeeIds.Contains(x.AditionalFeeId)).ToList();

                // to find the m2m entities that must be removed (that current m2m items without the ones with the same id as in the selected or new ids)
                // marks as DELETED the entity state for them thank to the method Delete
                foreach (var relation in feeRelatedToReq.Except(feeRelatedIdToReq).ToList())
                {
                    _context.Delete(relation);
                }

                var idsFromfeeRelatedIdToReq = feeRelatedIdToReq.Select(x => x.AditionalFeeId).ToList();

                //to insert the new ones
                var newAdditionalFeeToAdd = selectedFeeIds.Except(idsFromfeeRelatedIdToReq).ToList();

                // to insert the m2m entities with the new ids (selected or new), thank to Insert method will be marked entity state as ADDED
                foreach (var feeId in newAdditionalFeeToAdd)
                {
                    _context.Insert(new M2MBillingAditionalFeeRequisition()
                    {
                        AditionalFeeId = feeId,
                        RequisitionId = reqId,

                        Active = true
                    });
                }
            }

            // Next all entities marked for insert and delete will be save it in commit to avoid doing unnecessary multiple action on the database and preserve the performance
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Get all Additional Fee Ids associated with requisition
        /// </summary>
        /// <param name="reqIds"></param>
        /// <returns></returns>
        public IEnumerable<int> GetAdditionalFeeIdsByRequisitionIds(IEnumerable<int> reqIds)
        {
            // Unlike the update above, this reads active links only.
            var m2mRepository = _context.GetRepository<M2MBillingAditionalFeeRequisition>();

            // The query is lazy and runs only when the caller enumerates it, which must happen
            // before disposal. A fee shared by several requisitions appears once per requisition.
            var result = reqIds.Split()
                .SelectMany(chunkIds => m2mRepository.GetActives().Where(x => chunkIds.Contains(x.RequisitionId))
                .Select(t => t.AditionalFeeId));
            
            return result;
        }
    }
}
