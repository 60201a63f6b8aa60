/*
 * Reads and writes standing orders for the order-entry domain. Reads start from the base DAO's
 * GetAll or GetById and pass the query through one of the static projection factories, so
 * filtering and shaping become a single deferred database query. Writes either bulk insert new
 * orders, or load the target orders by id, attach cases, documents or additional copies in memory,
 * mark each order updated, and finish with one BulkCommit. All write methods share the inherited
 * _context unit of work.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;

// ReSharper disable PossibleMultipleEnumeration

namespace MIVITIX.Core.Domain.Services.StandingOrders
{
    public partial class DAOStandingOrder : DAO<StandingOrder>, IDAOStandingOrder
    {
        /// <summary>
        /// Passes the connection string and SQL configuration straight to the base DAO.
        /// </summary>
        public DAOStandingOrder(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Passes an existing EfUnitOfWork to the base DAO, so this DAO works on that context
        /// rather than one built from a connection string.
        /// </summary>
        public DAOStandingOrder(EfUnitOfWork context) : base(context)
        {
        }

        /// <summary>
        /// Nothing runs until the caller enumerates, so any further Where, ordering or paging the
        /// caller adds composes into the same query.
        /// </summary>
        public IQueryable<StandingOrderDTO> GetAllStandingOrders()
        {
            return Projection()(GetAll());
        }

        /// <summary>
        /// Filters by id before projecting, and FirstOrDefault then executes the query; the result
        /// is null when no order has that id. Unlike GetAllStandingOrders, this passes true to
        /// GetAll.
        /// </summary>
        public StandingOrderDTO GetStandingOrderById(int id)
        {
            return Projection()(GetAll(true).Where(x => x.Id == id)).FirstOrDefault();
        }

        /// <summary>
        /// GetById(ids) is handed to a projection that takes an IQueryable, so the id filter and
        /// the Select run as one query; ids with no matching order are simply absent from the
        /// result.
        /// </summary>
        public IEnumerable<StandingOrderDTO> GetStandingOrderById(IEnumerable<int> ids)
        {
            return Projection()(GetById(ids));
        }

        /// <summary>
        /// Unlike the other readers, this returns the entities themselves rather than DTOs, still
        /// as a deferred query.
        /// </summary>
        public IQueryable<StandingOrder> GetAllStandingOrderEntities()
        {
            return GetAll();
        }

        /// <summary>
        /// The id here is a patient id, not a standing order id; the result is the history
        /// projection of every order for that patient, still deferred.
        /// </summary>
        public IQueryable<StandingOrderHistoryDTO> GetStandingOrderHistoryByPatient(int id)
        {
            return ProjectionStandingOrderHistory()(GetAll().Where(x => x.PatientId == id));
        }

        /// <summary>
        /// Typed as IEnumerable but still a deferred query underneath; a patient with no orders
        /// yields an empty sequence, not null.
        /// </summary>
        public IEnumerable<StandingOrderDTO> GetByPatient(int patientId)
        {
            return Projection()(GetAll(true).Where(x => x.PatientId == patientId));
        }

        /// <summary>
        /// Returns an empty DTO rather than null when no order has the id, so callers always get an
        /// object back.
        /// </summary>
        public PatientOrderRequisitionDTO GetPatientInfo(int standingOrderId)
        {
            var standingOrder = GetById(standingOrderId);

            // Names and gender come from the copies stored on the order, while birth date, alerts
            // and Blocked come from the linked Patient. An unset room, unit or primary physician
            // becomes empty text, or false for PrimaryPhysicianActive. The physician is formatted
            // as "LastName, FirstName".
            return standingOrder == null
                ? new PatientOrderRequisitionDTO()
                : new PatientOrderRequisitionDTO
                {
                    Id = standingOrder.PatientId,
                    Code = standingOrder.Patient.Code,
                    ClientId = standingOrder.PatientClientId,
                    ClientCode = standingOrder.PatientClient.Code,
                    ClientName = standingOrder.PatientClient.Name,
                    ClientRating = standingOrder.PatientClient.Rating,
                    ClientOrderEntryAlert = standingOrder.PatientClient.OrderEntryAlert,
                    LastName = standingOrder.PatientLastName,
                    FirstName = standingOrder.PatientFirstName,
                    BirthDate = standingOrder.Patient.BirthDate,
                    Gender = standingOrder.PatientGender,
                    Room = standingOrder.PatientRoom != null ? standingOrder.PatientRoom.Name : string.Empty,
                    Bed = standingOrder.PatientBed,
                    Unit = standingOrder.PatientUnit != null ? standingOrder.PatientUnit.Name : string.Empty,
                    PatientOrderEntryAlert = standingOrder.Patient.OrderEntryAlert,
                    PrimaryPhysicianActive = standingOrder.PatientPrimaryPhysician != null && standingOrder.PatientPrimaryPhysician.Active,
                    PrimaryPhysicianFullName =
                        standingOrder.PatientPrimaryPhysician != null
                        ? standingOrder.PatientPrimaryPhysician.LastName + ", " +
                          standingOrder.PatientPrimaryPhysician.FirstName
                        : string.Empty,
                    PrimaryPhysicianId = standingOrder.PatientPrimaryPhysicianId,
                    OrderEntryAlert = string.Empty,
                    Blocked = standingOrder.Patient.Blocked
                };
        }

        /// <summary>
        /// Loads the order entity and maps its additional copies in memory, not in the database.
        /// The outer Select is lazy and runs when the caller enumerates, while each copy's Tests is
        /// materialized with ToList.
        /// </summary>
        public IEnumerable<StandingOrderAdditionalCopyDTO> GetAdditionalCopies(int id)
        {
            // When a copy has no Destination, its type is inferred from Email: null or empty gives
            // Printer, and any other value gives External. For example, Email "" maps to Printer.
            return GetById(id).AdditionalCopies
                .Select(a => new StandingOrderAdditionalCopyDTO
                {
                    Id = a.Id,
                    StandingOrder = a.StandingOrderId,
                    Attention = a.Attention,
                    Body = a.Body,
                    DestinationId = a.DestinationId,
                    DestinationName = a.Destination != null ? a.Destination.DestinationName : string.Empty,
                    DestinationType = a.Destination != null ? a.Destination.Type : (string.IsNullOrEmpty(a.Email) ? DestinationType.Printer: DestinationType.External),
                    Email = a.Email,
                    Fax = a.Fax,
                    LastNotificationTime = a.LastNotificationTime,
                    SelectAutomaticallyAllTests = a.SelectAutomaticallyAllTests,
                    Status = a.Status,
                    Tests = a.Tests.Select(t => new TestSelectedDTO
                    {
                        Id = t.Id,
                        TestId = t.TestId,
                        TestName = t.Test.Name,
                        IsSelected = t.IsSelected,
                        Level = t.Level,
                        Active = t.Active
                    }).ToList(),
                    Active = a.Active
                });
        }

        /// <summary>
        /// Returned as a function so it can wrap any pre-filtered IQueryable. The body is a single
        /// Select with member initializers, so the provider translates it into columns and joins.
        /// Cases and Documents come back as id lists only. PhysicianName is "FirstName LastName"
        /// with a space, unlike the "LastName, FirstName" form in GetPatientInfo.
        /// </summary>
        public static Func<IQueryable<StandingOrder>, IQueryable<StandingOrderDTO>> Projection()
        {
            return e =>
                        e
                            .Select(x => new StandingOrderDTO
                            {
                                Id = x.Id,
                                Active = x.Active,
                                RowVersion = x.RowVersion,
                                PatientId = x.PatientId,
                                PatientFirstName = x.PatientFirstName,
                                PatientMiddleName = x.PatientMiddleName,
                                PatientLastName = x.PatientLastName,
                                PatientGender = x.PatientGender,
                                PatientBirthDate = x.Patient.BirthDate,
                                PatientMedicalRecordId = x.PatientMedicalRecordId,
                                PatientClientId = x.PatientClientId,
                                PatientClientName = x.PatientClient.Name,
                                Status = x.Status,
                                LastStatus = x.LastStatus,
                                LastCancelDate = x.LastCancelDate,
                                RequisitionComments = x.RequisitionComments,
                                SpecimenComments = x.SpecimenComments,
                                SendNotification = x.SendNotification,
                                DoNotPool = x.DoNotPool,
                                PhysicianId = x.PhysicianId,
                                PhysicianName = x.Physician.FirstName + " " + x.Physician.LastName,
                                Schedule = x.Schedule,
                                SchedulerId = x.SchedulerId,
                                ScheduleStartDate = x.Schedule.StartDate,
                                ScheduleEndDate = x.Schedule.EndDate,
                                PatientStateId = x.PatientStateId,
                                PatientCityId = x.PatientCityId,
                                PatientZipCodeId = x.PatientZipCodeId,
                                PatientZipCodeExtra = x.PatientZipCodeExtra,
                                PatientCountryId = x.PatientCountryId,
                                PatientAddress = x.PatientAddress,
                                PatientPrimaryPhysicianId = x.PatientPrimaryPhysicianId,
                                PatientBed = x.PatientBed,
                                PatientRoomId = x.PatientRoomId,
                                PatientUnitId = x.PatientUnitId,
                                PatientUnitName = x.PatientUnit.Name,
                                PatientCivilStatus = x.PatientCivilStatus,
                                TestId = x.TestId,
                                TestCode = x.Test.Code,
                                TestName = x.Test.Name,
                                Cases = x.Cases.Select(c => c.Id).ToList(),
                                Documents = x.Documents.Select(d => d.Id).ToList()
                            });
        }

        /// <summary>
        /// Fills only identity, gender, client and birth date, so it reads far fewer columns than
        /// Projection. Every other DTO field stays at its default (0, null or false).
        /// </summary>
        public static Func<IQueryable<StandingOrder>, IQueryable<StandingOrderDTO>> ProjectionSearch()
        {
            return e =>
                        e
                            .Select(x => new StandingOrderDTO
                            {
                                Id = x.Id,
                                PatientId = x.PatientId,
                                PatientFirstName = x.PatientFirstName,
                                PatientMiddleName = x.PatientMiddleName,
                                PatientLastName = x.PatientLastName,
                                PatientGender = x.PatientGender,
                                PatientClientId = x.PatientClientId,
                                PatientClientName = x.PatientClient.Name,
                                PatientBirthDate = x.Patient.BirthDate
                            });
        }

        /// <summary>
        /// History rows carry the schedule dates and series info, and keep the physician's first
        /// and last names separate rather than combining them as Projection does.
        /// </summary>
        public static Func<IQueryable<StandingOrder>, IQueryable<StandingOrderHistoryDTO>> ProjectionStandingOrderHistory()
        {
            return e =>
                        e
                            .Select(x => new StandingOrderHistoryDTO()
                            {
                                Id = x.Id,
                                CreatedDate = x.CreatedDate,
                                TestId = x.TestId,
                                TestName = x.Test.Name,
                                Status = x.Status,
                                StartDate = x.Schedule.StartDate,
                                EndDate = x.Schedule.EndDate,
                                SeriesInfo = x.Schedule.SeriesInfo,
                                PhysicianFirstName = x.Physician.FirstName,
                                PhysicianLastName = x.Physician.LastName,
                                PatientId = x.PatientId
                            });
        }

        /// <summary>
        /// Every new order starts with Status Active, whatever status the DTO holds. Only the
        /// fields listed here are copied. Others, such as PhysicianId, SchedulerId, comments and
        /// DoNotPool, keep their entity defaults.
        /// </summary>
        public void AddStandingOrders(IEnumerable<StandingOrderDTO> standingOrders)
        {
            // The Select is deferred, so the DTO sequence is only read when BulkInsertMultiple
            // consumes it.
            var standingOrderEntities = standingOrders.Select(x => new StandingOrder
            {
                TestId = x.TestId,
                PatientId = x.PatientId,
                Status = StandingOrderStatus.Active,
                PatientAddress = x.PatientAddress,
                PatientZipCodeId = x.PatientZipCodeId,
                PatientZipCodeExtra = x.PatientZipCodeExtra,
                PatientCityId = x.PatientCityId,
                PatientStateId = x.PatientStateId,
                PatientCountryId = x.PatientCountryId,
                PatientClientId = x.PatientClientId,
                PatientPrimaryPhysicianId = x.PatientPrimaryPhysicianId,
                PatientBed = x.PatientBed,
                PatientRoomId = x.PatientRoomId,
                PatientUnitId = x.PatientUnitId,
                PatientCivilStatus = x.PatientCivilStatus,
                PatientGender = x.PatientGender,
                PatientLastName = x.PatientLastName,
                PatientFirstName = x.PatientFirstName,
                PatientMiddleName = x.PatientMiddleName,
                CreatedDate = x.CreatedDate
            });

            _context.BulkInsertMultiple(standingOrderEntities);
        }

        /// <summary>
        /// Orders and cases are each loaded once with ToList, then every order is matched against
        /// the same case list. One case can therefore be linked to several orders created that day,
        /// and a case whose date matches no order stays unlinked.
        /// </summary>
        public void AddCases(IEnumerable<int> ids, IEnumerable<int> caseIds)
        {
            var standingOrders = GetById(ids).ToList();
            var cases = _context.GetRepository<Case>().GetById(caseIds).ToList();

            // An order with a null CreatedDate gets no cases, because the null nullable boxes to
            // null and DateTime.Equals then returns false.
            foreach (var standingOrder in standingOrders)
            {
                // A case is linked only to standing orders created on the same calendar day as the
                // case's CreationDate, comparing the date parts with no time zone shift. For
                // example, a case registered at 23:30 is not linked to an order created at 00:10
                // the next day.
                foreach (var c in cases.Where(x => x.CreationDate.Date.Equals(standingOrder.CreatedDate?.Date)).ToList())
                {
                    standingOrder.Cases.Add(c);
                }

                // Every loaded order is marked for update, even one that gained no cases; the
                // commit is deferred to a single BulkCommit after the loop.
                _context.Update(standingOrder);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Follows the same day-matching rule as AddCases. Document.CreatedDate is nullable, so
        /// documents without a date are excluded by HasValue. For example, a document created at
        /// 08:00 is linked to an order created at 17:45 on the same day.
        /// </summary>
        public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
        {
            var standingOrders = GetById(ids).ToList();
            var documents = _context.GetRepository<Document>().GetById(documentIds).ToList();

            foreach (var standingOrder in standingOrders)
            {
                foreach (var d in documents.Where(x => x.CreatedDate.HasValue && x.CreatedDate.Value.Date.Equals(standingOrder.CreatedDate?.Date)).ToList())
                {
                    standingOrder.Documents.Add(d);
                }

                _context.Update(standingOrder);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Applies one shared list of copy DTOs to every order in ids. DTOs with Id 0 become new
        /// copies on each order. DTOs whose Id matches one of that order's existing copies update
        /// it, and DTOs matching neither are ignored. Existing copies missing from the list are
        /// left untouched.
        /// </summary>
        public void AddAdditionalCopies(IEnumerable<int> ids, IEnumerable<StandingOrderAdditionalCopyDTO> additionalCopies)
        {
            var standingOrders = GetById(ids).ToList();
            var additional = additionalCopies.ToList();

            foreach (var standingOrder in standingOrders)
            {
                // Recomputed for each order, so each order gets its own new entity instances. For
                // example, 3 orders and 2 new DTOs produce 6 new copies.
                var newValues = additional.Where(x => x.Id == 0).ToList();
                // Matched only against this order's own copies, so a DTO id belonging to another
                // order's copy is not applied here.
                var oldValues = additional.Where(x => standingOrder.AdditionalCopies.Select(c => c.Id).Contains(x.Id)).ToList();

                foreach (var newValue in newValues)
                {
                    // StandingOrderId is set from the loaded order as well as by adding to its
                    // collection. The copy and each of its test selections are stamped with the
                    // current UTC time, and the new test selections are created active.
                    standingOrder.AdditionalCopies.Add(new StandingOrderAdditionalCopy
                    {
                        StandingOrderId = standingOrder.Id,
                        DestinationId = newValue.DestinationId,
                        CreatedDate = DateTime.UtcNow,
                        Status = newValue.Status,
                        Attention = newValue.Attention,
                        Body = newValue.Body,
                        Email = newValue.Email,
                        Fax = newValue.Fax,
                        SelectAutomaticallyAllTests = newValue.SelectAutomaticallyAllTests,
                        Tests = newValue.Tests.Select(x=> new TestSelected
                        {
                            TestId = x.TestId,
                            CreatedDate = DateTime.UtcNow,
                            IsSelected = x.IsSelected,
                            Level = x.Level,
                            Active = true
                        }).ToList()  
                    });
                }

                foreach (var additionalCopy in oldValues)
                {
                    // Single finds exactly one entity here, because oldValues was filtered to ids
                    // that appear in this order's collection, assuming those ids are unique.
                    var entityTarget = standingOrder.AdditionalCopies.Single(x => x.Id == additionalCopy.Id);

                    entityTarget.DestinationId = additionalCopy.DestinationId;
                    entityTarget.Status = additionalCopy.Status;
                    entityTarget.Attention = additionalCopy.Attention;
                    entityTarget.Body = additionalCopy.Body;
                    entityTarget.Email = additionalCopy.Email;
                    entityTarget.Fax = additionalCopy.Fax;
                    entityTarget.SelectAutomaticallyAllTests = additionalCopy.SelectAutomaticallyAllTests;

                    // Walks the stored tests and looks each one up in the DTO by TestId. Single
                    // throws if the DTO lacks that test or lists it twice. DTO tests with no
                    // stored counterpart are ignored, so an existing copy's set of tests never
                    // changes here.
                    foreach (var testSelected in entityTarget.Tests)
                    {
                        var source = additionalCopy.Tests.Single(x => x.TestId == testSelected.TestId);

                        testSelected.IsSelected = source.IsSelected;
                        testSelected.Level = source.Level;
                    }
                }

                _context.Update(standingOrder);
            }

            // One commit covers every order's additions and updates.
            _context.BulkCommit();
        }
    }
}
