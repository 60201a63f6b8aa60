/*
 * Applies bulk edits to standing orders: it copies patient details onto many orders, sets one
 * field across a set of ids, and reconciles one order's linked cases, documents and additional
 * copies against a wanted list. The patient and reconcile methods load entities, change them in
 * memory, mark them with _context.Update and then call _context.BulkCommit once. The single-field
 * methods instead pass an id filter and a projection of the new value to _context.Update.
 * UpdateAdditionalCopies hands the rebuilding of each existing copy's test selections to
 * UpdateAdditionalCopyTestSelected, which leaves saving to its caller.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.StandingOrders
{
    /// <summary>
    /// Implements properties and methods to access StandingOrder info.
    /// </summary>
    public partial class DAOStandingOrder : DAO<StandingOrder>, IDAOStandingOrder
    {
        /// <summary>
        /// Returns how many orders were loaded and changed, which is 0 when no id matches.
        /// </summary>
        public int UpdatePatientInformation(PatientDTO patientDto, IEnumerable<int> standingOrderIds)
        {
            // Each group produced by Split(1000) is queried with its own Contains filter, and the
            // results are joined into one list before any change is made.
            var standingOrders = standingOrderIds.Split(1000)
                .SelectMany(ids => GetAll().Where(x => ids.Contains(x.Id))).ToList();

            foreach (var standingOrder in standingOrders)
            {
                // Merge rule: a string field is replaced only when the DTO value is neither null
                // nor empty, so an empty string cannot clear it. A nullable id is replaced only
                // when it has a value. For example, LastName "" keeps the stored name, UnitId null
                // keeps the stored unit, and UnitId 5 sets it to 5.
                standingOrder.PatientLastName = !string.IsNullOrEmpty(patientDto.LastName) ? patientDto.LastName : standingOrder.PatientLastName;
                standingOrder.PatientFirstName = !string.IsNullOrEmpty(patientDto.FirstName) ? patientDto.FirstName : standingOrder.PatientFirstName;
                standingOrder.PatientClientId = patientDto.ClientId ?? standingOrder.PatientClientId;
                standingOrder.PatientRoomId = patientDto.RoomId ?? standingOrder.PatientRoomId;
                standingOrder.PatientUnitId = patientDto.UnitId ?? standingOrder.PatientUnitId;
                standingOrder.PatientBed = !string.IsNullOrEmpty(patientDto.Bed) ? patientDto.Bed : standingOrder.PatientBed;
                standingOrder.PatientPrimaryPhysicianId = patientDto.PrimaryPhysicianId ?? standingOrder.PatientPrimaryPhysicianId;
                standingOrder.PatientAddress = !string.IsNullOrEmpty(patientDto.Address) ? patientDto.Address : standingOrder.PatientAddress;
                standingOrder.PatientCityId = patientDto.CityId ?? standingOrder.PatientCityId;
                standingOrder.PatientZipCodeId = patientDto.ZipCodeId ?? standingOrder.PatientZipCodeId;
                standingOrder.PatientStateId = patientDto.StateId ?? standingOrder.PatientStateId;
                standingOrder.PatientCountryId = patientDto.CountryId ?? standingOrder.PatientCountryId;
                standingOrder.PatientZipCodeExtra = !string.IsNullOrEmpty(patientDto.ZipCodeExtra) ? patientDto.ZipCodeExtra : standingOrder.PatientZipCodeExtra;
                _context.Update(standingOrder);
            }

            // One commit covers every order marked in the loop. It still runs when the list is
            // empty.
            _context.BulkCommit();

            return standingOrders.Count;
        }

        /// <summary>
        /// Matches orders of patientDto.Id whose CreatedDate lies in the inclusive range
        /// starDate..endDate. If endDate carries the time 00:00, an order created at 10:00 on that
        /// day is left out.
        /// </summary>
        public int UpdatePatientInformation(PatientDTO patientDto, DateTime starDate, DateTime endDate)
        {
            var standingOrders = GetAll()
                .Where(x => x.PatientId == patientDto.Id && x.CreatedDate >= starDate && x.CreatedDate <= endDate)
                .ToList();

            foreach (var standingOrder in standingOrders)
            {
                // Same merge rules as the id-based overload, so a change to one list of fields
                // needs the same change in the other.
                standingOrder.PatientLastName = !string.IsNullOrEmpty(patientDto.LastName) ? patientDto.LastName : standingOrder.PatientLastName;
                standingOrder.PatientFirstName = !string.IsNullOrEmpty(patientDto.FirstName) ? patientDto.FirstName : standingOrder.PatientFirstName;
                standingOrder.PatientClientId = patientDto.ClientId ?? standingOrder.PatientClientId;
                standingOrder.PatientRoomId = patientDto.RoomId ?? standingOrder.PatientRoomId;
                standingOrder.PatientUnitId = patientDto.UnitId ?? standingOrder.PatientUnitId;
                standingOrder.PatientBed = !string.IsNullOrEmpty(patientDto.Bed) ? patientDto.Bed : standingOrder.PatientBed;
                standingOrder.PatientPrimaryPhysicianId = patientDto.PrimaryPhysicianId ?? standingOrder.PatientPrimaryPhysicianId;
                standingOrder.PatientAddress = !string.IsNullOrEmpty(patientDto.Address) ? patientDto.Address : standingOrder.PatientAddress;
                standingOrder.PatientCityId = patientDto.CityId ?? standingOrder.PatientCityId;
                standingOrder.PatientZipCodeId = patientDto.ZipCodeId ?? standingOrder.PatientZipCodeId;
                standingOrder.PatientStateId = patientDto.StateId ?? standingOrder.PatientStateId;
                standingOrder.PatientCountryId = patientDto.CountryId ?? standingOrder.PatientCountryId;
                standingOrder.PatientZipCodeExtra = !string.IsNullOrEmpty(patientDto.ZipCodeExtra) ? patientDto.ZipCodeExtra : standingOrder.PatientZipCodeExtra;
                _context.Update(standingOrder);
            }

            _context.BulkCommit();

            return standingOrders.Count;
        }
        public void UpdatePool(IEnumerable<int> ids, bool pool)
        {
            // The stored flag is the inverse of the argument: pool true writes DoNotPool false,
            // and pool false writes true.
            _context.Update<StandingOrder>(x => ids.Contains(x.Id), order => new StandingOrder { DoNotPool = !pool });
        }

        public void UpdateNotification(List<int> ids, bool notification)
        {
            // Writes the same SendNotification value to every order whose id is in ids.
            _context.Update<StandingOrder>(x => ids.Contains(x.Id), order => new StandingOrder { SendNotification = notification });
        }
        /// <summary>
        /// Update the Status of the Standing Orders.
        /// </summary>
        /// <param name="ids">IEnumerable<int> of ids of SOs that will be updated.</param>
        /// <param name="status">StandingOrderStatus of the SO.</param>
        public void UpdateStatus(IEnumerable<int> ids, StandingOrderStatus status)
        {
            _context.Update<StandingOrder>(x => ids.Contains(x.Id), order => new StandingOrder { Status = status });
        }

        public void UpdateCases(int id, List<int> caseIds)
        {
            var so = GetById(id);

            // Keeps only the cases returned for caseIds that are not yet linked to the order. Ids
            // that return no case add nothing.
            var toInsert =  _context.GetRepository<Case>().GetById(caseIds).ToList().Where(x => !so.Cases.Select(y => y.Id).Contains(x.Id)).ToList();
            // Links whose id is missing from caseIds are dropped. For example, linked {1,2} with
            // caseIds {2,3} adds 3, removes 1 and keeps 2, and an empty caseIds removes every
            // link. Both lists are built before so.Cases changes, so the loops below never
            // enumerate the collection they modify.
            var toRemove = so.Cases.Where(x => !caseIds.Contains(x.Id)).ToList();
            foreach (var caseToInsert in toInsert)
            {
                so.Cases.Add(caseToInsert);
            }

            foreach (var caseToRemove in toRemove)
            {
                so.Cases.Remove(caseToRemove);
            }

            // The changed links are saved only through this Update and the commit that follows.
            _context.Update(so);
            _context.BulkCommit();
        }

        public void UpdateDocuments(int id, List<int> documentIds)
        {
            var so = GetById(id);

            // Same reconcile as UpdateCases: documents returned for documentIds that are not
            // linked are added, and linked documents missing from documentIds are removed.
            var toInsert = _context.GetRepository<Document>().GetById(documentIds).ToList().Where(x => !so.Documents.Select(y => y.Id).Contains(x.Id)).ToList();
            var toRemove = so.Documents.Where(x => !documentIds.Contains(x.Id)).ToList();
            foreach (var documentToInsert in toInsert)
            {
                so.Documents.Add(documentToInsert);
            }

            foreach (var documentToRemove in toRemove)
            {
                so.Documents.Remove(documentToRemove);
            }

            _context.Update(so);
            _context.BulkCommit();
        }

        public void UpdateAdditionalCopies(int id, IEnumerable<StandingOrderAdditionalCopyDTO> additionalCopies)
        {
            var so = GetById(id);
            var copies = additionalCopies.ToList();
            // A DTO with Id 0 counts as a new copy.
            var copiesToInsert = copies.Where(x => x.Id == 0).ToList();
            // Existing copies whose id is absent from the DTO list are removed. These three lists
            // are built before any change. For example, existing {10,11} with DTO ids {0,11,12}
            // inserts one copy, removes 10 and updates 11, while 12 matches nothing and is
            // ignored.
            var copiesToRemove = so.AdditionalCopies.Where(x => !copies.Select(c => c.Id).Contains(x.Id)).ToList();
            var copiesToUpdate = copies.Where(x => so.AdditionalCopies.Select(c => c.Id).Contains(x.Id)).ToList();

            foreach (var additionalCopy in copiesToRemove)
            {
                so.AdditionalCopies.Remove(additionalCopy);

                // The copy is taken out of the collection and also deleted as an entity.
                _context.Delete(additionalCopy);
            }

            foreach (var additionalCopy in copiesToInsert)
            {
                // A new copy gets CreatedDate set to UtcNow, and each of its tests is created with
                // Active forced to true. The update path instead takes Active from the DTO.
                so.AdditionalCopies.Add(new StandingOrderAdditionalCopy
                {
                    StandingOrderId = so.Id,
                    DestinationId = additionalCopy.DestinationId,
                    CreatedDate = DateTime.UtcNow,
                    Status = additionalCopy.Status,
                    Attention = additionalCopy.Attention,
                    Body = additionalCopy.Body,
                    Email = additionalCopy.Email,
                    Fax = additionalCopy.Fax,
                    SelectAutomaticallyAllTests = additionalCopy.SelectAutomaticallyAllTests,
                    Tests = additionalCopy.Tests.Select(x => new TestSelected
                    {
                        TestId = x.TestId,
                        CreatedDate = DateTime.UtcNow,
                        IsSelected = x.IsSelected,
                        Level = x.Level,
                        Active = true
                    }).ToList()
                });
            }

            foreach (var additionalCopy in copiesToUpdate)
            {
                // Single matches here because copiesToUpdate holds only ids found in
                // so.AdditionalCopies. It would throw if two copies shared one id.
                var entity = so.AdditionalCopies.Single(x => x.Id == additionalCopy.Id);
                entity.DestinationId = additionalCopy.DestinationId;
                entity.Status = additionalCopy.Status;
                entity.Attention = additionalCopy.Attention;
                entity.Body = additionalCopy.Body;
                entity.Email = additionalCopy.Email;
                entity.Fax = additionalCopy.Fax;
                entity.SelectAutomaticallyAllTests = additionalCopy.SelectAutomaticallyAllTests;
                // When the entity has no Tests collection, the DTO's tests are not applied to this
                // copy.
                if (entity.Tests != null)
                {
                    UpdateAdditionalCopyTestSelected(entity, additionalCopy);
                }
            }

            _context.Update(so);
            _context.BulkCommit();
        }

        /// <summary>
        /// Replaces every test selection of the copy: each existing TestSelected is deleted through
        /// its repository, then one new entity per DTO test is added. Nothing is committed here, so
        /// the caller's BulkCommit saves these changes.
        /// </summary>
        private void UpdateAdditionalCopyTestSelected(StandingOrderAdditionalCopy entity, StandingOrderAdditionalCopyDTO dto)
        {
            var repoTestSelected = _context.GetRepository<TestSelected>();
            // The snapshot taken here keeps the loop from enumerating entity.Tests directly while
            // the deletes run.
            var tests = entity.Tests.ToList();
            foreach (var test in tests)
            {
                repoTestSelected.Delete(test);
            }

            foreach (var test in dto.Tests)
            {
                var testInsert = new TestSelected()
                {
                    Active = test.Active,
                    IsSelected = test.IsSelected,
                    Level = test.Level,
                    TestId = test.TestId
                };
                // Each new test is both attached to the copy and passed to the repository's
                // Insert.
                entity.Tests.Add(testInsert);
                repoTestSelected.Insert(testInsert);
            }
        }

        public void UpdatePhysician(IEnumerable<int> ids, int physicianId)
        {
            // Sets the same PhysicianId on every order whose id is in ids.
            _context.Update<StandingOrder>(x => ids.Contains(x.Id), order => new StandingOrder { PhysicianId = physicianId });
        }
    }
}
