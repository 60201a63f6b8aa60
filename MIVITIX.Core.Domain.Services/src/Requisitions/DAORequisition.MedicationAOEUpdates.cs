/*
 * Synchronises a requisition's medication links and answer records with incoming DTO lists, and
 * works out which tests and test types still lack answers. Both update methods follow the same
 * order: first delete stored rows whose Id is absent from the DTO list (every row when the list is
 * null), then insert unmatched DTOs and update matched rows. The insert variant skips deletion and
 * matching and adds every DTO as a new answer. The lookup method reads questions, test-type
 * answers and requisition answers from repositories obtained from _context and returns two lists
 * as a tuple.
 */
using AutoMapper;using MIVITIX.Core.DataTransferObjects;using MIVITIX.Core.DataTransferObjects.Common;using MIVITIX.Core.DataTransferObjects.Common.Medications;using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;using MIVITIX.Core.Domain.Data;using MIVITIX.Core.Domain.Data.Entities;using MIVITIX.Core.Domain.Data.Entities.Common;using MIVITIX.Core.Domain.Data.Entities.Common.Medications;using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;using MIVITIX.Core.Projections;using MIVITIX.Core.Shared.Enums;using System;using System.Collections.Generic;using System.Linq;using System.Data.Entity;using System.Data;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
   public partial class DAORequisition : DAO<Data.Entities.OrderEntry.Requisitions.Requisition>, IDAORequisition
   {
      private void UpdateMedications(Data.Entities.OrderEntry.Requisitions.Requisition entity, IList<RequisitionMedicationDTO> dto)
      {
         var m2m = _context.GetRepository<M2MMedicationRequisition>();

         // Deletion compares stored link Ids with DTO Ids. For example, stored Ids 1, 2 and 3 with
         // DTO Ids 2 and 3 delete only link 1. The first ToList materialises the rows before any
         // Delete runs.
         foreach (var orm in m2m.GetAll(false).Where(x => x.RequisitionId == entity.Id).ToList().Where(x => dto == null || !dto.Select(m => m.Id).ToList().Contains(x.Id)))
         {
            m2m.Delete(orm);
         }

         if (dto == null)
         {
            return;
         }

         foreach (var m2mDTO in dto)
         {
            // Matching uses MedicationId and the DTO's RequisitionId rather than Id. The lookup
            // goes through the repository query, not entity.Medications.
            var m2meEntity = m2m.GetAll(false).Where(x => x.MedicationId == m2mDTO.MedicationId && x.RequisitionId == m2mDTO.RequisitionId).FirstOrDefault();

            if (m2meEntity is null)
            {
               var newM2M = new M2MMedicationRequisition()
               {
                  Active = m2mDTO.Active,
                  Confirm = m2mDTO.Confirm,
                  Id = m2mDTO.Id,
                  MedicationId = m2mDTO.MedicationId,
                  RequisitionId = m2mDTO.RequisitionId
               };

               // A new link is added both to the requisition's navigation collection and to the
               // repository.
               entity.Medications.Add(newM2M);
               m2m.Insert(newM2M);
            }
            else
            {
               // Only Confirm is copied onto an existing link. Active keeps its stored value.
               m2meEntity.Confirm = m2mDTO.Confirm;
               m2m.Update(m2meEntity);
            }
         }
      }

      private void UpdateAdditionalOptionsAOEFromInsert(Data.Entities.OrderEntry.Requisitions.Requisition entity, IList<RequisitionsAnswerDTO> dto)
      {
         var aoes = _context.GetRepository<RequisitionAnswer>();

         if (dto == null)
         {
            return;
         }

         foreach (var aoeDTO in dto)
         {
            // Each DTO becomes a new answer that keeps the DTO's Id. Existing answers are neither
            // checked nor removed.
            var aoeEntity = new RequisitionAnswer
            {
               Id = aoeDTO.Id,
               Active = aoeDTO.Active,
               Comments = aoeDTO.Comments,
               QuestionId = aoeDTO.QuestionId,
               RequisitionId = aoeDTO.RequisitionId,
               TestId = aoeDTO.TestId,
               Text = aoeDTO.Text,
            };

            entity.Answers.Add(aoeEntity);
            aoes.Insert(aoeEntity);
         }
      }

      private void UpdateAdditionalOptionsAOE(Data.Entities.OrderEntry.Requisitions.Requisition entity, IList<RequisitionsAnswerDTO> dto)
      {
         var requisitionAnswer = _context.GetRepository<RequisitionAnswer>();
         // Answers are loaded once, and both the deletion and the matching below work on this
         // snapshot.
         var requisitionAnswerList = requisitionAnswer.GetAll(false).Where(x => x.RequisitionId == entity.Id).ToList();

         // Unlisted answers, or all answers when dto is null, leave the navigation collection and
         // are deleted. The trailing ToList fixes the set before removal begins.
         foreach (var del in requisitionAnswerList.Where(x => dto == null || !dto.Select(m => m.Id).ToList().Contains(x.Id)).ToList())
         {
            entity.Answers.Remove(del);
            requisitionAnswer.Delete(del);
         }

         if (dto == null)
         {
            return;
         }

         foreach (var m2mDTO in dto)
         {
            // An answer is matched by Id within the snapshot. A matched answer gets only its Text
            // updated, and an unmatched DTO is inserted as a new answer.
            var m2mEntity = requisitionAnswerList.Where(x => x.Id == m2mDTO.Id).FirstOrDefault();

            if (m2mEntity is null)
            {
               var m2mEntityCreated = new RequisitionAnswer()
               {
                  Id = m2mDTO.Id,
                  Active = m2mDTO.Active,
                  Comments = m2mDTO.Comments,
                  QuestionId = m2mDTO.QuestionId,
                  RequisitionId = m2mDTO.RequisitionId,
                  TestId = m2mDTO.TestId,
                  Text = m2mDTO.Text,
               };

               entity.Answers.Add(m2mEntityCreated);
               requisitionAnswer.Insert(m2mEntityCreated);
            }
            else
            {
               m2mEntity.Text = m2mDTO.Text;
               requisitionAnswer.Update(m2mEntity);
            }
         }

         // The requisition is updated only when dto is non-null, because the null case returns
         // earlier.
         base.Update(entity);
      }

      private (List<int> TestIds,List<TestType> TestTypes) GetM2MRequisitionTestWithAnswers(int requisitionId, List<int> testIds)
      {
         var aoe = _context.GetRepository<Question>().GetActives();
         var testTypeAnswer = _context.GetRepository<RequisitionTestTypeAnswer>().GetAll(false);
         var requisitionAnswers = _context.GetRepository<RequisitionAnswer>().GetAll(false);

         // This left join pairs active questions that have a TestType with this requisition's
         // test-type answers. It keeps a question when it has no answer or its answer Text is null
         // or empty, and the distinct test types of those questions form the second result.
         var rWithTT =
                  from q in aoe.Where(q => q.Active == true && q.TestType.HasValue)
                  join a in testTypeAnswer on q.Id equals a.QuestionId into aGroup
                  from a in aGroup.Where(ra => ra.RequisitionId == requisitionId).DefaultIfEmpty()
                  where a == null || a.Text == "" || a.Text == null
                  select new { q, a };

         var testTypesWithoutRequisitionAnswer = rWithTT.Select(x => x.q.TestType.Value).Distinct().ToList();

         var rWithoutAnswer = requisitionAnswers.Where(t => t.RequisitionId == requisitionId && testIds.Contains(t.TestId)).ToList();
         var answersTestIdWithoutAnswer = rWithoutAnswer.Where(t => t.Text == null || t.Text == "").Select(t => t.TestId).ToList();
         var answersTestIdWithAnswer = rWithoutAnswer.Where(t => !String.IsNullOrEmpty(t.Text)).Select(t => t.TestId).ToList();

         // This selects tests linked to active questions and present in testIds, minus the tests
         // that already have a non-empty answer.
         List<int> testIdWithoutAnswer = aoe.SelectMany(q => q.Tests).Where(t => testIds.Contains(t.Id)).Select(t => t.Id)
             .Except(answersTestIdWithAnswer).Distinct().ToList();

         // Tests with null or empty answers are appended without another Distinct. With testIds
         // [5], a question linked to test 5 and one empty answer for test 5, the result is [5, 5].
         testIdWithoutAnswer.AddRange(answersTestIdWithoutAnswer);

         return (testIdWithoutAnswer,testTypesWithoutRequisitionAnswer);
      }
   }
}
