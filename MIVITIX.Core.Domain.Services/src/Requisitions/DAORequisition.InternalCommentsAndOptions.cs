/*
 * Applies requisition edits from order-entry transfer objects to the stored entities. A public
 * method appends one internal comment to many requisitions and commits once. Private helpers copy
 * the additional-option fields and then sync the collection sites, the medication links and the
 * AOE answers against what the transfer object holds. None of the private helpers commits; they
 * only stage changes on the shared context or its repositories.
 */
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {        
        /// <summary>
        /// Copies the supplied comment onto each selected requisition that does not already have a
        /// comment with the same text, so repeating the call adds no duplicates.
        /// </summary>
        public void AddInternalComments(List<int> selectedRequisitionIds, RequisitionInternalCommentDTO comment)
        {
            // Contains turns into a membership filter, so an id listed twice still yields its
            // requisition only once.
            IQueryable<Requisition> requisitions = GetAll().Where(x => selectedRequisitionIds.Contains(x.Id));
            foreach (Requisition requisition in requisitions)
            {
                // The comparison ignores case under the invariant culture, so "Urgent" and
                // "URGENT" count as the same comment.
                if (!requisition.InternalComments.Any(c => string.Compare(c.Text, comment.Text, StringComparison.InvariantCultureIgnoreCase) == 0))
                {
                    var neworder = new RequisitionInternalComment()
                    {
                        Date = comment.Date,
                        EmployeeId = comment.EmployeeId,
                        Origin = comment.Origin,
                        OtherUser = comment.OtherUser,
                        RequisitionId = requisition.Id,
                        Text = comment.Text
                    };
                    requisition.InternalComments.Add(neworder);
                    _context.Update(requisition);
                }
            }

            // A single commit covers every requisition. It still runs when no requisition matched
            // or none needed a comment.
            _context.Commit();
        }
        
        /// <summary>
        /// Copies the scalar option fields from the transfer object, then syncs collection sites
        /// before medications.
        /// </summary>
        private void UpdateAdditionalOptions(Requisition entity, RequisitionDTO dto)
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
        /// Makes the entity's collection sites match the id list in the transfer object. A null
        /// list on either side is first replaced by an empty one, which also changes the transfer
        /// object itself.
        /// </summary>
        private void UpdateCollectionSites(Requisition entity, RequisitionDTO dto)
        {
            var repo = _context.GetRepository<CollectionSite>();
            if(entity.CollectionSites == null)
            {
                entity.CollectionSites = new List<CollectionSite>();
            }
            if(dto.CollectionSites == null)
            {
                dto.CollectionSites = new List<int>();
            }


            // Example: the entity holds sites 1, 2 and 3 and the transfer object lists 2 and 4.
            // Site 2 is kept, 1 and 3 are removed, and 4 is loaded and added.
            var existentCollectionSites = entity.CollectionSites.Where(x => dto.CollectionSites.Contains(x.Id)).ToList();
            // ToList takes a copy, so removing items does not change the collection that is being
            // enumerated.
            foreach (var cs in entity.CollectionSites.Except(existentCollectionSites).ToList())
            {
                entity.CollectionSites.Remove(cs);
            }

            // Except yields distinct values, so an id repeated in the transfer object is added
            // only once.
            List<int> addCollectionSites = dto.CollectionSites.Except(existentCollectionSites.Select(x => x.Id)).ToList();
            
            foreach (CollectionSite cs in repo.GetById(addCollectionSites).ToList())
            {
                entity.CollectionSites.Add(cs);
            }
        }

        /// <summary>
        /// Removes every stored medication link for this requisition, then inserts or updates one
        /// link for each medication in the transfer object. A null medication list leaves the
        /// requisition with no links.
        /// </summary>
        private void UpdateMedications(Requisition entity, RequisitionDTO dto)
        {
            var m2MRepository = _context.GetRepository<Data.Entities.Common.Medications.M2MMedicationRequisition>();

            foreach (var m2m in m2MRepository.GetAll().Where(x => x.RequisitionId == entity.Id).ToList().Where(x => x.RequisitionId == entity.Id).ToList())
            {
                m2MRepository.Delete(m2m);
            }

            if (dto.MedicationsDto == null) return;
            foreach (var m2m in dto.MedicationsDto)
            {
                // The lookup uses the RequisitionId carried by each transfer item rather than the
                // entity's id.
                var entry = m2MRepository.GetAll()
                    .Where(x => x.MedicationId == m2m.MedicationId && x.RequisitionId == m2m.RequisitionId).FirstOrDefault();

                if (entry == null)
                {
                    var m2mEntity = BuildRequisitionMedication(m2m);
                    entity.Medications.Add(m2mEntity);
                    m2MRepository.Insert(m2mEntity);
                }
                else
                {
                    entry.Confirm = m2m.Confirm;
                    m2MRepository.Update(entry);
                }
            }
        }

        /// <summary>
        /// Follows the same delete-then-rebuild pattern for AOE answers, keyed by question, test
        /// and requisition.
        /// </summary>
        private void UpdateAdditionalOptionsAOE(Requisition entity, RequisitionDTO dto)
        {
            var m2MRepository = _context.GetRepository<Data.Entities.OrderEntry.AOEs.RequisitionAnswer>();
            
            foreach (var m2m in m2MRepository.GetAll().Where(x => x.RequisitionId == entity.Id).ToList())
            {
                m2MRepository.Delete(m2m);
            }
            
            if (dto.AnswersDto == null) return;
            foreach (var m2m in dto.AnswersDto)
            {
                // When a match is found, only its Comments and Text are overwritten.
                var entry = m2MRepository.GetAll()
                    .Where(x => x.QuestionId == m2m.QuestionId && x.TestId == m2m.TestId && x.RequisitionId == m2m.RequisitionId).FirstOrDefault();

                if (entry == null)
                {
                    var m2mEntity = BuildRequisitionAnswer(m2m);
                    entity.Answers.Add(m2mEntity);
                    m2MRepository.Insert(m2mEntity);
                }
                else
                {
                    entry.Comments = m2m.Comments;
                    entry.Text = m2m.Text;
                    m2MRepository.Update(entry);
                }
            }
        }
    }
}
