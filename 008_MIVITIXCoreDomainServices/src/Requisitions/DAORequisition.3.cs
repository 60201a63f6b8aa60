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
        /// Refreshes a stored requisition from partner data. Patient details and billing type are
        /// overwritten. Alerts and comments are merged. Physicians, medications, tests, answers and
        /// internal comments are added or updated but never removed. Returns true after the update
        /// is issued.
        /// </summary>
        public bool UpdateFromIxtevo(RequisitionIxtevoDTO dto)
        {
            // Returns false when no requisition has the given id.
            var entity = GetById(dto.Id);
            if (entity == null)
                return false;

            // Only the columns copied onto the requisition are projected, and no tracking is
            // requested, so the patient entity itself is never loaded or changed.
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
            // The method returns false when the requisition or the patient is missing, and nothing
            // is saved in that case.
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
            // Merges alerts without duplicates. When the stored alert is empty the incoming one
            // replaces it. When both are set, the incoming alert is appended on a new line only if
            // the stored text does not already contain it. Example: stored "A" plus incoming "B"
            // gives "A\nB", while stored "A\nB" plus incoming "B" stays "A\nB". A null or empty
            // incoming alert never clears a stored one.
            entity.OrderEntryAlert = string.IsNullOrEmpty(entity.OrderEntryAlert) ? dto.OrderEntryAlert : !string.IsNullOrEmpty(dto.OrderEntryAlert) && !entity.OrderEntryAlert.Contains(dto.OrderEntryAlert) ? $"{entity.OrderEntryAlert}{Environment.NewLine}{dto.OrderEntryAlert}" : entity.OrderEntryAlert;

            // Adds only physicians not already linked, so repeated refreshes never create
            // duplicate links. Physicians are never removed here, even when the partner no longer
            // lists them.
            foreach (var physicianEntity in _context.GetRepository<Physician>().GetById(dto.Physicians.Except(entity.Physicians.Select(x => x.Id))).ToList())
            {
                entity.Physicians.Add(physicianEntity);
            }

            // Medications are handled the same way as physicians: only missing ones are added and
            // none are removed. Except also removes duplicate ids from the incoming list.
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
                // SingleOrDefault throws if the requisition already holds two rows for the same
                // test. If the DTO lists a test twice, the second one is not found in
                // entity.Tests, because the first is only added at the end of the loop; the two
                // get separate new rows.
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

                // Status, cancellation, placer number and comments are overwritten on both new and
                // existing tests. Parent, physician, level and the manual flag are set only when
                // the row is created.
                m2m.Status = testDto.Status;
                m2m.Cancelled = testDto.Status == TestStatus.Canceled;
                // The cancellation date is stamped with the time of each refresh, so a test that
                // stays canceled gets a new date every run. Any other status clears the date.
                m2m.CancelledDate = testDto.Status == TestStatus.Canceled ? DateTime.UtcNow : new DateTime?();
                m2m.PlacerOrderNumber = testDto.PlacerOrderNumber;
                // Uses the same merge rule as OrderEntryAlert. A new test starts with no comments
                // and takes the incoming text. An existing test gets the incoming text appended on
                // a new line only when its comments do not already contain it.
                m2m.Comments = string.IsNullOrEmpty(m2m.Comments) ? testDto.Comments : !string.IsNullOrEmpty(testDto.Comments) && !m2m.Comments.Contains(testDto.Comments) ? $"{m2m.Comments}{Environment.NewLine}{testDto.Comments}" : m2m.Comments;
                
                // Only new rows (Id 0) are attached. Existing rows are already tracked through
                // entity.Tests, so their changes are saved along with the requisition.
                if (m2m.Id == 0)
                {
                    entity.Tests.Add(m2m);
                }
            }

            //answers
            foreach (var answerDto in dto.AOEs)
            {
                var question = _context.GetRepository<Question>().GetById(answerDto.QuestionId);
                
                // Answers for unknown questions are silently dropped rather than failing the whole
                // refresh.
                if (question == null)
                    continue;

                // Links the test to the question when the partner answers a question the test does
                // not yet own. This keeps later question lookups per test consistent with the
                // stored answers.
                if (!question.Tests.Any(x => x.Id == answerDto.TestId))
                {
                    // GetById may return null for an unknown test id, and that null would be added
                    // to the collection.
                    question.Tests.Add(_context.GetRepository<Test>().GetById(answerDto.TestId));
                    _context.Update(question);
                }

                // Answers are unique per requisition, test and question, and SingleOrDefault
                // throws if the store holds more than one row for that key. The lookup runs
                // against the store, so two DTO answers with the same key in one call both take
                // the insert branch.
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
                // Skips comments whose text matches an existing internal comment, ignoring case.
                // Duplicate comments within the same DTO are not filtered here, because the check
                // runs against the collection as it stood before each add, and added entries are
                // included in later checks only if the collection tracks them.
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

            // The entity was loaded without its navigation data, so it still carries its stored
            // job status; setting ReadyToProcess here makes the refreshed requisition go through
            // processing again.
            entity.RequisitionStatusJob = OrderRequisitionStatus.ReadyToProcess; //very important here, as entity will come with the current value because we only load the top entity
            base.Update(entity);

            return true;
        }

        public bool UpdateFasting(int requisitionId, ClinicalInfo fasting)
        {
            // This is a set-based update run directly in the database through the extensions
            // library. It bypasses change tracking and row-version checks. It returns false when
            // no row matches the id.
            return _context.Update<Requisition>(x => x.Id == requisitionId,
                                                requisition => new Requisition
                                                {
                                                    Fasting = fasting
                                                }
                                                ) > 0;
        }
        #endregion

        #region Projections

        public static Func<IQueryable<Requisition>, IQueryable<RequisitionPickerDTO>> ProjectionPicker()
        {
            return data => data.Select(m => new RequisitionPickerDTO
            {
                Id = m.Id,
                RequisitionNumber = m.RequisitionNumber,
                RequisitionSequence = m.RequisitionSequence,
                LabLocationId = m.LabLocationId,
                FullName = !m.IsPanic ? $"{m.PatientLastName}, {m.PatientFirstName}" : $"{Constants.PanicValueProcessing.PanicValueProcessingPrefix}-{m.PatientLastName}, {m.PatientFirstName}"
            });
        }

        public static Func<IQueryable<Requisition>, IQueryable<RequisitionDTO>> Projection()
        {
            return data => data.Select(m => new RequisitionDTO
            {
                Active = m.Active,
                BillingInfoId = m.BillingInfoId,
                BillingInfoType = m.BillingInfoType,
                Barcode = m.Barcode,
                TransactionType = m.TransactionType,
                CollectionNotes = m.CollectionNotes,
                Comments = m.Comments,
                CancellationReasonId = m.CancellationReasonId,
                InsuranceFirstName = m.InsuranceFirstName,
                InsuranceMiddleName = m.InsuranceMiddleName,
                InsuranceLastName = m.InsuranceLastName,
                DeleteDate = m.DeleteDate,
                OrderEntryAlert = m.OrderEntryAlert,
                OrderEntryConsoleNote = m.OrderEntryConsoleNote,
                CaseAlert = m.CaseAlert,
                PatientAge = m.PatientAge,
                PatientDateOfBirth = m.PatientDateOfBirth,
                PatientFirstName = m.PatientFirstName,
                PatientMiddleName = m.PatientMiddleName,
                PatientLastName = m.PatientLastName,
                PatientMiddleInitial = m.PatientMiddleInitial,
                PatientTypeId = m.PatientTypeId,
                PatientTreatmentTypeId = m.PatientTreatmentTypeId,
                PatientIxtevoId = m.PatientIxtevoId,
                PatientDemographicInfoId = m.PatientDemographicInfoId,
                PatientDemographicInfoType = m.PatientDemographicInfoType,
                PatientGender = m.PatientGender,
                PatientCountryId = m.PatientCountryId,
                PatientStateId = m.PatientStateId,
                PatientCityId = m.PatientCityId,
                PatientZipCodeId = m.PatientZipCodeId,
                PatientAddress = m.PatientAddress,
                PatientPrimaryPhysicianId = m.PatientPrimaryPhysicianId,
                PatientMedicalRecordId = m.PatientMedicalRecordId,
                PatientExternalId = m.PatientExternalId,
                PatientMrn = m.PatientMrn,
                SpecimensCollected = m.SpecimensCollected,
                ReportDestinationFax = m.ReportDestinationFax,
                Fasting = m.Fasting,
                Status = m.Status,
                TotalStatus = m.TotalStatus,
                RequisitionStatusJob = m.RequisitionStatusJob,
                RequisitionNumber = m.RequisitionNumber,
                RequisitionSequence = m.RequisitionSequence,
                ReportDestinationEmail = m.ReportDestinationEmail,
                BillTypeCoverageSummaryTransmitted = m.BillTypeCoverageSummaryTransmitted,
                ABNTransmitted = m.ABNTransmitted,
                PhysicianRelationshipId = m.PhysicianRelationshipId,
                ReportTemplateId = m.ReportTemplateId,
                VendorId = m.VendorId,
                IsPanel = m.IsPanel,
                PanicLimit = m.PanicLimit,
                SrfScanBagNumberIdType = m.SrfScanBagNumberIdType,
                SrfScanQuestionsCompleted = m.SrfScanQuestionsCompleted,
                PatientEmail = m.PatientEmail,
                Guid = m.Guid,
                SecondLayerBillingInfoId = m.SecondLayerBillingInfoId,
                AppointmentId = m.AppointmentId,
                WalkInMpiDto = m.WalkInMpi,
                Id = m.Id,
                RowVersion = m.RowVersion,
                LabLocationId = m.LabLocationId,
                IsPanic = m.IsPanic,
                IsPromoted = m.IsPromoted,
                IsMpiRow = m.IsMpiRow
            });
        }

        public static Func<IQueryable<Requisition>, IQueryable<RequisitionIxtevoDTO>> ProjectionForIxtevo()
        {
            // Shapes requisitions for the partner refresh. Answers come ordered by their
            // question's SortOrder.
            return data => data.Select(r => new RequisitionIxtevoDTO
            {
                BillingInfoType = r.BillingInfoType,
                PatientId = r.PatientId,
                OrderEntryAlert = r.OrderEntryAlert,
                Id = r.Id,
                RequisitionStatusJob = r.RequisitionStatusJob,
                RequisitionNumber = r.RequisitionNumber,
                RequisitionSequence = r.RequisitionSequence,
                ABNTransmitted = r.ABNTransmitted,
                PhysicianRelationshipId = r.PhysicianRelationshipId,
                ReportTemplateId = r.ReportTemplateId,
                VendorId = r.VendorId,
                IsPanel = r.IsPanel,
                PanicLimit = r.PanicLimit,
                SrfScanBagNumberIdType = r.SrfScanBagNumberIdType,
                SrfScanQuestionsCompleted = r.SrfScanQuestionsCompleted,
                Guid = r.Guid,
                LabLocationId = r.LabLocationId,
                ResultsReleaseData = r.ResultsReleaseData,
                IsPromoted = r.IsPromoted,
                IsMpiRow = r.IsMpiRow,
                Tests = r.Tests.Select(t => new RequisitionTestDTO
                {
                    Active = t.Active,
                    Abn = t.Abn,
                    AbnReasons = t.AbnReasons,
                    AbnTransmitted = t.AbnTransmitted,
                    TestId = t.TestId,
                    RequisitionId = t.RequisitionId,
                    AbnReasonText = t.AbnReasonText,
                    ReportLabel = t.ReportLabel,
                    Cancelled = t.Cancelled,
                    CancelledDate = t.CancelledDate,
                    CancellationReasonText = t.CancellationReasonText,
                    ScanReferenceLabIdentifier = t.ScanReferenceLabIdentifier,
                    TestIdentifierCode = t.TestIdentifierCode,
                    TestableTypes = t.TestableTypes,
                    ICD10Code = t.ICD10Code,
                    BillItemCoverageSummary = t.BillItemCoverageSummary,
                    MessageType = t.MessageType,
                    MessageTypeEnum = t.MessageTypeEnum,
                    CancellationReasonId = t.CancellationReasonId,
                    IsAppliedFasting = t.IsAppliedFasting,
                    PhysicianId = t.PhysicianId,
                    FlagAbnormalTransmitted = t.FlagAbnormalTransmitted,
                    PanicTransmissionStatus = t.PanicTransmissionStatus,
                    AlreadyReflexed = t.AlreadyReflexed,
                    ParentTestId = t.ParentTestId,
                    IsSendOut = t.IsSendOut,
                    IsDisplayed = t.IsDisplayed,
                    Level = t.Level,
                    ResultsReleaseData = t.ResultsReleaseData,
                    CancellationReasonData = t.CancellationReasonData,
                    EnforceMonitoring = t.EnforceMonitoring,
                    IsBillable = t.IsBillable,
                    IsRequired = t.IsRequired,
                    IsSelected = t.IsSelected,
                    SecondLayer = t.SecondLayer,
                    SendInJoinedResults = t.SendInJoinedResults,
                    EnabledToView = t.EnabledToView,
                    PlacerOrderNumber = t.PlacerOrderNumber,
                    IsProcessed = t.IsProcessed,
                    IsMpiRow = t.IsMpiRow,
                    EnteredManually = t.EnteredManually,
                    PackageId = t.PackageId,
                    Status = t.Status
                }).ToList(),
                AOEs = r.Answers.OrderBy(x => x.Question.SortOrder).Select(t => new RequisitionsAnswerDTO
                {
                    QuestionId = t.QuestionId,
                    RequisitionId = t.RequisitionId,
                    TestId = t.TestId,
                    Text = t.Text
                }).ToList()
            });
        }

        public static Func<IQueryable<AdditionalCopy>, IQueryable<AdditionalCopyOrderRequisitionDTO>> ProjectionAdditionalCopies()
        {
            return data => data.Select(m => new AdditionalCopyOrderRequisitionDTO
            {
                BarcodeId = m.BarcodeId,
                Active = m.Active,
                AdditionalCopyRecipientId = m.AdditionalCopyRecipientId,
                Fax = m.Fax,
                Email = m.Email,
                OrderId = m.OrderId,
                RequisitionId = m.RequisitionId,
                SpecimenId = m.SpecimenId,
                Transmitted = m.Transmitted,
                Id = m.Id,
                RowVersion = m.RowVersion
            });
        }

        public static Func<IQueryable<Case>, IQueryable<CaseOrderRequisitionDTO>> ProjectionCases()
        {
            return data => data.Select(m => new CaseOrderRequisitionDTO
            {
                Active = m.Active,
                Comments = m.Comments,
                EnteredManually = m.EnteredManually,
                Status = m.Status,
                BillTypeCoverageSummaryTransmitted = m.BillTypeCoverageSummaryTransmitted,
                CaseStatusJob = m.CaseStatusJob,
                OrderId = m.OrderId,
                RequisitionId = m.RequisitionId,
                Id = m.Id,
                RowVersion = m.RowVersion
            });
        }

        public static Func<IQueryable<Requisition>, IQueryable<RequisitionHistoryDTO>> ProjectionRequisitionHistory()
        {
            return data => data.Select(m => new RequisitionHistoryDTO
            {
                RequisitionNumber = m.RequisitionNumber,
                SequenceNumber = m.RequisitionSequence.ToString(),
                Barcode = m.Barcode,
                PatientFirstName = m.PatientFirstName,
                PatientLastName = m.PatientLastName,
                PatientGender = m.PatientGender,
                PatientDateOfBirth = m.PatientDateOfBirth,
                Status = m.Status,
                Id = m.Id,
                LabLocationId = m.LabLocationId
            });
        }

        /// <summary>
        /// Builds order-creation data. Only level-100 tests, and the active questions of those
        /// tests, are carried over.
        /// </summary>
        public static Func<IQueryable<Requisition>, IQueryable<RequisitionToOrderDTO>> ProjectionRequisitionToOrder()
        {
            return data => data.Select(i => new RequisitionToOrderDTO
            {
                PatientId = i.Id,
                PhysicianId = i.PatientPrimaryPhysicianId,
                Barcode = i.Barcode,
                CopyToPhysicians = i.Physicians.Select(j =>
                    new OrderPhysician()
                    {
                        PhysicianId = j.Id
                    }).ToList(),
                InsuranceCOBFirstName = i.InsuranceFirstName,
                InsuranceCOBLastName = i.InsuranceLastName,
                InsuranceCOBMiddleName = i.InsuranceMiddleName,
                LabPartnerLocationId = i.Tests.FirstOrDefault(tt => tt.Level == 100).Test.LabPartnerLocationId.ToString(),
                RequisitionId = i.Id,
                Tests = i.Tests.Where(j => j.Level == 100).Select(j => j.TestId).ToList(),
                AOEs = (from test in i.Tests.Where(r => r.Level == 100)
                        from question in test.Test.Questions.Where(q => q.Active)
                        select new OrderAnswerDTO()
                        {
                            // Answer activity follows the requisition's Active flag, not the
                            // answer's.
                            Active = i.Active,
                            TestId = test.TestId,
                            QuestionId = question.Id,
                            Text = i.Answers.FirstOrDefault(a => a.QuestionId == question.Id) != null ? i.Answers.FirstOrDefault(a => a.QuestionId == question.Id).Text : null
                        }).ToList(),
                IsStatOrClientData = i.TransactionType == TransactionType.STAT || i.TransactionType == TransactionType.ClientData,
                Diagnoses = i.Diagnoses.Select(d => new OrderDiagnosisDTO() { DiagnosisId = d.DiagnosisId }).ToList(),
                InsuranceEffectiveDate = i.InsuranceEffectiveDate,
                Fasting = i.Fasting,
                ICD10 = i.ICD10,
                IsSTAT = i.TransactionType == TransactionType.STAT,
                ExcludeFromResultStatus = i.ExcludeFromResultStatus,
                InsuranceId = i.InsuranceId,
                InsuranceScanned = i.InsuranceScanned,
                InternalComment = string.Join(Environment.NewLine, i.InternalComments.Select(a => a.Text).ToArray()),
                ExternalComment = i.Comments,
                ProviderId = i.ProviderId,
                ProviderIdentifier = i.ProviderIdentifier,
                ProviderIdentifierType = i.ProviderIdentifierType,
                PatientAge = i.PatientAge,
                PatientDateOfBirth = i.PatientDateOfBirth,
                PatientFirstName = i.PatientFirstName,
                PatientMiddleName = i.PatientMiddleName,
                PatientLastName = i.PatientLastName,
                PatientMiddleInitial = i.PatientMiddleInitial,
                PatientTypeId = i.PatientTypeId,
                PatientTreatmentTypeId = i.PatientTreatmentTypeId,
                AppointmentId = i.AppointmentId,
                PatientExternalId = i.PatientExternalId,
                PatientGender = i.PatientGender,
                PatientMedicalRecordId = i.PatientMedicalRecordId,
                PatientMrn = i.PatientMrn,
                OrderEntryAlert = i.OrderEntryAlert,
                OrderEntryConsoleNote = i.OrderEntryConsoleNote,
                ReportDestinationEmail = i.ReportDestinationEmail,
                ReportDestinationFax = i.ReportDestinationFax,
                ReportTemplateId = i.ReportTemplateId,
                CollectionNotes = i.CollectionNotes,
                IsClientRequisition = i.TransactionType == TransactionType.ClientData || i.Barcode.Contains("INT"),
                PanicLimit = i.PanicLimit,
                IsPanic = i.IsPanic,
                WalkInMpiDto = i.WalkInMpi,
                RequisitionSequence = i.RequisitionSequence,
                ClientId = i.LabLocation.LISConfiguration.ClientId,
                SiteCode = i.LabLocation.LISConfiguration.SiteId,
                PromoteTests = i.PromoteTests,
                IsOnLineOrder = i.IsOnLineOrder,
                MedicalPractice = i.MedicalPractice,
                ICD9 = i.ICD9,
                LabLocationId = i.LabLocationId
            });
        }

        public static Func<IQueryable<Requisition>, IQueryable<RequisitionAbnDTO>> ProjectionAbn()
        {
            return data => data.Select(m => new RequisitionAbnDTO
            {
                Active = m.Active,
                Comments = m.Comments,
                PatientFirstName = m.PatientFirstName,
                PatientLastName = m.PatientLastName,
                PatientGender = m.PatientGender,
                PatientAge = m.PatientAge,
                Barcode = m.Barcode,
                Guid = m.Guid,
                Id = m.Id,
                LabLocationId = m.LabLocationId
            });
        }
        #endregion

        #region Insert New Entities

        /// <summary>
        /// Inserts a new requisition that carries only its tests and action logs. Any other fields
        /// on the DTO are not copied here. The new requisition Id is returned after the insert.
        /// </summary>
        public int InsertFromRequisitionForm(RequisitionDTO dto)
        {
            var requisition = new Requisition();
            // Tests are built before the action logs, and both are built before the insert, so
            // everything is saved together. A null Tests list leaves the requisition without
            // tests.
            if (dto.Tests != null) requisition.Tests = BuildRequisitionTestsInsert(requisition, dto);
            BuildActionLogs(requisition, dto);
            Insert(requisition);
            return requisition.Id;
        }
        #endregion
    }
}
