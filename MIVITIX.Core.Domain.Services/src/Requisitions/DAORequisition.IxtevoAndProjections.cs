/*
 * Merges an externally supplied requisition snapshot into a stored requisition, updates fasting in
 * place, inserts a requisition from a form DTO, and supplies static projection factories.
 * UpdateFromIxtevo loads the requisition and its patient, copies patient fields onto the
 * requisition, then merges physicians, medications, tests, AOE answers and internal comments. Each
 * of these merges only adds or overwrites and never removes anything. It then marks the
 * requisition ReadyToProcess and saves it. Each projection returns a function from an IQueryable
 * to an IQueryable, so callers can filter first and the Select is translated by the query
 * provider. ProjectionForIxtevo produces the same DTO type that UpdateFromIxtevo consumes.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data;
using Z.EntityFramework.Extensions;
using MIVITIX.Core.Shared.Constants;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {
        #region Public Methods

        /// <summary>
        /// Returns false, with nothing changed, when the requisition or its patient cannot be
        /// found; otherwise it applies every merge below and saves, returning true.
        /// </summary>
        public bool UpdateFromIxtevo(RequisitionIxtevoDTO dto)
        {
            var entity = GetById(dto.Id);
            if (entity == null)
                return false;

            // Projects only the needed patient columns into an anonymous type rather than loading
            // the full Patient entity; the values are copied onto the requisition's own patient
            // fields so the requisition keeps a snapshot of them.
            var patientInfos = _context.GetRepository<Patient>().GetAll(false).Where(x => x.Id == dto.PatientId).Select(m => new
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
            if (patientInfos == null)
                return false;

            entity.PatientFirstName = patientInfos.FirstName;
            entity.PatientLastName = patientInfos.LastName;
            entity.PatientGender = patientInfos.Gender;
            entity.PatientCountryId = patientInfos.CountryId;
            entity.PatientStateId = patientInfos.StateId;
            entity.PatientCityId = patientInfos.CityId;
            entity.PatientZipCodeId = patientInfos.ZipCodeId;
            entity.PatientAddress = patientInfos.Address;
            entity.PatientPrimaryPhysicianId = patientInfos.PrimaryPhysicianId;
            entity.PatientMedicalRecordId = patientInfos.MedicalRecordId;
            entity.BillingInfoType = dto.BillingInfoType;
            // Appends the incoming alert on a new line unless the stored alert already contains it
            // as a substring. For example, stored "A" and incoming "B" gives "A", newline, "B";
            // incoming "A" leaves it unchanged. When the stored alert is empty, the incoming value
            // replaces it even if that value is itself empty or null.
            entity.OrderEntryAlert = string.IsNullOrEmpty(entity.OrderEntryAlert) ? dto.OrderEntryAlert : !string.IsNullOrEmpty(dto.OrderEntryAlert) && !entity.OrderEntryAlert.Contains(dto.OrderEntryAlert) ? $"{entity.OrderEntryAlert}{Environment.NewLine}{dto.OrderEntryAlert}" : entity.OrderEntryAlert;

            // Except yields only physician ids in the DTO that are not already linked, dropping
            // duplicates. ToList runs the query before the loop adds to entity.Physicians, so the
            // collection is not changed while the query is still reading it.
            foreach (var physicianEntity in _context.GetRepository<Physician>().GetById(dto.Physicians.Except(entity.Physicians.Select(x => x.Id))).ToList())
            {
                entity.Physicians.Add(physicianEntity);
            }

            // Adds a join row for each medication id not already linked; Except also collapses
            // repeated ids in the DTO to one row.
            foreach (var m in dto.Medications.Except(entity.Medications.Select(m => m.MedicationId)))
            {
                entity.Medications.Add(new M2MMedicationRequisition
                {
                    MedicationId = m,
                    RequisitionId = entity.Id
                });
            }

            //now tests
            foreach (var testDto in dto.Tests)
            {
                // Tests are matched by TestId, and SingleOrDefault throws if the requisition holds
                // two rows with the same TestId. A matched row keeps its own parent, physician and
                // level; only the fields set below are refreshed. Those constructor values apply
                // only to new rows.
                var m2m = entity.Tests.SingleOrDefault(x => x.TestId == testDto.TestId) ?? new RequisitionTest
                {
                    TestId = testDto.TestId,
                    RequisitionId = entity.Id,
                    ParentTestId = testDto.ParentTestId,
                    PhysicianId = testDto.PhysicianId,
                    EnteredManually = false, //this scenario is always from host coverage, so never entered manually
                    Level = testDto.Level,
                    Active = true
                };

                m2m.Status = testDto.Status;
                // Cancelled follows the status, so a test moved away from Canceled becomes
                // uncancelled.
                m2m.Cancelled = testDto.Status == TestStatus.Canceled;
                // A canceled status stamps the current UTC time on every call, and any other
                // status clears the date.
                m2m.CancelledDate = testDto.Status == TestStatus.Canceled ? DateTime.UtcNow : new DateTime?();
                m2m.PlacerOrderNumber = testDto.PlacerOrderNumber;
                // Same append rule as the order entry alert: incoming comments are added on a new
                // line only when not already contained in the stored text.
                m2m.Comments = string.IsNullOrEmpty(m2m.Comments) ? testDto.Comments : !string.IsNullOrEmpty(testDto.Comments) && !m2m.Comments.Contains(testDto.Comments) ? $"{m2m.Comments}{Environment.NewLine}{testDto.Comments}" : m2m.Comments;
                
                // An Id of 0 marks a row created above and not yet saved; matched rows are already
                // in entity.Tests and must not be added twice.
                if (m2m.Id == 0)
                {
                    entity.Tests.Add(m2m);
                }
            }

            //answers
            foreach (var answerDto in dto.AOEs)
            {
                // Answers whose question id does not resolve are skipped silently.
                var question = _context.GetRepository<Question>().GetById(answerDto.QuestionId);
                
                if (question == null)
                    continue;

                // If the answer's test is not yet among the question's tests, the test is linked
                // to the question and the question is saved. This changes the shared question for
                // all requisitions, not just this one.
                if (!question.Tests.Any(x => x.Id == answerDto.TestId))
                {
                    question.Tests.Add(_context.GetRepository<Test>().GetById(answerDto.TestId));
                    _context.Update(question);
                }

                // An existing answer is found by requisition, test and question together, and
                // SingleOrDefault throws if more than one matches. Answers are written through the
                // context directly instead of the requisition's collection, inserting new ones and
                // updating existing ones.
                var answer = _context.GetRepository<RequisitionAnswer>().GetAll(false).SingleOrDefault(x => x.RequisitionId == entity.Id && x.TestId == answerDto.TestId && x.QuestionId == answerDto.QuestionId) ?? new RequisitionAnswer
                {
                    QuestionId = answerDto.QuestionId,
                    TestId = answerDto.TestId,
                    RequisitionId = entity.Id
                };

                answer.Text = answerDto.Text;

                if (answer.Id == 0)
                    _context.Insert(answer);
                else
                    _context.Update(answer);
            }

            //comments
            foreach (var comment in dto.Comments)
            {
                // Skips a comment whose whole text equals an existing one, ignoring case. This is
                // a full match, unlike the substring check used for alerts. Comments added earlier
                // in this loop are already in InternalComments, so a repeated comment in the DTO
                // is stored once.
                if (entity.InternalComments.Any(c => string.Compare(c.Text, comment, StringComparison.InvariantCultureIgnoreCase) == 0))
                    continue;

                var requisitionComment = new RequisitionInternalComment
                {
                    Date = DateTime.UtcNow,
                    Origin = LocationType.Client, //hardcoded, coming from client coverage
                    RequisitionId = entity.Id,
                    Text = comment
                };

                entity.InternalComments.Add(requisitionComment);
            }

            // Setting the status explicitly is what makes the saved value ReadyToProcess; without
            // this line the value loaded with the entity would be written back unchanged.
            entity.RequisitionStatusJob = OrderRequisitionStatus.ReadyToProcess; //very important here, as entity will come with the current value because we only load the top entity
            // Saves the requisition together with the physicians, medications, tests and comments
            // added to its collections above.
            base.Update(entity);

            return true;
        }

        /// <summary>
        /// Updates the Fasting column of the row with the given id without loading the entity. The
        /// call reports an affected-row count, so the method returns false when no requisition has
        /// that id.
        /// </summary>
        public bool UpdateFasting(int requisitionId, ClinicalInfo fasting)
        {
            return _context.Update<Requisition>(x => x.Id == requisitionId,
                                                requisition => new Requisition
                                                {
                                                    Fasting = fasting
                                                }
                                                ) > 0;
        }
        #endregion

        #region Projections

        /// <summary>
        /// Picker rows list only tests with Level 0, and read date of birth, client, unit, room and
        /// collector names through navigation properties inside the query.
        /// </summary>
        public static Func<IQueryable<Requisition>, IQueryable<RequisitionPickerDTO>> ProjectionPicker()
        {
            return data => data.Select(m => new RequisitionPickerDTO
            {
                Id = m.Id,
                Code = m.CodeValue,
                CollectionTime = m.CollectionDate,
                PatientId = m.PatientId,
                PatientLastName = m.PatientLastName,
                PatientFirstName = m.PatientFirstName,
                PatientDob = m.Patient.BirthDate,
                ClientId = m.PatientClientId,
                ClientName = m.PatientClient.Name,
                Unit = m.PatientUnit.Name,
                Room = m.PatientRoom.Name,
                Tests = m.Tests.Where(t => t.Level == 0).Select(t => new TestBasicDTO { Id = t.TestId, Code = t.Test.Code, Name = t.Test.Name, ShortName = t.Test.ShortName }),
                Tags = m.Tags.Select(t => new TagDTO { Id = t.Id, Code = t.Code, Name = t.Name }),
                CollectedByFirstName = m.CollectedBy.FirstName,
                CollectedByLastName = m.CollectedBy.LastName,
                ExternalCollectedBy = m.ExternalCollectedBy,
                Status = m.Status
            });
        }

        /// <summary>
        /// Related collections are reduced to id lists, and navigation values such as client name
        /// and birth date are read within the query, so no entity graph is materialised.
        /// </summary>
        public static Func<IQueryable<Requisition>, IQueryable<RequisitionDTO>> Projection()
        {
            // The scalar members and id lists that RequisitionDTO(Requisition) copies.
            return data => data.Select(m => new RequisitionDTO
            {
                Active = m.Active,
                BillingType = m.BillingInfoType,
                OrderEntryAlert = m.OrderEntryAlert,
                PatientFirstName = m.PatientFirstName,
                PatientLastName = m.PatientLastName,
                PatientBirthDate = m.Patient.BirthDate,
                PatientId = m.PatientId,
                ClientId = m.PatientClientId,
                ClientName = m.PatientClient.Name,
                PatientPrimaryPhysicianId = m.PatientPrimaryPhysicianId,
                Fasting = m.Fasting,
                Status = m.Status,
                ABNStatus = m.ABNStatus,
                RequisitionStatusJob = m.RequisitionStatusJob,
                Sequence = m.Sequence,
                Code = m.CodeValue,
                CodeSeed = m.CodeSeed,
                Priority = m.Priority,
                CollectionDate = m.CollectionDate,
                NotifiedDate = m.NotifiedDate,
                TravelFeeType = m.TravelFeeType,
                BillingUnits = m.BillingUnits,
                ReportComment = m.ReportComment,
                RequisitionComments = m.RequisitionComments,
                RefLabRequisitionComments = m.RefLabRequisitionComments,
                ConfirmatoryTests = m.ConfirmatoryTests,
                EmployerId = m.EmployerId,
                AttorneyId = m.AttorneyId,
                RequisitionTypeId = m.RequisitionTypeId,
                RelatedToAuto = m.RelatedToAuto,
                RelatedToEmployment = m.RelatedToEmployment,
                InjuryDate = m.InjuryDate,
                ExternalCollectedBy = m.ExternalCollectedBy,
                CollectedById = m.CollectedById,
                BillingPriorAuthorization = m.BillingPriorAuthorization,
                Physicians = m.Physicians.Select(x => x.Id).ToList(),
                Cases = m.Cases.Select(x => x.Id).ToList(),
                Documents = m.Documents.Select(x => x.Id).ToList(),
                CancellationReasons = m.CancellationReasons.Select(x => x.Id).ToList(),
                CollectionSites = m.CollectionSites.Select(x => x.Id).ToList(),
                Id = m.Id,
                RowVersion = m.RowVersion
            });
        }

        /// <summary>
        /// Produces the DTO shape UpdateFromIxtevo accepts, so a requisition can be read, changed
        /// externally and merged back through the same type. Tests carry every level, unlike the
        /// picker.
        /// </summary>
        public static Func<IQueryable<Requisition>, IQueryable<RequisitionIxtevoDTO>> ProjectionForIxtevo()
        {
            // Shapes requisitions for the partner refresh. Answers come ordered by their
            // question (questions carry no sort order here).
            return data => data.Select(r => new RequisitionIxtevoDTO
            {
                BillingInfoType = r.BillingInfoType,
                PatientId = r.PatientId,
                OrderEntryAlert = r.OrderEntryAlert,
                Id = r.Id,
                CodeValue = r.CodeValue,
                Priority = r.Priority,
                CollectionDate = r.CollectionDate,
                ClientId = r.PatientClientId,
                Physicians = r.Physicians.Select(p => p.Id).ToList(),
                Medications = r.Medications.Select(x => x.MedicationId).ToList(),
                Comments = r.InternalComments.Select(c => c.Text).ToList(),
                Tests = r.Tests.Select(t => new RequisitionTestDTO
                {
                    Active = t.Active,
                    TestId = t.TestId,
                    RequisitionId = t.RequisitionId,
                    Cancelled = t.Cancelled,
                    CancelledDate = t.CancelledDate,
                    PhysicianId = t.PhysicianId,
                    ParentTestId = t.ParentTestId,
                    Level = t.Level,
                    PlacerOrderNumber = t.PlacerOrderNumber,
                    EnteredManually = t.EnteredManually,
                    Comments = t.Comments,
                    Status = t.Status
                }).ToList(),
                AOEs = r.Answers.OrderBy(x => x.QuestionId).Select(t => new RequisitionsAnswerDTO
                {
                    QuestionId = t.QuestionId,
                    RequisitionId = t.RequisitionId,
                    TestId = t.TestId,
                    Text = t.Text
                }).ToList()
            });
        }

        /// <summary>
        /// Destination name and type are read through the Destination navigation, and the message
        /// body and email are exposed as Comments and EmailFax.
        /// </summary>
        public static Func<IQueryable<AdditionalCopy>, IQueryable<AdditionalCopyOrderRequisitionDTO>> ProjectionAdditionalCopies()
        {
            // The members AdditionalCopyOrderRequisitionDTO(AdditionalCopy) copies.
            return data => data.Select(m => new AdditionalCopyOrderRequisitionDTO
            {
                Active = m.Active,
                DestinationId = m.DestinationId,
                DestinationName = m.Destination.DestinationName,
                DestinationType = m.Destination.Type,
                Attention = m.Attention,
                Comments = m.Body,
                Status = m.Status,
                EmailFax = m.Email,
                SelectAutomaticallyAllTests = m.SelectAutomaticallyAllTests,
                Id = m.Id,
                RowVersion = m.RowVersion
            });
        }

        /// <summary>
        /// Assignee names and the client name are read through navigations inside the query, so
        /// rows are flattened without loading related entities.
        /// </summary>
        public static Func<IQueryable<Case>, IQueryable<CaseOrderRequisitionDTO>> ProjectionCases()
        {
            // The members CaseOrderRequisitionDTO(Case) copies.
            return data => data.Select(m => new CaseOrderRequisitionDTO
            {
                Active = m.Active,
                Code = m.Code,
                Status = m.Status,
                Priority = m.Priority,
                LastName = m.Assignee.LastName,
                FirstName = m.Assignee.FirstName,
                CreationDate = m.CreationDate,
                Client = m.Client.Name,
                Subject = m.Subject,
                AssigneeId = m.AssigneeId,
                CreatedById = m.CreatedById,
                Id = m.Id,
                RowVersion = m.RowVersion
            });
        }

        /// <summary>
        /// Also carries the code of the related entry, read through the RelatedEntry navigation.
        /// </summary>
        public static Func<IQueryable<Requisition>, IQueryable<RequisitionHistoryDTO>> ProjectionRequisitionHistory()
        {
            return data => data.Select(m => new RequisitionHistoryDTO
            {
                Code = m.CodeValue,
                Priority = m.Priority,
                CollectionDate = m.CollectionDate,
                Client = m.PatientClient.Name,
                RelatedEntryCode = m.RelatedEntry.CodeValue,
                RequisitionStatusJob = m.RequisitionStatusJob,
                Status = m.Status,
                Id = m.Id
            });
        }

        /// <summary>
        /// Unlike the picker and ABN projections, this one lists only tests with Level 100. Three
        /// alerts are returned separately: the requisition's, the patient's and the client's.
        /// </summary>
        public static Func<IQueryable<Requisition>, IQueryable<RequisitionToOrderDTO>> ProjectionRequisitionToOrder()
        {
            return data => data.Select(i => new RequisitionToOrderDTO
            {
                Id = i.Id,
                Code = i.CodeValue,
                Priority = i.Priority,
                CollectionDate = i.CollectionDate,
                LastName = i.PatientLastName,
                FirstName = i.PatientFirstName,
                PatientCode = i.Patient.Code,
                BirthDate = i.Patient.BirthDate,
                Client = i.PatientClient.Name,
                Unit = i.PatientUnit.Name,
                Room = i.PatientRoom.Name,
                Bed = i.PatientBed,
                Tests = i.Tests.Where(j => j.Level == 100).Select(j => j.Test.ShortName),
                HasUnansweredAoes = (from test in i.Tests.Where(r => r.Level == 100)
                                     from question in test.Test.Questions.Where(q => q.Active)
                                     select question).Any(q => !i.Answers.Any(a => a.QuestionId == q.Id)),
                Status = i.Status,
                RequisitionStatusJob = i.RequisitionStatusJob,
                CollectedByFirstName = i.CollectedBy.FirstName,
                CollectedByLastName = i.CollectedBy.LastName,
                BillingInfoType = i.BillingInfoType,
                RelatedEntryId = i.RelatedEntryId,
                PatientId = i.PatientId,
                OrderEntryAlert = i.OrderEntryAlert,
                PatientOrderEntryAlert = i.Patient.OrderEntryAlert,
                ClientOrderEntryAlert = i.PatientClient.OrderEntryAlert,
                ABNStatus = i.ABNStatus,
                HasABN = i.ABNStatus != ABNStatus.None,
                InactiveTests = i.Tests.Any(j => !j.Test.Active)
            });
        }

        /// <summary>
        /// Lists only Level 0 tests by short name, together with the requisition's ABN status.
        /// </summary>
        public static Func<IQueryable<Requisition>, IQueryable<RequisitionAbnDTO>> ProjectionAbn()
        {
            return data => data.Select(m => new RequisitionAbnDTO
            {
                Active = m.Active,
                Code = m.CodeValue,
                FirstName = m.PatientFirstName,
                LastName = m.PatientLastName,
                ClientName = m.PatientClient.Name,
                Tests = m.Tests.Where(t => t.Level == 0).Select(t => t.Test.ShortName),
                Status = m.Status,
                AbnStatus = m.ABNStatus,
                Id = m.Id
            });
        }
        #endregion

        #region Insert New Entities

        /// <summary>
        /// Starts from an empty Requisition; tests are built only when the DTO supplies a test
        /// list, and action logs are built before the insert. The returned Id is read after Insert,
        /// so it reflects any key that Insert assigns.
        /// </summary>
        public int InsertFromRequisitionForm(RequisitionDTO dto)
        {
            var requisition = new Requisition();
            if (dto.Tests != null) requisition.Tests = BuildRequisitionTestsInsert(requisition, dto);
            BuildActionLogs(requisition, dto);
            Insert(requisition);
            return requisition.Id;
        }
        #endregion
    }
}
