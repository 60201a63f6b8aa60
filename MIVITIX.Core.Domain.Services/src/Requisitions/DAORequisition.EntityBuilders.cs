/*
 * These private helpers on the requisition data-access class copy incoming DTO data onto a
 * Requisition entity and its related rows through the shared _context repositories. The sync
 * methods for additional copies, documents and cases first drop what the incoming data no longer
 * lists, then update what matches and add what is new. The builder methods map a single DTO to a
 * new entity. BuildActionLogs records creation entries for both the requisition and its patient.
 * None of these methods saves; they only change entity collections or mark rows through
 * repositories, so a caller must persist the context afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using AutoMapper;

namespace MIVITIX.Core.Domain.Services.Requisitions
  {
    public partial class DAORequisition : DAO<Data.Entities.OrderEntry.Requisitions.Requisition>, IDAORequisition
      {
        #region Private functions

        /// <summary>
        /// Works in two phases: delete stored copies missing from the DTO, then upsert each DTO
        /// copy. Example: stored copies 5 and 7, DTO lists 7 and a new copy; 5 is deleted, 7 is
        /// updated in place, and the new one is inserted because no stored row matches it.
        /// </summary>
        private void UpdateAdditionalCopies(Data.Entities.OrderEntry.Requisitions.Requisition entity, RequisitionDTO dto)
          {

            #region Delete all the additional copies that are no longer in the incoming dto

            // Delete any additional copy that was in the requisition but is no longer required
            var additionalCopiesRepository = _context.GetRepository<RequisitionAdditionalCopy>();

            // The RequisitionId filter runs in the database; after the first ToList the comparison
            // against the DTO list runs in memory. A null DTO list selects every stored copy for
            // deletion. The second ToList fixes the set before any Delete call.
            var currentAdditionalCopies = additionalCopiesRepository
              .GetAll(false)
              .Where(x => x.RequisitionId == entity.Id) // load all the additional copies in this requisition
              .ToList()
              .Where(x => dto.AdditionalCopiesDto == null || !dto.AdditionalCopiesDto.Any(copy => copy.Id == x.Id))
              .ToList();

            // iterate over current
            foreach (var additionalCopy in currentAdditionalCopies)
              {
                //Mark the additionalcopy for deletion
                additionalCopiesRepository.Delete(additionalCopy);
              }

            #endregion

            // With no incoming list every copy was already deleted above, so there is nothing to
            // insert or update.
            if (dto.AdditionalCopiesDto == null) return;

            #region insert/update any additionalcopy that was specified in the incoming dto

            foreach (var m2m in dto.AdditionalCopiesDto)
              {
                // A match needs both the copy Id and the DTO's RequisitionId. If the DTO carries
                // another requisition id, no row is found and the copy is inserted as new.
                var currentAdditionalCopy = additionalCopiesRepository.GetAll(false).FirstOrDefault(x => x.Id == m2m.Id && x.RequisitionId == m2m.RequisitionId); //load additionalcopy;

                // New copies are always active and take the requisition id from the parent DTO,
                // not from m2m.RequisitionId.
                if (currentAdditionalCopy == null)
                  {
                    // Insert additionalcopies
                    RequisitionAdditionalCopy additionalCopy = new RequisitionAdditionalCopy()
                      {
                        Active = true,
                        Attention = m2m.Attention,
                        Body = m2m.Body,
                        DestinationId = m2m.DestinationId,
                        Email = m2m.Email,
                        Fax = m2m.Fax,
                        RequisitionId = dto.Id,
                        SelectAutomaticallyAllTests = m2m.SelectAutomaticallyAllTests,
                        Status = m2m.Status,
                      };

                    // When the DTO has no tests the new copy's Tests collection is left unset
                    // instead of empty.
                    if (m2m.Tests != null)
                      {
                        additionalCopy.Tests = new List<TestSelected>();

                        foreach (var test in m2m.Tests)
                          {
                            additionalCopy.Tests.Add(BuildTestSelected(test));
                          }
                      }

                    // The copy is attached both to the requisition's collection and to the
                    // repository.
                    entity.AdditionalCopies.Add(additionalCopy);

                    additionalCopiesRepository.Insert(additionalCopy);
                  }
                else
                  {
                    //Update the additionalcopy
                    currentAdditionalCopy.Status = m2m.Status;
                    // The update overwrites these fields but leaves Active and RequisitionId as
                    // stored.
                    currentAdditionalCopy.Attention = m2m.Attention;
                    currentAdditionalCopy.Body = m2m.Body;
                    currentAdditionalCopy.DestinationId = m2m.DestinationId;
                    currentAdditionalCopy.Email = m2m.Email;
                    currentAdditionalCopy.Fax = m2m.Fax;
                    currentAdditionalCopy.SelectAutomaticallyAllTests = m2m.SelectAutomaticallyAllTests;

                    // Selected tests are synced only when both sides have a list. A stored copy
                    // with null Tests ignores incoming tests, and a null incoming list leaves the
                    // stored tests untouched.
                    if (currentAdditionalCopy.Tests != null && m2m.Tests != null)
                    {
                      UpdateAdditionalCopyTestSelected(currentAdditionalCopy, m2m);
                    }

                    additionalCopiesRepository.Update(currentAdditionalCopy);
                  }

              }

            #endregion

          }

        /// <summary>
        /// Makes entity.Documents match documentIds; a null id list counts as empty and detaches
        /// every document. Example: attached {1,2}, ids {2,3}; document 1 is removed from the
        /// requisition and its tests, and 3 is loaded and added.
        /// </summary>
        private void UpdateDocuments(Data.Entities.OrderEntry.Requisitions.Requisition entity, IList<int> documentIds)
          {
            IRepository<Document> documentRepository = _context.GetRepository<Document>();

            if (entity.Documents == null)
              entity.Documents = new List<Document>();

            if (documentIds == null)
              documentIds = new List<int>();

            var currentDocuments = entity.Documents
              .Where(x => documentIds.Contains(x.Id)) // load all the documents in this requisition
              .ToList();

            // ToList snapshots the documents to drop, because removing from entity.Documents while
            // Except enumerates it lazily would throw.
            foreach (var document in entity.Documents.Except(currentDocuments).ToList())
            {
              entity.Documents.Remove(document);
              //Remove from individual tests
              foreach (var test in entity.Tests)
                {
                  // A document dropped from the requisition is also detached from every test on
                  // it. SingleOrDefault throws if one test holds the same document twice.
                  var currentDoc = test.Documents?.SingleOrDefault(d => d.Id == document.Id);
                  if (currentDoc != null)
                  {
                    test.Documents.Remove(currentDoc);
                  }
                }
            }

            // Except returns distinct ids, so duplicates in documentIds add a document only once.
            var documentIdsToAdd = documentIds.Except(currentDocuments.Select(x => x.Id)).ToList();

            IList<Document> documentsToAdd = documentRepository.GetById(documentIdsToAdd, false).ToList();

            foreach (var document in documentsToAdd)
            {
              entity.Documents.Add(document);
            }
          }

        /// <summary>
        /// Same diff as UpdateDocuments but for cases, and without any per-test cleanup. Removed
        /// cases are only unlinked from the requisition, never deleted through the repository.
        /// </summary>
        private void UpdateCases(Data.Entities.OrderEntry.Requisitions.Requisition entity, IList<int> caseIds)
          {
            IRepository<Case> casesRepository = _context.GetRepository<Case>();

            if (entity.Cases == null)
              entity.Cases = new List<Case>();

            if (caseIds == null)
              caseIds = new List<int>();

            var currentCases = entity.Cases
              .Where(x => caseIds.Contains(x.Id)) // load all the cases in this requisition
              .ToList();

            // ToList snapshots the cases to remove so the collection can be changed while looping.
            foreach (var caseToMove in entity.Cases.Except(currentCases).ToList())
            {
              entity.Cases.Remove(caseToMove);
            }

            var casesIdsToAdd = caseIds.Except(currentCases.Select(x => x.Id)).ToList();

            IList<Case> casesToAdd = casesRepository.GetById(casesIdsToAdd, false).ToList();

            // iterate over cases that we want to add
            foreach (var caseToAdd in casesToAdd)
            {
              entity.Cases.Add(caseToAdd);
            }
          }

        /// <summary>
        /// Adds a Create entry to the requisition's own log collection and inserts a separate
        /// Create entry for the patient. Both use local time and are credited to dto.CreatedById.
        /// </summary>
        private void BuildActionLogs(Data.Entities.OrderEntry.Requisitions.Requisition entity, RequisitionDTO dto)
          {
            if (entity.ActionLogs == null)
              entity.ActionLogs = new List<RequisitionActionLog>();

            entity.ActionLogs.Add(new RequisitionActionLog
              {
                Type = ActionType.Create,
                DateTime = DateTime.Now,
                LocationType = LocationType.Requisition,
                EmployeeId = dto.CreatedById
              });

            //Create an action log for the patient
            IRepository<PatientActionLog> patientActionLogRepository = _context.GetRepository<PatientActionLog>();

            var patientActionLog = new PatientActionLog
              {
                PatientId = dto.PatientId,
                Type = ActionType.Create,
                DateTime = DateTime.Now,
                LocationType = LocationType.Requisition,
                EmployeeId = dto.CreatedById
              };

            patientActionLogRepository.Insert(patientActionLog);
          }

        /// <summary>
        /// Copies the editable main-tab scalars from the DTO onto the entity, overwriting whatever
        /// was stored.
        /// </summary>
        private void BuildMainTabBasic(Data.Entities.OrderEntry.Requisitions.Requisition entity, RequisitionMainTabDTO dto)
          {
            entity.Active = dto.Active;
            entity.Priority = dto.Priority;
            entity.CollectionDate = dto.CollectionDate;
            entity.PatientFirstName = dto.PatientFirstName;
            entity.PatientLastName = dto.PatientLastName;
            entity.Status = dto.Status;
            // A cancelled status keeps an existing cancel date or stamps UTC now the first time,
            // so saving a cancelled requisition again does not move the date. Any other status
            // clears it. Example: Open to Cancelled sets now; Cancelled to Open sets null.
            entity.CancelledDate = dto.Status == RequisitionStatus.Cancelled ? entity.CancelledDate ?? DateTime.UtcNow : null;
            entity.Fasting = dto.Fasting;
            entity.PatientId = dto.PatientId;
            entity.PatientClientId = dto.ClientId;
            entity.PatientPrimaryPhysicianId = dto.PatientPrimaryPhysicianId;
            entity.BillingInfoType = dto.BillingType;
            entity.SendNotification = dto.SendNotification;
            entity.ReactivationRuleApplied = dto.ReactivationRuleApplied;
            entity.ScheduleTimes = dto.ScheduleTimes;
          }

        /// <summary>
        /// Snapshots the stored patient's demographics onto the requisition, so later edits to the
        /// patient do not change this requisition until this runs again.
        /// </summary>
        private void BuildMainTabAdvanced(Data.Entities.OrderEntry.Requisitions.Requisition entity, int patientId)
          {
            var patient = _context.GetRepository<Data.Entities.OrderEntry.Patients.Patient>().GetById(patientId);

            entity.PatientMiddleName = patient.MiddleName;
            entity.PatientGender = patient.Gender;
            entity.PatientMedicalRecordId = patient.MedicalRecordId;
            entity.PatientCivilStatus = patient.CivilStatus;
            entity.PatientBed = patient.Bed;
            entity.PatientAddress = patient.Address;
            entity.PatientRoomId = patient.RoomId;
            // Unit falls back to the unit of the patient's room when the patient has no unit but
            // has a room. This reads patient.Room, so that navigation must be loadable here.
            entity.PatientUnitId = patient.UnitId ?? (patient.RoomId == null ? null : patient.Room.UnitId);
            entity.PatientZipCodeId = patient.ZipCodeId;
            entity.PatientZipCodeExtra = patient.ZipCodeExtra;
            entity.PatientCityId = patient.CityId;
            entity.PatientStateId = patient.StateId;
            entity.PatientCountryId = patient.CountryId;
          }

        /// <summary>
        /// Only top-level tests (Level 0) become rows. Child tests in the DTO are skipped, and each
        /// row takes the requisition id from dto.Id.
        /// </summary>
        private List<RequisitionTest> BuildRequisitionTestsInsert(Data.Entities.OrderEntry.Requisitions.Requisition entity, RequisitionDTO dto)
          {
            List<RequisitionTest> tests = new List<RequisitionTest>();

            foreach (RequisitionTestDTO test in dto.TestsDto)
              {
                if (test.Level == 0)
                  {
                    tests.Add(
                      new RequisitionTest()
                        {
                          Active = true,
                          TestId = test.TestId,
                          RequisitionId = dto.Id
                        }
                    );
                  }
              }

            return tests;
          }

        /// <summary>
        /// Maps a test DTO with full detail. A ParentTestId of 0 becomes null, meaning no parent,
        /// and status is derived from the Cancelled flag. Physician, confirmatory owner and
        /// documents are copied only when calledFromInsert is false.
        /// </summary>
        private RequisitionTest BuildFullRequisitionTest(RequisitionTestDTO dto, bool calledFromInsert = true)
          {
            RequisitionTest test = new RequisitionTest()
              {
                Level = dto.Level,
                ParentTestId = dto.ParentTestId == 0 ? null : dto.ParentTestId,
                TestId = dto.TestId,
                Active = true,
                RequisitionId = dto.RequisitionId,
                ReferenceLabBillingType = dto.ReferenceLabBillingType,
                CancelledDate = dto.CancelledDate,
                EnteredManually = dto.EnteredManually,
                Cancelled = dto.Cancelled,
                CanceledComments = dto.CanceledComments,
                Status = dto.Cancelled ? TestStatus.Cancelled : TestStatus.Open
              };    

            if (!calledFromInsert)
              {
                test.PhysicianId = dto.PhysicianId;
                test.ConfirmatoryMedicationOwnerId = dto.ConfirmatoryMedicationOwnerId;
                if (dto.Documents != null)
                {
                  // The Contains on the id list becomes an IN filter, so only documents whose ids
                  // the DTO lists are loaded. Ids with no stored document are simply absent.
                  IEnumerable<Document> documents = _context.GetRepository<Document>()
                      .GetAll(false)
                      .Where(d => dto.Documents.Contains(d.Id))
                      .ToList();
                  test.Documents = documents.ToList();
                }
              }
            return test;
          }

        /// <summary>
        /// Minimal mapping. Unlike BuildFullRequisitionTest, ParentTestId is copied as given, so a
        /// 0 stays 0 here.
        /// </summary>
        private RequisitionTest BuildRequisitionTest(RequisitionTestDTO dto)
          {
            return new RequisitionTest()
              {
                TestId = dto.TestId,
                Active = true,
                Level = dto.Level,
                ParentTestId = dto.ParentTestId,
                RequisitionId = dto.RequisitionId
              };
          }

        /// <summary>
        /// The DTO's Amount goes into the entity property spelled Ammount.
        /// </summary>
        private RequisitionSpecimen BuildRequisitionSpecimen(RequisitionSpecimenDTO dto)
          {
            return new RequisitionSpecimen()
              {
                Active = true,
                Ammount = dto.Amount,
                Automatic = dto.Automatic,
                RequisitionId = dto.RequisitionId,
                SpecimenTypeId = dto.SpecimenTypeId,
              };
          }

        /// <summary>
        /// The Id and Active flag come from the DTO, so the built answer keeps the identity and
        /// state it was sent with.
        /// </summary>
        private RequisitionAnswer BuildRequisitionAnswer(RequisitionsAnswerDTO dto)
          {
            return new RequisitionAnswer()
              {
                Active = dto.Active,
                Comments = dto.Comments,
                Id = dto.Id,
                QuestionId = dto.QuestionId,
                CreatedDate = dto.CreatedDate,
                RequisitionId = dto.RequisitionId,
                TestId = dto.TestId,
                Text = dto.Text
              };
          }
        
        /// <summary>
        /// Id and Active also come from the DTO here, so an existing medication link keeps its
        /// identity.
        /// </summary>
        private M2MMedicationRequisition BuildRequisitionMedication(RequisitionMedicationDTO dto)
          {
            return new M2MMedicationRequisition()
              {
                Active = dto.Active,
                Id = dto.Id,
                RequisitionId = dto.RequisitionId,
                Confirm = dto.Confirm,
                MedicationId = dto.MedicationId
              };
          }

        /// <summary>
        /// No Id is copied, so each result is a new row. The insert path of UpdateAdditionalCopies
        /// builds a copy's selected tests with this.
        /// </summary>
        private TestSelected BuildTestSelected(TestSelectedDTO dto)
          {
            return new TestSelected()
              {
                Active = dto.Active,
                IsSelected = dto.IsSelected,
                Level = dto.Level,
                TestId = dto.TestId
              };
          }

        #endregion
      }
  }
