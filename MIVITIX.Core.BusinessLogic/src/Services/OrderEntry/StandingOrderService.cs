/*
 * Creates and maintains standing orders, which are per-patient, per-test orders with a recurrence
 * schedule. Most changes are made to the standing orders first and then repeated on their pending
 * requisitions. Reads and single-table writes go straight to one DAO created in the constructor.
 * Cross-entity changes look up pending requisition ids through RequisitionTestService and apply
 * the same change through RequisitionService, opening each helper service only for the length of
 * one call. Schedule, pool and cancellation changes go through StandingOrderHelper inside an
 * EfUnitOfWork. Patient details are copied onto standing orders when they are created and copied
 * again by UpdatePatientInformation.
 */
namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data.SqlTypes;
    using global::System.Linq;
    using ChangesMonitor = Archive.Audit.Changes.ChangesMonitor;
    using Archive.Helpers;
    using Clients;
    using DataTransferObjects.Common.Comments;
    using DataTransferObjects.OrderEntry.Clients;
    using DataTransferObjects.OrderEntry.Patients;
    using DataTransferObjects.OrderEntry.Requisitions;
    using DataTransferObjects.OrderEntry.StandingOrders;
    using DataTransferObjects.Transmissions.AdditionalCopies;
    using Domain.Data;
    using Domain.Data.ComplexTypes.Recurrence.Enumerators;
    using Domain.Data.EntityFramework;
    using Domain.Data.EntityFramework.Services;
    using Domain.Data.Entities.Common.Documents;
    using Domain.Data.Entities.OrderEntry;
    using Domain.Services.Clients;
    using Domain.Services.Patients;
    using Domain.Services.StandingOrders;
    using Patients;
    using Requisitions;
    using Shared.Enums;
    using Tests;

    /// <summary>
    /// Holds one DAO for its lifetime and releases it in Dispose. The connection string and
    /// configuration are kept so that other services can be built on demand and disposed within
    /// each method.
    /// </summary>
    public class StandingOrderService : IDisposable
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IDAOStandingOrder _daoStandingOrder;

        public StandingOrderService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            // The DAO is shared by every method of the instance. All other services are created
            // per call.
            _daoStandingOrder = new DAOStandingOrder(connectionString, configuration);
        }

        /// <summary>
        /// Disposes only the DAO, and only if it implements IDisposable. Every other service is
        /// already disposed by its own using block.
        /// </summary>
        public void Dispose()
        {
            (_daoStandingOrder as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Static, so a search query can be projected without a service instance. It exposes the
        /// DAO's mapping from entities to StandingOrderDTO.
        /// </summary>
        public static Func<IQueryable<StandingOrder>, IQueryable<StandingOrderDTO>> ProjectionSearch()
        {
            return DAOStandingOrder.ProjectionSearch();
        }

        public StandingOrderDTO GetById(int id)
        {
            return _daoStandingOrder.GetStandingOrderById(id);
        }

        public IEnumerable<StandingOrderDTO> GetById(IEnumerable<int> ids)
        {
            return _daoStandingOrder.GetStandingOrderById(ids);
        }

        /// <summary>
        /// The result stays a query, so callers can add filters before it runs.
        /// </summary>
        public IQueryable<StandingOrderDTO> GetAll()
        {
            return _daoStandingOrder?.GetAllStandingOrders();
        }

        public IQueryable<StandingOrder> GetAllEntities()
        {
            return _daoStandingOrder?.GetAllStandingOrderEntities();
        }

        /// <summary>
        /// ToList runs inside the using block so the requisition ids are read before
        /// RequisitionTestService is disposed. Returning the lazy sequence would enumerate it
        /// against a disposed service.
        /// </summary>
        public List<int> GetPendingRequisitions(int standingOrderId, int testId)
        {
            using (var service = new RequisitionTestService(_connectionString, _configuration))
            {
                return service.GetPendingRequisitionBySO(standingOrderId, testId).ToList();
            }
        }

        /// <summary>
        /// Used by most update methods to find which requisitions should receive a change. For
        /// example, standing orders {4, 9} give the ids of every pending requisition generated from
        /// either of them.
        /// </summary>
        public List<int> GetPendingRequisitions(IEnumerable<int> standingOrderIds)
        {
            using (var service = new RequisitionTestService(_connectionString, _configuration))
            {
                return service.GetPendingRequisitionBySO(standingOrderIds).ToList();
            }
        }

        public IEnumerable<StandingOrderDTO> GetByPatient(int patientId)
        {
            return _daoStandingOrder.GetByPatient(patientId);
        }

        public PatientOrderRequisitionDTO GetPatientInfo(int standingOrderId)
        {
            return _daoStandingOrder.GetPatientInfo(standingOrderId);
        }

        public IEnumerable<StandingOrderAdditionalCopyDTO> GetAdditionalCopies(int id)
        {
            return _daoStandingOrder.GetAdditionalCopies(id);
        }

        public IList<StandingOrderPickerDTO> GetPickerByIds(IEnumerable<int> ids)
        {
            return _daoStandingOrder?.GetPickerByIds(ids);
        }

        public IList<StandingOrderPickerDTO> GetPickerByCaseId(int caseId)
        {
            return _daoStandingOrder?.GetPickerByCaseId(caseId);
        }

        public IEnumerable<int> GetDocuments(int standingOrderId)
        {
            // Filters to one standing order and flattens its document ids. Nothing is materialized
            // here, so the query runs when the caller enumerates it, and an unknown id yields an
            // empty sequence.
            return _daoStandingOrder.GetAll(true).Where(x => x.Id == standingOrderId).SelectMany(x => x.Documents.Select(d => d.Id));
        }

        public IEnumerable<int> GetCases(int standingOrderId)
        {
            // Same pattern as GetDocuments, but over the linked cases.
            return _daoStandingOrder.GetAll(true).Where(x => x.Id == standingOrderId).SelectMany(x => x.Cases.Select(d => d.Id));
        }

        public void AddStandingOrder(int patientId, int testId)
        {
            // Wraps the single test in an array so that creation has one code path.
            AddMultipleStandingOrder(patientId, new[] { testId });
        }

        /// <summary>
        /// Loads the patient once and builds one Active standing order per test id, each carrying
        /// its own copy of the patient's address, location, physician and name fields. For example,
        /// patient 12 with tests {5, 7} gives two standing orders, both with PatientId 12.
        /// patient.ClientId.Value throws if the patient has no client, so a patient must have a
        /// client before a standing order can be created.
        /// </summary>
        public void AddMultipleStandingOrder(int patientId, IEnumerable<int> testIds)
        {
            StandingOrderPatientDTO patient;
            using (var service = new PatientService(_connectionString, _configuration))
            {
                patient = service.GetStandingOrderPatientById(patientId);
            }

            // Select is lazy, so the DTOs, including CreatedDate in UTC, are built when the DAO
            // enumerates the sequence. They are not built at this line.
            var standingOrders = testIds.Select(testId => new StandingOrderDTO
            {
                TestId = testId,
                PatientId = patientId,
                Status = StandingOrderStatus.Active,
                PatientAddress = patient.Address,
                PatientZipCodeId = patient.ZipCodeId,
                PatientZipCodeExtra = patient.ZipCodeExtra,
                PatientCityId = patient.CityId,
                PatientStateId = patient.StateId,
                PatientCountryId = patient.CountryId,
                PatientClientId = patient.ClientId.Value,
                PatientPrimaryPhysicianId = patient.PrimaryPhysicianId,
                PatientBed = patient.Bed,
                PatientRoomId = patient.RoomId,
                PatientUnitId = patient.UnitId,
                PatientCivilStatus = patient.CivilStatus,
                PatientGender = patient.Gender,
                PatientLastName = patient.LastName,
                PatientFirstName = patient.FirstName,
                PatientMiddleName = patient.MiddleName,
                CreatedDate = DateTime.UtcNow
            });

            _daoStandingOrder.AddStandingOrders(standingOrders);
        }

        public void AddCases(List<int> ids, List<int> caseIds)
        {
            _daoStandingOrder.AddCases(ids, caseIds);
        }

        /// <summary>
        /// Links the documents to the standing orders, and then to each order's patient and that
        /// patient's client, so the same documents are reachable from all three records. Patient
        /// and client ids are passed once per standing order, so a patient with several orders
        /// appears several times.
        /// </summary>
        public void AddDocuments(List<StandingOrderDTO> standingOrders, List<int> documentIds)
        {
            _daoStandingOrder.AddDocuments(standingOrders.Select(x => x.Id), documentIds);
            using (var patientService = new DAOPatient(_connectionString, _configuration))
            using (var clientsService = new DAOClient(_connectionString, _configuration))
            {
                patientService.AddDocuments(standingOrders.Select(x => x.PatientId), documentIds);
                clientsService.AddDocuments(standingOrders.Select(x => x.PatientClientId), documentIds);
            }
        }

        public void AddDocuments(IEnumerable<int> standingOrderIds, IEnumerable<int> documentIds)
        {
            // Loads the orders first because patient and client ids are needed for the overload
            // above. When no id matches, nothing is linked.
            var standingOrders = _daoStandingOrder.GetStandingOrderById(standingOrderIds).ToList();
            if (!standingOrders.Any())
            {
                return;
            }

            AddDocuments(standingOrders, documentIds.ToList());
        }

        public void AddAdditionalCopies(IEnumerable<int> ids, List<StandingOrderAdditionalCopyDTO> additionalCopies)
        {
            // Copies go onto the standing orders first and then onto their pending requisitions,
            // so existing requisitions match what future ones will be given.
            _daoStandingOrder.AddAdditionalCopies(ids, additionalCopies);
            UpdateAdditionalCopiesForFutureRequisition(ids, additionalCopies);
        }

        public int UpdatePatientInformation(PatientDTO patientDto, DateTime starDate, DateTime endDate)
        {
            return _daoStandingOrder.UpdatePatientInformation(patientDto, starDate, endDate);
        }

        /// <summary>
        /// Refreshes the patient's current details on all of that patient's standing orders and
        /// then on their pending requisitions. Unlike AddMultipleStandingOrder, a missing ClientId
        /// becomes 0 instead of throwing. The returned value is the DAO's result for the
        /// standing-order update only.
        /// </summary>
        public int UpdatePatientInformation(int patientId)
        {
            StandingOrderPatientDTO patient;
            using (var service = new PatientService(_connectionString, _configuration))
            {
                patient = service.GetStandingOrderPatientById(patientId);
            }

            var newPatient = new PatientDTO
            {
                Address = patient.Address,
                ZipCodeId = patient.ZipCodeId,
                ZipCodeExtra = patient.ZipCodeExtra,
                CityId = patient.CityId,
                StateId = patient.StateId,
                CountryId = patient.CountryId,
                Id = patientId,
                ClientId = patient.ClientId.GetValueOrDefault(),
                PrimaryPhysicianId = patient.PrimaryPhysicianId,
                Bed = patient.Bed,
                RoomId = patient.RoomId,
                CivilStatus = patient.CivilStatus,
                Gender = patient.Gender,
                LastName = patient.LastName,
                FirstName = patient.FirstName,
                MiddleName = patient.MiddleName
            };

            // SqlDateTime.MinValue and MaxValue span every date a SQL Server datetime can hold
            // (1753 to 9999), so this call applies no date limit.
            var returnValue = _daoStandingOrder.UpdatePatientInformation(newPatient, SqlDateTime.MinValue.Value, SqlDateTime.MaxValue.Value);

            // Standing order ids are read after the update; they are used only to find pending
            // requisitions.
            var standingOrderIds = GetByPatient(patientId).Select(x => x.Id).ToList();
            var requisitionIds = GetPendingRequisitions(standingOrderIds).ToList();

            // RequisitionService is opened only when there is at least one requisition to update.
            if (requisitionIds.Any())
            {
                using (var requisitionService = new RequisitionService(_connectionString, _configuration))
                {
                    requisitionService.UpdatePatientInformation(requisitionIds, newPatient);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Same refresh, limited to the given standing orders. Unlike the overload above,
        /// newPatient is built without an Id, and the DAO receives the standing order ids
        /// explicitly.
        /// </summary>
        public int UpdatePatientInformation(int patientId, IEnumerable<int> standingOrderIds)
        {
            // Materialized once because the ids are used twice, for the DAO update and for the
            // requisition lookup.
            var ids = standingOrderIds.ToList();
            StandingOrderPatientDTO patient;
            using (var service = new PatientService(_connectionString, _configuration))
            {
                patient = service.GetStandingOrderPatientById(patientId);
            }

            var newPatient = new PatientDTO
            {
                Address = patient.Address,
                ZipCodeId = patient.ZipCodeId,
                ZipCodeExtra = patient.ZipCodeExtra,
                CityId = patient.CityId,
                StateId = patient.StateId,
                CountryId = patient.CountryId,
                ClientId = patient.ClientId.GetValueOrDefault(),
                PrimaryPhysicianId = patient.PrimaryPhysicianId,
                Bed = patient.Bed,
                RoomId = patient.RoomId,
                CivilStatus = patient.CivilStatus,
                Gender = patient.Gender,
                LastName = patient.LastName,
                FirstName = patient.FirstName,
                MiddleName = patient.MiddleName
            };

            var returnValue = _daoStandingOrder.UpdatePatientInformation(newPatient, ids);

            var requisitionIds = GetPendingRequisitions(ids).ToList();

            // With no pending requisitions, only the standing-order update's result is returned.
            if (!requisitionIds.Any())
            {
                return returnValue;
            }

            using (var requisitionService = new RequisitionService(_connectionString, _configuration))
            {
                requisitionService.UpdatePatientInformation(requisitionIds, newPatient);
            }

            return returnValue;
        }

        /// <summary>
        /// Sets the pool flag, then replays each order's existing schedule, each in its own unit of
        /// work. The ids sequence is enumerated twice, once by the DAO and once by the loop.
        /// </summary>
        public void UpdatePool(IEnumerable<int> ids, bool pool, ChangesMonitor.ActionLogMetadata actionLogMetadata)
        {
            _daoStandingOrder.UpdatePool(ids, pool);
            foreach (var id in ids)
            {
                ReRunStandingOrder(id, actionLogMetadata);
            }
        }

        /// <summary>
        /// The notification flag is mirrored onto pending requisitions. The service is opened and
        /// called even when the requisition list is empty.
        /// </summary>
        public void UpdateNotification(List<int> ids, bool notification)
        {
            _daoStandingOrder.UpdateNotification(ids, notification);
            var requisitionIds = GetPendingRequisitions(ids).ToList();
            using (var service = new RequisitionService(_connectionString, _configuration))
            {
                service.UpdateNotification(requisitionIds, notification);
            }
        }

        public void UpdateStatus(IEnumerable<int> ids, StandingOrderStatus status)
        {
            // Only the standing orders change here; their requisitions are left untouched.
            _daoStandingOrder.UpdateStatus(ids, status);
        }

        public void UpdateCases(int id, List<int> caseIds)
        {
            _daoStandingOrder.UpdateCases(id, caseIds);
        }

        /// <summary>
        /// The standing order's documents go through the DAO's UpdateDocuments, while the patient
        /// and the client receive the same ids through AddDocuments.
        /// </summary>
        public void UpdateDocuments(StandingOrderDTO standingOrder, List<int> documentIds)
        {
            _daoStandingOrder.UpdateDocuments(standingOrder.Id, documentIds);
            using (var patientService = new DAOPatient(_connectionString, _configuration))
            using (var clientsService = new DAOClient(_connectionString, _configuration))
            {
                patientService.AddDocuments(new[] { standingOrder.PatientId }, documentIds);
                clientsService.AddDocuments(new[] { standingOrder.PatientClientId }, documentIds);
            }
        }

        public void UpdateDocuments(int standingOrderId, List<int> documentIds)
        {
            var standingOrder = _daoStandingOrder.GetStandingOrderById(standingOrderId);
            // An unknown id is a no-op.
            if (standingOrder == null)
            {
                return;
            }

            UpdateDocuments(standingOrder, documentIds);
        }

        public void UpdateAdditionalCopies(int id, List<StandingOrderAdditionalCopyDTO> additionalCopies)
        {
            // The standing order's copies are replaced before the pending requisitions are cleared
            // and refilled, so the requisitions are brought back in line with the new set.
            _daoStandingOrder.UpdateAdditionalCopies(id, additionalCopies);

            // The pending requisitions' copies are replaced as the standing order's are: cleared
            // here, then the new set is added.
            using (var service = new RequisitionService(_connectionString, _configuration))
            {
                // Each pending requisition is given an empty copy list, one call per requisition.
                GetPendingRequisitions(new[] { id }).ForEach(requisitionId => service.SetAdditionalCopiesTab(requisitionId, new List<RequisitionAdditionalCopyDTO>()));
            }

            // The new set is then added to the same requisitions, which are now empty.
            UpdateAdditionalCopiesForFutureRequisition(new[] { id }, additionalCopies);
        }

        /// <summary>
        /// Changes the physician on the standing orders and the ordering physician on their
        /// requisition tests, so both show the same physician.
        /// </summary>
        public void UpdatePhysician(IEnumerable<int> ids, int physicianId)
        {
            _daoStandingOrder.UpdatePhysician(ids, physicianId);

            using (var service = new RequisitionTestService(_connectionString, _configuration))
            {
                service.UpdateOrderingPhysicianByStandingOrder(ids, physicianId);
            }
        }

        /// <summary>
        /// Saves the new recurrence through StandingOrderHelper with the last flag false;
        /// ReRunStandingOrder passes true. It then resets billing on pending requisitions to the
        /// client's default.
        /// </summary>
        public void UpdateSchedule(StandingOrderDTO standingOrder, RecurrenceValues recurrenceValues, int? notifyBeforeTime, ChangesMonitor.ActionLogMetadata actionLogMetadata)
        {
            using (var unitOfWork = new EfUnitOfWork(_connectionString))
            {
                // The unit of work is disposed as soon as the schedule update returns, before
                // billing is touched.
                StandingOrderHelper.UpdateScheduleStandingOrder(unitOfWork, standingOrder.Id, recurrenceValues, notifyBeforeTime, actionLogMetadata, false);
            }

            UpdateBillingTypeForFutureRequisitions(new[] { standingOrder });
        }

        /// <summary>
        /// The multi-order variant uses UpdateFrequency with every id in one unit of work, then
        /// applies the same billing reset grouped by client.
        /// </summary>
        public void UpdateMultipleSchedule(List<StandingOrderDTO> standingOrders, RecurrenceValues recurrenceValues, int? notifyBeforeTime, ChangesMonitor.ActionLogMetadata actionLogMetadata)
        {
            var ids = standingOrders.Select(x => x.Id).ToList();
            using (var unitOfWork = new EfUnitOfWork(_connectionString))
            {
                StandingOrderHelper.UpdateFrequency(unitOfWork, ids, recurrenceValues, notifyBeforeTime, actionLogMetadata);
            }

            UpdateBillingTypeForFutureRequisitions(standingOrders);
        }

        public void UpdateComments(IEnumerable<StandingOrderDTO> standingOrders)
        {
            _daoStandingOrder.UpdateComments(standingOrders);
        }

        public void UpdateRequisitionComments(IEnumerable<int> ids, string requisitionComments)
        {
            _daoStandingOrder.UpdateRequisitionComments(ids, requisitionComments);
        }

        public void UpdateInternalComments(IEnumerable<int> ids, IEnumerable<StandingOrderInternalCommentDTO> internalComments)
        {
            _daoStandingOrder.UpdateInternalComments(ids, internalComments);
        }

        /// <summary>
        /// Cancels all selected orders in one unit of work. Commit(true) runs only after the helper
        /// returns, so an exception during cancellation leaves nothing committed by this call.
        /// </summary>
        public void Cancel(IEnumerable<int> selectedIds, ChangesMonitor.ActionLogMetadata actionLogMetadata)
        {
            using (var unitOfWork = new EfUnitOfWork(_connectionString))
            {
                StandingOrderHelper.MassStandingOrderCancellation(unitOfWork, selectedIds, actionLogMetadata);
                unitOfWork.Commit(true);
            }
        }

        /// <summary>
        /// Re-applies the order's stored recurrence and notify time with the flag set to true. The
        /// id must exist, because a null result from GetById makes the Schedule access throw.
        /// </summary>
        private void ReRunStandingOrder(int id, ChangesMonitor.ActionLogMetadata actionLogMetadata)
        {
            using (var unitOfWork = new EfUnitOfWork(_connectionString))
            {
                var standingOrder = GetById(id);
                StandingOrderHelper.UpdateScheduleStandingOrder(unitOfWork, standingOrder.Id, standingOrder.Schedule.Recurrence, standingOrder.Schedule.NotifyBeforeTime, actionLogMetadata, true);
            }
        }

        /// <summary>
        /// Copies are added to pending requisitions, an existing one being matched by its e-mail
        /// and fax (UpdateAdditionalCopies clears the requisitions' copies first). The
        /// requisition copy keeps the destination, contact, test and status fields only.
        /// </summary>
        private void UpdateAdditionalCopiesForFutureRequisition(IEnumerable<int> ids, List<StandingOrderAdditionalCopyDTO> additionalCopies)
        {
            // Requisition ids are read before the service opens; an empty list still reaches
            // AddAdditionalCopies.
            var requisitionIds = GetPendingRequisitions(ids).ToList();

            using (var service = new RequisitionService(_connectionString, _configuration))
            {
                // The same converted list is given to every requisition; each standing-order copy
                // becomes one requisition copy.
                service.AddAdditionalCopies(requisitionIds, additionalCopies.Select(x => new RequisitionAdditionalCopyDTO
                {
                    Attention = x.Attention,
                    Body = x.Body,
                    DestinationId = x.DestinationId,
                    Email = x.Email,
                    Fax = x.Fax,
                    SelectAutomaticallyAllTests = x.SelectAutomaticallyAllTests,
                    Tests = x.Tests,
                    Status = x.Status
                }).ToList());
            }
        }

        /// <summary>
        /// Resets billing on pending requisitions to each client's default bill-to. Orders are
        /// grouped by PatientClientId and all distinct clients are loaded in one call. For example,
        /// orders A and B for client 3 and order C for client 8 form two groups, and A's and B's
        /// requisitions receive client 3's DefaultBillTo.
        /// </summary>
        private void UpdateBillingTypeForFutureRequisitions(IEnumerable<StandingOrderDTO> standingOrders)
        {
            var groupStandingOrders = standingOrders.GroupBy(x => x.PatientClientId);
            Dictionary<int, BillingType> clientBillingType;
            using (var service = new ClientService(_connectionString, _configuration))
            {
                // The map is keyed by client id. A client not returned by GetById makes the
                // indexer below throw KeyNotFoundException.
                clientBillingType = service.GetById(groupStandingOrders.Select(x => x.Key)).ToDictionary(x => x.Id, x => x.DefaultBillTo);
            }

            using (var requisitionService = new RequisitionService(_connectionString, _configuration))
            {
                foreach (var standingOrder in groupStandingOrders)
                {
                    // Pending requisitions are looked up per client group, so each lookup covers
                    // only that client's standing orders.
                    var requisitionIds = GetPendingRequisitions(standingOrder.Select(x => x.Id)).ToList();

                    if (requisitionIds.Any())
                    {
                        // Only the billing type is set on the DTO; groups without pending
                        // requisitions are skipped.
                        requisitionService.SetRequisitionBilling(requisitionIds, new RequisitionBillingDTO { BillingType = clientBillingType[standingOrder.Key] });
                    }
                }
            }
        }
    }
}
