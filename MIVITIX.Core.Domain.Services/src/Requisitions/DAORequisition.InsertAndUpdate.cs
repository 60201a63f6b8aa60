/*
 * Creates and edits requisition records through the shared data context. InsertFromIxtevo copies a
 * patient snapshot into a new requisition, attaches physicians, medications, tests, internal
 * comments and AOE answers, and inserts it. Update copies comment and billing fields from a DTO,
 * runs the helper updaters and saves. The mass cancel and reactivate methods change status and
 * dates for a batch, reset cancellation reasons, add matching internal comments and commit once.
 * UpdatePhysicians and UpdateCancellationReasons bring a many-to-many collection in line with a
 * list of ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {
        /// <summary>
        /// Returns 0 when the patient id is not found; otherwise returns the result of Insert for
        /// the new requisition.
        /// </summary>
        public int InsertFromIxtevo(RequisitionIxtevoDTO dto)
        {
            // Projects only the patient columns that are copied onto the requisition, giving null
            // when no patient has this id.
            var patientEntity = _context.GetRepository<Patient>()
                .GetAll().Where(x => x.Id == dto.PatientId)
                .Select(m => new
                {
                    m.Id,
                    m.FirstName,
                    m.LastName,
                    m.Gender,
                    m.CountryId,
                    m.StateId,
                    m.CityId,
                    m.ZipCodeId,
                    m.Address,
                    m.PrimaryPhysicianId,
                    m.MedicalRecordId
                }).FirstOrDefault();

            // The early return comes before any question is changed or any answer is inserted, so
            // a missing patient leaves nothing behind.
            if (patientEntity == null)
            {
                return 0;
            }

            // The loaded physician entities become the requisition's physician collection
            // directly.
            var physicians = _context.GetRepository<Physician>().GetById(dto.Physicians).ToList();
            var medications = dto.Medications.Select(x => new M2MMedicationRequisition()
            {
                MedicationId = x
            }).ToList();

            // Cancellation fields follow the incoming status: a Canceled test gets Cancelled true
            // and the current UTC time, and any other status gets false and a null date. Every
            // test is marked active and not entered manually.
            var tests = dto.Tests.Select(x => new RequisitionTest()
            {
                TestId = x.TestId,
                ParentTestId = x.ParentTestId,
                Comments = x.Comments,
                PhysicianId = x.PhysicianId,
                EnteredManually = false,
                Level = x.Level,
                Status = x.Status,
                Cancelled = x.Status == TestStatus.Canceled,
                CancelledDate = x.Status == TestStatus.Canceled ? DateTime.UtcNow : null,
                PlacerOrderNumber = x.PlacerOrderNumber,
                Active = true
            }).ToList();

            // Each comment string becomes an internal comment stamped with the current UTC time
            // and the RemoteComputer origin.
            var comments = dto.Comments.Select(x => new RequisitionInternalComment()
            {
                Date = DateTime.UtcNow,
                Origin = LocationType.RemoteComputer,
                Text = x
            }).ToList();

            // Patient values are written into the requisition's own columns rather than read
            // through the patient link. CodeValue starts empty, and the status job is always set
            // to HasPendingTestCancels here.
            var requisition = new Requisition()
            {
                CodeValue = string.Empty,
                Priority = dto.Priority,
                PatientClientId = dto.ClientId,
                CollectionDate = dto.CollectionDate,
                BillingInfoType = dto.BillingInfoType,
                PatientId = patientEntity.Id,
                PatientFirstName = patientEntity.FirstName,
                PatientLastName = patientEntity.LastName,
                PatientGender = patientEntity.Gender,
                PatientCountryId = patientEntity.CountryId,
                PatientStateId = patientEntity.StateId,
                PatientCityId = patientEntity.CityId,
                PatientZipCodeId = patientEntity.ZipCodeId,
                PatientAddress = patientEntity.Address,
                PatientPrimaryPhysicianId = patientEntity.PrimaryPhysicianId,
                PatientMedicalRecordId = patientEntity.MedicalRecordId,
                OrderEntryAlert = dto.OrderEntryAlert,
                Physicians = physicians,
                Medications = medications,
                Tests = tests,
                InternalComments = comments,
                RequisitionStatusJob = OrderRequisitionStatus.HasPendingTestCancels
            };

            // An answer whose question id is not found is skipped without error.
            foreach (var answerDto in dto.AOEs)
            {
                var question = _context.GetRepository<Question>().GetById(answerDto.QuestionId);

                if (question != null)
                {
                    // When the question is not yet linked to the answer's test, that test is added
                    // to the question and the question is updated.
                    if (question.Tests.All(x => x.Id != answerDto.TestId))
                    {
                        question.Tests.Add(_context.GetRepository<Test>().GetById(answerDto.TestId));
                        _context.Update(question);
                    }

                    // The answer points at the requisition object rather than an id, because the
                    // requisition has not been inserted yet.
                    var answer = new RequisitionAnswer()
                    {
                        QuestionId = answerDto.QuestionId,
                        TestId = answerDto.TestId,
                        Requisition = requisition,
                        Text = answerDto.Text
                    };

                    _context.Insert(answer);
                }
            }

            // The insert result is the method's return value.
            return Insert(requisition);
        }

        public void Update(RequisitionDTO dto, bool isFullUpdate = false)
        {
            var entity = GetById(dto.Id);

            if (entity == null)
            {
                // A requisition id that is not found ends the update with an ArgumentNullException
                // named "entity", before any field is touched.
                throw new ArgumentNullException("entity");
            }

            entity.ReportComment = dto.ReportComment;
            entity.RequisitionComments = dto.RequisitionComments;
            entity.RefLabRequisitionComments = dto.RefLabRequisitionComments;
            entity.OrderEntryAlert = dto.OrderEntryAlert;

            // Internal comments are updated from the same DTO before the billing fields are set.
            UpdateInternalComments(entity, dto);

            //update billing items

            entity.BillingInfoType = dto.BillingType;
            entity.TravelFeeType = dto.TravelFeeType;
            entity.BillingUnits = dto.BillingUnits;

            // Additional options and their AOE answers are updated in this order from the same
            // DTO.
            UpdateAdditionalOptions(entity, dto);
            UpdateAdditionalOptionsAOE(entity, dto);

            //additional copies

            UpdateAdditionalCopies(entity, dto);

            // Action logs are built after every field has been assigned and before the entity is
            // saved.
            BuildActionLogs(entity, dto);

            base.Update(entity);
        }

        /// <summary>
        /// Each requisition's cancellation reasons are replaced by cancellationIds, and it receives
        /// only the internal comments whose RequisitionId matches its own id.
        /// </summary>
        public void UpdateMassCancelations(IEnumerable<int> requisitionIds, IList<int> cancellationIds,
            IEnumerable<RequisitionInternalCommentDTO> requisitionInternalComment)
        {
            var requisitions = GetById(requisitionIds);

            foreach (var requisition in requisitions)
            {
                requisition.Status = RequisitionStatus.Cancelled;
                // The server time is read once for the modified date and again for the cancelled
                // date.
                requisition.LastModifiedDate = _context.GetServerTime();
                requisition.CancelledDate = _context.GetServerTime();
                UpdateCancellationReasons(requisition, cancellationIds);

                UpdateInternalComments(requisition, new RequisitionCommentsDTO()
                {
                    RequisitionInternalComments = requisitionInternalComment
                        .Where(x => x.RequisitionId == requisition.Id)
                        .ToArray()
                });
            }

            // One BulkCommit after the loop saves the changes for all requisitions together rather
            // than one at a time.
            _context.BulkCommit();
        }

        public void UpdateMassReactivation(IEnumerable<int> requisitionIds,
            IEnumerable<RequisitionInternalCommentDTO> requisitionInternalComment)
        {
            var requisitions = GetById(requisitionIds);

            foreach (var requisition in requisitions)
            {
                requisition.Status = RequisitionStatus.Active;
                requisition.LastModifiedDate = _context.GetServerTime();
                // Reactivation clears the cancelled date so the requisition no longer carries a
                // cancellation time.
                requisition.CancelledDate = null;
                // An empty id list makes UpdateCancellationReasons remove every reason from the
                // requisition.
                UpdateCancellationReasons(requisition, new List<int>());

                UpdateInternalComments(requisition, new RequisitionCommentsDTO()
                {
                    RequisitionInternalComments = requisitionInternalComment
                        .Where(x => x.RequisitionId == requisition.Id)
                        .ToArray()
                });
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Keeps the physicians whose ids are in the list, removes the rest and loads the missing
        /// ones. For example, with current {1,2,3} and ids {2,4}, 2 is kept, 1 and 3 are removed,
        /// and 4 is loaded and added.
        /// </summary>
        private void UpdatePhysicians(Requisition entity, IList<int> physicianIds)
        {
            var physicianRepository = _context.GetRepository<Physician>();

            if (entity.Physicians == null)
            {
                entity.Physicians = new List<Physician>();
            }

            // A null list counts as empty, which removes every physician.
            if (physicianIds == null)
            {
                physicianIds = new List<int>();
            }

            var physiciansToMantain = entity.Physicians.Where(x => physicianIds.Contains(x.Id)).ToList();
            // The remove list is materialised first so the collection is not changed while it is
            // being enumerated.
            var physiciansToRemove = entity.Physicians.Except(physiciansToMantain).ToList();

            foreach (var physician in physiciansToRemove)
            {
                entity.Physicians.Remove(physician);
            }

            // Except removes ids that are already attached and any repeated ids, so no physician
            // is added twice.
            var physiciansToInclude = physicianIds.Except(physiciansToMantain.Select(x => x.Id)).ToList();
            var physicians = physicianRepository.GetById(physiciansToInclude).ToList();

            foreach (var physician in physicians)
            {
                entity.Physicians.Add(physician);
            }
        }

        /// <summary>
        /// Uses the same keep, remove and load steps as UpdatePhysicians, applied to the
        /// cancellation reasons.
        /// </summary>
        private void UpdateCancellationReasons(Requisition entity, IList<int> cancelationReasonIds)
        {
            var cancelationReasonRepository = _context.GetRepository<CancellationReason>();

            if (entity.CancellationReasons == null)
            {
                entity.CancellationReasons = new List<CancellationReason>();
            }

            // A null list counts as empty and clears all reasons, which is what reactivation
            // relies on.
            if (cancelationReasonIds == null)
            {
                cancelationReasonIds = new List<int>();
            }

            // Reasons already attached whose ids are in the list stay untouched and are not loaded
            // again.
            var cancelationReasonsToMantain =
                entity.CancellationReasons.Where(x => cancelationReasonIds.Contains(x.Id)).ToList();
            var cancelationReasonsToRemove = entity.CancellationReasons.Except(cancelationReasonsToMantain).ToList();

            foreach (var cancelationReason in cancelationReasonsToRemove)
            {
                entity.CancellationReasons.Remove(cancelationReason);
            }

            // Only ids that are not yet attached are loaded from the repository and added.
            var cancelationReasonsToInclude =
                cancelationReasonIds.Except(cancelationReasonsToMantain.Select(x => x.Id)).ToList();
            var cancelationReasons = cancelationReasonRepository.GetById(cancelationReasonsToInclude).ToList();

            foreach (var cancelationReason in cancelationReasons)
            {
                entity.CancellationReasons.Add(cancelationReason);
            }
        }
    }
}
