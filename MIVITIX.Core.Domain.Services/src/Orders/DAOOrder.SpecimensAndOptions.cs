/*
 * Brings an order's specimens, collection sites, medications, AOE answers and internal comments
 * into line with incoming DTOs, copies its scalar option fields, and flags orders whose labels
 * were printed. Most sync methods follow one pattern: load the order's existing rows through a
 * repository from _context, delete those the DTO no longer lists (all of them when the list is
 * null), then update matching rows and insert the rest. UpdateAdditionalOptions copies scalar
 * fields and then calls UpdateCollectionSites and UpdateMedications. Only the label methods
 * commit; UpdateAdditionalOptionsAOE ends by calling this.Update, and the other helpers do
 * neither.
 */
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Services.Results;
using MIVITIX.Core.Domain.Services.Results.Microbiology;
using MIVITIX.Core.Shared.Attributes;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using Z.EntityFramework.Plus;

namespace MIVITIX.Core.Domain.Services.Orders
{
    /// <summary>
    /// DAO Order
    /// </summary>
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        #region Update Functions
        /// <summary>
        /// Rows are matched by SpecimenTypeId. For example, existing types {1,2} and a list with
        /// types {2,3} delete type 1, update Ammount and Automatic on type 2, and insert type 3.
        /// </summary>
        private void UpdateSpecimen(Order entity, IList<OrderSpecimenDTO> list)
        {
            IRepository<Order_Specimen> orderSpecimenRepo = _context.GetRepository<Order_Specimen>();
            List<Order_Specimen> spList = orderSpecimenRepo.GetAll().Where(x => x.OrderId == entity.Id).ToList();
            // A null list counts as "nothing wanted", so every existing specimen row of the order
            // is deleted.
            foreach (Order_Specimen sp in spList.Where(x => list == null || list.Any(y => y.SpecimenTypeId == x.SpecimenTypeId) == false))
            {
                orderSpecimenRepo.Delete(sp);
            }

            // Nothing is inserted or updated for a null list, but the deletions above have already
            // run.
            if (list == null) return;

            foreach (OrderSpecimenDTO m2m in list)
            {
                // The lookup uses spList as loaded before the loop, so rows inserted during this
                // loop are not found by it.
                Order_Specimen m2mEntity = spList.Where(x => x.SpecimenTypeId == m2m.SpecimenTypeId).FirstOrDefault();
                if (m2mEntity == null)
                {
                    var newM2M = new Order_Specimen
                    {
                        Ammount = m2m.Ammount,
                        Automatic = m2m.Automatic,
                        OrderId = entity.Id,
                        SpecimenTypeId = m2m.SpecimenTypeId
                    };
                    entity.Specimens.Add(newM2M);
                    orderSpecimenRepo.Insert(newM2M);
                }
                else
                {
                    m2mEntity.Ammount = m2m.Ammount;
                    m2mEntity.Automatic = m2m.Automatic;
                    orderSpecimenRepo.Update(m2mEntity);
                }
            }
        }
        #endregion
        #region Printed Labels

        /// <summary>
        /// Sets PrintedLabels to true on the order with this Id and commits at once through
        /// BulkCommit, unlike the Update helpers in this file.
        /// </summary>
        public void SetPrintedLabel(int id)
        {
            _context.Update<Order>(x => x.Id == id, x => new Order { PrintedLabels = true });
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Same flag, but matched on CodeValue: every order with that code is flagged, and if none
        /// match nothing changes.
        /// </summary>
        public void SetPrintedLabel(string code)
        {
            _context.Update<Order>(x => x.CodeValue == code, x => new Order { PrintedLabels = true });
            _context.BulkCommit(true);
        }

        #endregion Printed Labels

        #region insert update
        /// <summary>
        /// Adds new comments only; existing comments are never edited or removed here. dto itself
        /// is dereferenced, so it must not be null; a null OrderInternalComments list leaves the
        /// entity untouched.
        /// </summary>
        private void UpdateInternalComments(Order entity, OrderCommentsDTO dto)
        {
            if (dto.OrderInternalComments != null)
            {
                // Id 0 marks a comment not yet saved. For example, incoming Ids {0, 5, 0} produce
                // two new comments, and the one with Id 5 is ignored.
                var toInsert = dto.OrderInternalComments.Where(x => x.Id == 0);
                if (entity.InternalComments == null)
                {
                    entity.InternalComments = new List<OrderInternalComment>();
                }
                foreach (var comment in toInsert)
                {
                    // OrderId is taken from the comment DTO, not from entity.Id.
                    OrderInternalComment newComm = new OrderInternalComment()
                    {
                        Active = comment.Active,
                        CreatedDate = comment.CreatedDate,
                        Date = comment.Date,
                        EmployeeId = comment.EmployeeId,
                        LastModifiedDate = comment.LastModifiedDate,
                        Origin = comment.Origin,
                        OtherUser = comment.OtherUser,
                        OrderId = comment.OrderId,
                        RowVersion = comment.RowVersion,
                        Text = comment.Text
                    };
                    entity.InternalComments.Add(newComm);
                }
            }

        }

        /// <summary>
        /// Plain field copies from the DTO come first; the two collection syncs that follow read
        /// dto as well.
        /// </summary>
        private void UpdateAdditionalOptions(Order entity, OrderDTO dto)
        {
            entity.ConfirmatoryTests = dto.ConfirmatoryTests;
            entity.EmployerId = dto.EmployerId;
            entity.AttorneyId = dto.AttorneyId;
            entity.RequisitionTypeId = dto.RequisitionTypeId;
            entity.RelatedToEmployment = dto.RelatedToEmployment;
            entity.RelatedToAuto = dto.RelatedToAuto;
            entity.InjuryDate = dto.InjuryDate;
            entity.ExternalCollectedBy = dto.ExternalCollectedBy;
            entity.CollectedById = dto.CollectedById;
            entity.ConfirmatoryTests = dto.ConfirmatoryTests;
            UpdateCollectionSites(entity, dto);
            UpdateMedications(entity, dto);
        }

        /// <summary>
        /// Syncs the many-to-many by Id without deleting CollectionSite rows. For example, entity
        /// sites {1,2} and dto ids {2,3} remove 1, keep 2 and load 3 through repo.GetById.
        /// </summary>
        private void UpdateCollectionSites(Order entity, OrderDTO dto)
        {
            var repo = _context.GetRepository<CollectionSite>();
            if (entity.CollectionSites == null)
            {
                entity.CollectionSites = new List<CollectionSite>();
            }
            if (dto.CollectionSites == null)
            {
                // A null id list is replaced on the DTO itself with an empty list, so every site
                // is then removed from the order.
                dto.CollectionSites = new List<int>();
            }
            var toKeep = entity.CollectionSites.Where(x => dto.CollectionSites.Contains(x.Id)).ToList();
            // ToList snapshots the sites to drop, because removing from entity.CollectionSites
            // while enumerating it directly would fail.
            foreach (var inf in entity.CollectionSites.Except(toKeep).ToList())
            {
                entity.CollectionSites.Remove(inf);
            }

            // Only ids not already kept are fetched, so a site already attached is not added a
            // second time.
            var toAdd = dto.CollectionSites.Except(toKeep.Select(x => x.Id)).ToList();
            foreach (var addId in repo.GetById(toAdd).ToList())
            {
                entity.CollectionSites.Add(addId);
            }

        }

        /// <summary>
        /// Rows are matched on the pair MedicationId and OrderId; with a null MedicationsDto every
        /// existing medication row of the order is deleted.
        /// </summary>
        private void UpdateMedications(Order entity, OrderDTO dto)
        {
            IRepository<M2MMedicationOrder> orderMedicationRepo = _context.GetRepository<M2MMedicationOrder>();
            List<M2MMedicationOrder> all = orderMedicationRepo.GetAll().Where(x => x.OrderId == entity.Id).ToList();
            foreach (M2MMedicationOrder info in all.Where(x => dto.MedicationsDto == null || dto.MedicationsDto.Any(y => y.MedicationId == x.MedicationId && y.OrderId == x.OrderId) == false))
            {
                orderMedicationRepo.Delete(info);
            }

            if (dto.MedicationsDto == null) return;
            foreach (OrderMedicationDTO m2m in dto.MedicationsDto)
            {
                // Each lookup queries the repository again instead of the preloaded list, using
                // the DTO's OrderId rather than entity.Id.
                M2MMedicationOrder info = orderMedicationRepo.GetAll().Where(x => x.MedicationId == m2m.MedicationId && x.OrderId == m2m.OrderId).FirstOrDefault();
                if (info == null)
                {
                    // New pairs are built by BuildOrderMedication, attached to the order and
                    // inserted.
                    var newMedOrder = BuildOrderMedication(m2m);
                    entity.Medications.Add(newMedOrder);
                    orderMedicationRepo.Insert(newMedOrder);
                }
                else
                {
                    // Only Confirm is copied onto an existing row; its other columns stay as
                    // stored.
                    info.Confirm = m2m.Confirm;
                    orderMedicationRepo.Update(info);
                }
            }
        }

        /// <summary>
        /// Insert-only variant: nothing is matched or deleted, and every DTO becomes a new answer
        /// with its Id copied as given. A null list leaves the order unchanged.
        /// </summary>
        private void UpdateAdditionalOptionsAOEFromInsert(Order entity, IList<OrdersAnswerDTO> dto)
        {
            IRepository<OrderAnswer> orderAnswersRepo = _context.GetRepository<OrderAnswer>();
            if (dto == null) return;

            foreach (OrdersAnswerDTO m2m in dto)
            {
                var answer = new OrderAnswer
                {
                    Id = m2m.Id,
                    Active = m2m.Active,
                    Comments = m2m.Comments,
                    QuestionId = m2m.QuestionId,
                    OrderId = m2m.OrderId,
                    TestId = m2m.TestId,
                    Text = m2m.Text
                };

                entity.Answers.Add(answer);
                orderAnswersRepo.Insert(answer);
            }
        }
        /// <summary>
        /// Answers are matched by Id. For example, stored Ids {7,8} and incoming Ids {8,0} delete
        /// 7, update Text on 8 and insert the Id 0 answer.
        /// </summary>
        private void UpdateAdditionalOptionsAOE(Order entity, IList<OrdersAnswerDTO> dto)
        {
            IRepository<OrderAnswer> orderAnswersRepo = _context.GetRepository<OrderAnswer>();
            List<OrderAnswer> all = orderAnswersRepo.GetAll().Where(x => x.OrderId == entity.Id).ToList();
            // ToList fixes the set to delete before entity.Answers is changed inside the loop.
            foreach (OrderAnswer info in all.Where(x => dto == null || dto.Any(y => y.Id == x.Id) == false).ToList())
            {
                // Each answer is removed from the navigation collection and deleted through the
                // repository.
                entity.Answers.Remove(info);
                orderAnswersRepo.Delete(info);
            }

            if (dto == null) return;
            foreach (OrdersAnswerDTO m2m in dto)
            {
                // all still holds the deleted answers, but their Ids are not in dto, so they are
                // never matched here.
                OrderAnswer info = all.Where(x => x.Id == m2m.Id).FirstOrDefault();
                if (info == null)
                {
                    var answer = new OrderAnswer
                    {
                        Id = m2m.Id,
                        Active = m2m.Active,
                        Comments = m2m.Comments,
                        QuestionId = m2m.QuestionId,
                        OrderId = m2m.OrderId,
                        TestId = m2m.TestId,
                        Text = m2m.Text
                    };

                    entity.Answers.Add(answer);
                    orderAnswersRepo.Insert(answer);
                }
                else
                {
                    // Only Text is taken over on an existing answer.
                    info.Text = m2m.Text;
                    orderAnswersRepo.Update(info);
                }
            }
            // Unlike the other helpers, this one ends by passing the order to this.Update; the
            // early return for a null list skips that call.
            this.Update(entity);
        }
        #endregion
    }
}
