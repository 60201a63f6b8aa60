/*
 * Saves a requisition's main tab and applies bulk edits to stored requisitions. SetRequisitionMain
 * loads or creates a Requisition and routes it through the test, patient, physician, cancellation,
 * collection site, specimen and log helpers, then commits once and writes the stored Id and Code
 * back into the DTO. AddCases and both UpdatePatientInformation overloads load entities, change
 * them in memory and end with a single BulkCommit. UpdateNotification and UpdateCollectedBy
 * instead pass a filter and a member-init expression to _context.Update without loading entities.
 * All of them share the _context unit of work, so repository calls made by helpers belong to the
 * same save.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition

    {

        

        /// <summary>
        /// Trims every additional copy to the tests whose TestId is in testsIds. For example, with
        /// testsIds {5, 7}, a copy holding tests 3 and 5 loses test 3 and is updated with only 5,
        /// while a copy holding only test 3 is removed and deleted.
        /// </summary>
        private void UpdateAdditionalCopiesFromMain(Requisition requisition, IList<int> testsIds)
        {
            var additionalCopyRepository = _context.GetRepository<RequisitionAdditionalCopy>();
            var testsSelectedRepository = _context.GetRepository<TestSelected>();

            // Removals are collected in toDelete and done after the loop, so AdditionalCopies is
            // not changed while this snapshot is being walked.
            var addCopies = requisition.AdditionalCopies.ToList();
            var toDelete = new List<RequisitionAdditionalCopy>();
            foreach (var copy in addCopies)
            {
                var testSelected = copy.Tests.Where(x => testsIds.Any(z => z == x.TestId)).ToList();


                // The tests to drop are materialized first, so the enumeration does not run over
                // copy.Tests while its rows are being deleted.
                foreach (var test in copy.Tests.Where(x => !testsIds.Any(z => z == x.TestId)).ToList())
                {
                    testsSelectedRepository.Delete(test);
                }

                if (testSelected.Count == 0)
                {
                    toDelete.Add(copy);
                }
                else
                {
                    // Only the surviving tests are assigned back, so the updated copy keeps the
                    // same subset that was counted above.
                    copy.Tests = testSelected;
                    additionalCopyRepository.Update(copy);
                }
            }

            if (toDelete.Count > 0)
            {
                foreach (var copy in toDelete)
                {
                    // Each dropped copy is both detached from the requisition's collection and
                    // deleted through the repository.
                    requisition.AdditionalCopies.Remove(copy);
                    additionalCopyRepository.Delete(copy);
                }
            }
        }

        /// <summary>
        /// Creates the requisition when requisitionId is null, otherwise updates it. It returns the
        /// stored Id and also writes the Id and Code back into dto. buildLog selects the full save
        /// path: basic fields, collection sites, specimens and, for new requisitions, creation logs.
        /// </summary>
        public int SetRequisitionMain(int? requisitionId, RequisitionMainTabDTO dto, bool buildLog)
        {
            Requisition entity;
            if (requisitionId != null)
            {
                // This is the update path. The entity is already loaded here, so it is not
                // inserted again further down.
                entity = GetById((int)requisitionId);

                // A non-logging save uses UpdateTestsFromInsert, and a full save uses UpdateTests.
                // Patient, physician and cancellation updates run in both cases.
                if (!buildLog)
                {
                    UpdateTestsFromInsert(entity, dto.TestsDto);
                }
                else
                {
                    UpdateTests(entity, dto.TestsDto);
                }
                BuildMainTabAdvanced(entity, dto.PatientId);
                UpdatePhysicians(entity, dto.Physicians);
                UpdateCancellationReasons(entity, dto.CancellationReasons);
            }
            else
            {
                // For a new requisition, tests are built only when TestsDto is not null.
                // Physicians, cancellation reasons and the patient-based fields are not applied on
                // this path.
                entity = new Requisition();
                if (dto.TestsDto != null)
                {
                    var tests = new List<RequisitionTest>();
                    foreach (var testDto in dto.TestsDto)
                    {
                        tests.Add(BuildRequisitionTest(testDto));
                    }
                    entity.Tests = tests;
                }
            }

            // Basic fields, collection sites and specimens are written only when buildLog is true,
            // for both new and existing requisitions.
            if (buildLog)
            {
                BuildMainTabBasic(entity, dto);

                UpdateCollectionSites(entity, dto.CollectionSitesIds);

                UpdateSpecimen(entity, dto.SpecimensDto);

                // Creation logs are added only when a requisition is created, never when one is
                // updated.
                if (requisitionId == null)
                {
                    BuildActionLogs(entity, dto);
                }
            }

            // Only a new entity is inserted. An existing one is modified in place after GetById.
            if (requisitionId == null)
            {
                _context.Insert(entity);
            }
            // One commit saves everything the helpers queued. The refresh follows so that Id and
            // CodeValue are re-read before they are copied into the DTO.
            _context.BulkCommit(true);
            _context.RefreshServer(entity);
            dto.Id = entity.Id;
            dto.Code = entity.CodeValue;
            return entity.Id;
        }

        /// <summary>
        /// Writes two Create entries stamped with local time: one on the requisition and one on the
        /// patient. Both are attributed to dto.CreatedById. SetRequisitionMain calls this only on
        /// buildLog saves that create a requisition.
        /// </summary>
        private void BuildActionLogs(Requisition entity, RequisitionMainTabDTO dto)
        {
            // The log list may be null on a new Requisition, so it is created before the first
            // entry is added.
            if (entity.ActionLogs == null)
                entity.ActionLogs = new List<RequisitionActionLog>();
            entity.ActionLogs.Add(new RequisitionActionLog { Type = ActionType.Create, DateTime = DateTime.Now, LocationType = LocationType.Screen, EmployeeId = dto.CreatedById });
            var actionLogPatientRepository = _context.GetRepository<PatientActionLog>();
            // The patient log goes through the PatientActionLog repository rather than onto the
            // requisition, using dto.PatientId.
            actionLogPatientRepository.Insert(new PatientActionLog { PatientId = dto.PatientId, Type = ActionType.Create, DateTime = DateTime.Now, LocationType = LocationType.Screen, EmployeeId = dto.CreatedById });
        }

        /// <summary>
        /// Links cases to requisitions only where both CollectionSiteId and SpecimenCategoryId
        /// match. For example, a case with site 2 and category 4 is added to every loaded
        /// requisition with site 2 and category 4, and to none other.
        /// </summary>
        public void AddCases(List<int> requisitionIds, List<int> caseIds)
        {
            var repplisitions = GetById(requisitionIds, true, 1000).ToList();
            var cases = _context.GetRepository<Case>().GetById(caseIds, true, 1000).ToList();
            foreach (var entity in repplisitions)
            {
                foreach (var casess in cases.Where(x => x.CollectionSiteId == entity.CollectionSiteId && x.SpecimenCategoryId == entity.SpecimenCategoryId).ToList())
                {
                    entity.Cases.Add(casess);
                }
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Copies the patient's details onto that patient's requisitions whose CollectionDate lies
        /// within starDate to endDate, inclusive at both ends. The return value is the number of
        /// requisitions matched, whether or not any field changed.
        /// </summary>
        public int UpdatePatientInformation(PatientDTO patientDto, DateTime starDate, DateTime endDate)
        {
            var entities = GetAll(false)
                .Where(x => x.PatientId == patientDto.Id && x.CollectionDate >= starDate && x.CollectionDate <= endDate).ToList();
            foreach (var entity in entities)
            {

                // An empty string or a null id in the DTO leaves the stored value as it is. This
                // means these fields can be replaced through this method but never cleared.
                entity.PatientLastName = !string.IsNullOrEmpty(patientDto.LastName) ? patientDto.LastName : entity.PatientLastName;
                entity.PatientFirstName = !string.IsNullOrEmpty(patientDto.FirstName) ? patientDto.FirstName : entity.PatientFirstName;
                entity.PatientClientId = patientDto.ClientId != null ? (int)patientDto.ClientId : entity.PatientClientId;
                entity.PatientRoomId = patientDto.RoomId != null ? patientDto.RoomId : entity.PatientRoomId;
                entity.PatientUnitId = patientDto.UnitId != null ? patientDto.UnitId : entity.PatientUnitId;
                entity.PatientBed = !string.IsNullOrEmpty(patientDto.Bed) ? patientDto.Bed : entity.PatientBed;
                entity.PatientPrimaryPhysicianId = patientDto.PrimaryPhysicianId != null ? patientDto.PrimaryPhysicianId : entity.PatientPrimaryPhysicianId;
                entity.PatientAddress = !string.IsNullOrEmpty(patientDto.Address) ? patientDto.Address : entity.PatientAddress;
                entity.PatientCityId = patientDto.CityId != null ? patientDto.CityId : entity.PatientCityId;
                entity.PatientZipCodeId = patientDto.ZipCodeId != null ? patientDto.ZipCodeId : entity.PatientZipCodeId;
                entity.PatientStateId = patientDto.StateId != null ? patientDto.StateId : entity.PatientStateId;
                entity.PatientCountryId = patientDto.CountryId != null ? patientDto.CountryId : entity.PatientCountryId;
                entity.PatientZipCodeExtra = !string.IsNullOrEmpty(patientDto.ZipCodeExtra) ? patientDto.ZipCodeExtra : entity.PatientZipCodeExtra;
            }
            _context.BulkCommit(true);
            return entities.Count;
        }

        /// <summary>
        /// Uses the same keep-if-empty rules as the date-range overload, but selects the
        /// requisitions by id. The count returned is the number loaded for those ids.
        /// </summary>
        public int UpdatePatientInformation(IEnumerable<int> requisitionIds, PatientDTO patientDto)
        {
            var entities = GetById(requisitionIds, false, 1000).ToList().ToList();
            foreach (var entity in entities)
            {

                entity.PatientLastName = !string.IsNullOrEmpty(patientDto.LastName) ? patientDto.LastName : entity.PatientLastName;
                entity.PatientFirstName = !string.IsNullOrEmpty(patientDto.FirstName) ? patientDto.FirstName : entity.PatientFirstName;
                entity.PatientClientId = patientDto.ClientId != null ? (int)patientDto.ClientId : entity.PatientClientId;
                entity.PatientRoomId = patientDto.RoomId != null ? patientDto.RoomId : entity.PatientRoomId;
                entity.PatientUnitId = patientDto.UnitId != null ? patientDto.UnitId : entity.PatientUnitId;
                entity.PatientBed = !string.IsNullOrEmpty(patientDto.Bed) ? patientDto.Bed : entity.PatientBed;
                entity.PatientPrimaryPhysicianId = patientDto.PrimaryPhysicianId != null ? patientDto.PrimaryPhysicianId : entity.PatientPrimaryPhysicianId;
                entity.PatientAddress = !string.IsNullOrEmpty(patientDto.Address) ? patientDto.Address : entity.PatientAddress;
                entity.PatientCityId = patientDto.CityId != null ? patientDto.CityId : entity.PatientCityId;
                entity.PatientZipCodeId = patientDto.ZipCodeId != null ? patientDto.ZipCodeId : entity.PatientZipCodeId;
                entity.PatientStateId = patientDto.StateId != null ? patientDto.StateId : entity.PatientStateId;
                entity.PatientCountryId = patientDto.CountryId != null ? patientDto.CountryId : entity.PatientCountryId;
                entity.PatientZipCodeExtra = !string.IsNullOrEmpty(patientDto.ZipCodeExtra) ? patientDto.ZipCodeExtra : entity.PatientZipCodeExtra;
            }
            _context.BulkCommit(true);
            return entities.Count;
        }

        public void UpdateNotification(IEnumerable<int> requisitionIds, bool notification)
        {
            // Runs as a filtered update through the context. Only SendNotification is assigned,
            // and no entity is loaded or tracked.
            _context.Update<Requisition>(x => requisitionIds.Contains(x.Id),
                                        requisition => new Requisition
                                        {
                                            SendNotification = notification
                                        });
        }

        public void UpdateCollectedBy(IEnumerable<int> ids, int? employeeId, string nonLabEmp)
        {
            // Assigns employeeId and nonLabEmp exactly as given, so a null clears the field here,
            // unlike the patient updates. LastModifiedDate is set in UTC, while the action logs
            // above use local time.
            _context.Update<Requisition>(t => ids.Contains(t.Id),
                                        t => new Requisition
                                        {
                                            CollectedById = employeeId,
                                            ExternalCollectedBy = nonLabEmp,
                                            LastModifiedDate = DateTime.UtcNow
                                        });
        }

    }
}
