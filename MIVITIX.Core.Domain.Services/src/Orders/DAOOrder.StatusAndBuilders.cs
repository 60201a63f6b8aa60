/*
 * Persists changes to orders. It attaches documents, copies patient details onto orders, updates
 * status, job, billing and pending-result fields, cancels orders, and maps order DTOs to entities.
 * Some methods load entities, change them and save them through _context.Update and BulkCommit or
 * Commit. Others call _context.Update<Order> with a predicate and a member-init projection, which
 * writes only the listed columns, and several of these make no Commit call of their own. The
 * private Build methods create new entities from DTOs, and only BuildMainTabAdvanced and
 * BuildM2MOrderTest read from the context while doing so.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using System.Collections.Generic;
using System.Data.Entity;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using EnumerableHelper = MIVITIX.Core.Shared.Extensions.EnumerableHelper;

namespace MIVITIX.Core.Domain.Services.Orders
{
    /// <summary>
    /// Class with operations on Order
    /// </summary>
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        #region DAO Methods
        
        /// <summary>
        /// Gathers the documents to attach: existing documents looked up by the given ids, plus an
        /// automatic PDF entry named after the order code when none exists yet. It saves only when
        /// that list has at least one entry.
        /// </summary>
        public void SetNewDocumentByOrder(int orderId, int? createdById, bool allowWebAccess = false, bool allowOnHl7Messages = false, IEnumerable<int> documentIds = null)
        {
            var order = GetById(orderId);
            var documentList = new List<Document>();

            if (documentIds != null && documentIds.Any())
            {
                var documentIdsArray = documentIds.ToList();
                var documents = _context.GetRepository<Document>().GetById(documentIdsArray, false).ToList();
                documentList.AddRange(documents);
            }

            // For an order whose CodeValue is "A100", the automatic document is named "A100.pdf".
            var docName = order.CodeValue + ".pdf";

            // A match needs both the same name and the automatic tag, so a document with the same
            // file name but a different tag does not prevent a new automatic entry.
            if (order.Documents is not null && !order.Documents.Any(t => t.Name == docName && t.Tags == TagForAutomaticallyDocument))
            {
                // The entry starts with size 0 and a freshly generated DocumentId, so repeated
                // calls never reuse an identifier.
                var newDocument = new Document
                {
                    Name = docName,
                    Size = 0,
                    DocumentId = Guid.NewGuid(),
                    Tags = TagForAutomaticallyDocument,
                    Description = "Automatically created by Order",
                    Type = Shared.Enums.DocumentType.Automatic,
                    Active = true,
                    CreatedById = createdById,
                    WebAccess = allowWebAccess,
                    AllowExportOnHl7Orders = allowOnHl7Messages
                };

                documentList.Add(newDocument);
            }

            // Returns early when there are no ids and the automatic document already exists, so no
            // update or commit is issued.
            if (!documentList.Any())
            {
                return;
            }

            foreach (var document in documentList)
            {
                order.Documents.Add(document);
            }

            // One update and one bulk commit cover every attached document.
            _context.Update(order);
            _context.BulkCommit();
        }

        /// <summary>
        /// Copies the patient DTO onto the denormalised patient columns of every order for that
        /// patient whose OrderDate falls inside the inclusive range. It returns how many orders
        /// matched, even if no value changed.
        /// </summary>
        public int UpdatePatientInformation(PatientDTO patientDto, DateTime starDate, DateTime endDate)
        {
            var orders = GetAll().Where(x => x.PatientId == patientDto.Id && x.OrderDate >= starDate && x.OrderDate <= endDate).ToList();

            foreach (var order1 in orders)
            {
                // A null or empty string keeps the order's current value, so this method cannot
                // clear a field. For example, LastName "" leaves "Smith" in place.
                order1.PatientLastName = !string.IsNullOrEmpty(patientDto.LastName) ? patientDto.LastName : order1.PatientLastName;
                order1.PatientFirstName = !string.IsNullOrEmpty(patientDto.FirstName) ? patientDto.FirstName : order1.PatientFirstName;
                // Nullable ids fall back the same way through ??, so a null ClientId keeps the
                // stored client.
                order1.PatientClientId = patientDto.ClientId ?? order1.PatientClientId;
                order1.PatientRoomId = patientDto.RoomId ?? order1.PatientRoomId;
                order1.PatientUnitId = patientDto.UnitId ?? order1.PatientUnitId;
                order1.PatientBed = !string.IsNullOrEmpty(patientDto.Bed) ? patientDto.Bed : order1.PatientBed;
                order1.PatientPrimaryPhysicianId = patientDto.PrimaryPhysicianId ?? order1.PatientPrimaryPhysicianId;
                order1.PatientAddress = !string.IsNullOrEmpty(patientDto.Address) ? patientDto.Address : order1.PatientAddress;
                order1.PatientCityId = patientDto.CityId ?? order1.PatientCityId;
                order1.PatientZipCodeId = patientDto.ZipCodeId ?? order1.PatientZipCodeId;
                order1.PatientStateId = patientDto.StateId ?? order1.PatientStateId;
                order1.PatientCountryId = patientDto.CountryId ?? order1.PatientCountryId;
                order1.PatientZipCodeExtra = !string.IsNullOrEmpty(patientDto.ZipCodeExtra) ? patientDto.ZipCodeExtra : order1.PatientZipCodeExtra;
                _context.Update(order1);
            }

            // All orders are saved in one bulk commit, which still runs when no order matched.
            _context.BulkCommit();

            return orders.Count;
        }

        /// <summary>
        /// Overwrites the main-tab fields of the entity with the DTO values, including null dates
        /// and names.
        /// </summary>
        private void BuildMainTabBasic(Order entity, OrderMainTabDTO dto)
        {
            entity.Priority = dto.Priority;
            entity.Fasting = dto.Fasting;
            entity.OrderDate = dto.OrderDate;
            entity.CollectionDate = dto.CollectionDate;
            entity.ReceivedDate = dto.ReceivedDate;
            entity.PatientClientId = dto.ClientId;
            entity.Status = dto.Status;
            // If the status is Canceled and a cancellation date already exists, that date is kept.
            // If the status becomes Canceled with no date, the current UTC time is stored. Any
            // other status clears the date.
            entity.CancelledDate = dto.Status == Shared.Enums.OrderStatus.Canceled ? (entity.CancelledDate ?? DateTime.UtcNow) : null;
            // A BillingStatus that is not a declared member of the enum is stored as NotBilled.
            // This covers a value cast from an out-of-range integer.
            entity.BillingStatus = Enum.IsDefined(typeof(Shared.Enums.BillingStatus), dto.BillingStatus) ? dto.BillingStatus : Shared.Enums.BillingStatus.NotBilled;
            entity.PatientId = dto.PatientId;
            entity.PatientLastName = dto.PatientLastName;
            entity.PatientFirstName = dto.PatientFirstName;
            entity.PatientPrimaryPhysicianId = dto.PatientPrimaryPhysicianId;
            entity.BillingInfoType = dto.BillingType;
            entity.Active = dto.Active;
            entity.ReactivationRuleApplied = dto.ReactivationRuleApplied;
            entity.ScheduleTimes = dto.ScheduleTimes;
        }

        /// <summary>
        /// Loads the patient by id and copies demographic and location fields onto the order as a
        /// snapshot.
        /// </summary>
        private void BuildMainTabAdvanced(Order entity, int patientId)
        {
            var patient = _context.GetRepository<Patient>().GetById(patientId);
            entity.PatientMiddleName = patient.MiddleName;
            entity.PatientGender = patient.Gender;
            entity.PatientMedicalRecordId = patient.MedicalRecordId;
            entity.PatientCivilStatus = patient.CivilStatus;
            entity.PatientBed = patient.Bed;
            entity.PatientAddress = patient.Address;
            entity.PatientRoomId = patient.RoomId;
            // The patient's own unit comes first. If it is null and a room is set, the room's unit
            // is used. With no room, or a null Room navigation, the unit stays null.
            entity.PatientUnitId = patient.UnitId ?? (patient.RoomId is not null
                ? (patient.Room?.UnitId)
                : null);
            entity.PatientZipCodeId = patient.ZipCodeId;
            entity.PatientZipCodeExtra = patient.ZipCodeExtra;
            entity.PatientCityId = patient.CityId;
            entity.PatientStateId = patient.StateId;
            entity.PatientCountryId = patient.CountryId;
        }

        /// <summary>
        /// Creates a new order-test link from the DTO. On the insert path (calledFromInsert true),
        /// physician, confirmatory medication owner and documents are skipped.
        /// </summary>
        private M2MOrderTest BuildM2MOrderTest(M2MOrderTestDTO dto, bool calledFromInsert = true)
        {
            // Status follows the Cancelled flag alone: Canceled when it is true, InProgress
            // otherwise. ParentTestId 0 is stored as null.
            var entity = new M2MOrderTest
            {
                Status = dto.Cancelled ? Shared.Enums.TestStatus.Canceled : Shared.Enums.TestStatus.InProgress,
                ReferenceLabStatus = dto.ReferenceLabStatus,
                ReferenceLabBillingType = dto.ReferenceLabBillingType,
                CanceledComments = dto.CanceledComments,
                EnteredManually = dto.EnteredManually,
                Cancelled = dto.Cancelled,
                Released = dto.Released,
                Reviewed = dto.Reviewed,
                PreliminaryReleased = dto.PreliminaryReleased,
                MarkedForRerun = dto.MarkedForRerun,
                Level = dto.Level,
                BillingLevel = dto.BillingLevel,
                Active = dto.Active,
                OrderId = dto.OrderId,
                TestId = dto.TestId,
                ParentTestId = dto.ParentTestId == 0 ? null : dto.ParentTestId
            };

            if (!calledFromInsert)
            {
                entity.PhysicianId = dto.PhysicianId;
                entity.ConfirmatoryMedicationOwnerId = dto.ConfirmatoryMedicationOwnerId;

                // A null Documents list leaves the entity's Documents untouched, while an empty
                // list assigns an empty list.
                if (dto.Documents != null)
                {
                    // Document ids with no matching row are silently left out of the result.
                    List<Document> docsList = _context.GetRepository<Document>()
                        .GetAll()
                        .Where(d => dto.Documents.Contains(d.Id))
                        .ToList();
                    entity.Documents = docsList;
                }
            }

            return entity;
        }

        /// <summary>
        /// Builds a minimal active, in-progress test link. ParentTestId is copied unchanged, so 0
        /// stays 0 here, unlike in BuildM2MOrderTest.
        /// </summary>
        private M2MOrderTest BuildOrderTest(M2MOrderTestDTO dto)
        {
            return new M2MOrderTest
            {
                TestId = dto.TestId,
                Active = true,
                Level = dto.Level,
                ParentTestId = dto.ParentTestId,
                OrderId = dto.OrderId,
                Status = Shared.Enums.TestStatus.InProgress
            };
        }

        #endregion

        #region DAOOrder methods

        /// <summary>
        /// Writes only OrderStatusJob for the one order through a set-based update, then commits.
        /// </summary>
        public void UpdateOrderJobStatus(int orderId, Shared.Enums.OrderRequisitionStatus status)
        {
            _context.Update<Order>(x => x.Id == orderId, order => new Order
            {
                OrderStatusJob = status
            });
            _context.Commit();
        }

        /// <summary>
        /// Writes the same job status for every id in one set-based update without batching, then
        /// commits.
        /// </summary>
        public void UpdateOrderJobStatus(IEnumerable<int> orderIds, Shared.Enums.OrderRequisitionStatus status)
        {
            _context.Update<Order>(x => orderIds.Contains(x.Id), order => new Order
            {
                OrderStatusJob = status
            });
            _context.Commit();
        }

        /// <summary>
        /// Loads the order, changes BillingSystemStatus and saves it through the base DAO Update.
        /// </summary>
        public void UpdateSystemBillingStatus(int orderId, Shared.Enums.BillingSystemStatus billingSystemStatus)
        {
            var order = GetById(orderId);
            order.BillingSystemStatus = billingSystemStatus;
            Update(order);
        }

        public Shared.Enums.BillingSystemStatus GetBillingSystemStatus(int orderId)
        {
            return GetById(orderId).BillingSystemStatus;
        }

        /// <summary>
        /// Applies the update-status projection to the query filtered to one id. The result is null
        /// when no order has that id.
        /// </summary>
        public OrderDTO GetInfoForUpdateStatus(int orderId)
            => ProjectionUpdateStatus().Invoke(GetAll(true).Where(x => x.Id == orderId))
                .FirstOrDefault();

        /// <summary>
        /// Projects every order found for the ids. Ids with no order produce no element, and the
        /// code sets no ordering.
        /// </summary>
        public IEnumerable<OrderDTO> GetInfoForUpdateStatus(IReadOnlyCollection<int> orderIds)
            => ProjectionUpdateStatus().Invoke(GetById(orderIds, true));

        /// <summary>
        /// HasPendingResults is an integer column, so true is stored as 1 and false as 0. No commit
        /// is made here.
        /// </summary>
        public void UpdatePendingResult(int orderId, bool hasPendingResult)
        {
            _context.Update<Order>(x => x.Id == orderId, x => new Order
            {
                HasPendingResults = hasPendingResult ? 1 : 0
            });
        }

        /// <summary>
        /// EnumerableHelper.Split divides the ids into batches, and each batch runs as its own
        /// set-based update with the same 1/0 value.
        /// </summary>
        public void UpdatePendingResult(IReadOnlyCollection<int> updatePendingOrderIds, bool hasPendingResult)
        {
            var batches = EnumerableHelper.Split(updatePendingOrderIds);

            foreach (var orderIds in batches)
            {
                _context.Update<Order>(x => orderIds.Contains(x.Id), x => new Order
                {
                    HasPendingResults = hasPendingResult ? 1 : 0
                });
            }
        }

        /// <summary>
        /// Cancels in one set-based write. It clears pending results, sets status Canceled and
        /// stamps the current UTC time, replacing any earlier CancelledDate.
        /// </summary>
        public void CancelOrder(int orderId)
        {
            _context.Update<Order>(x => x.Id == orderId,
                x => new Order
                {
                    HasPendingResults = 0,
                    CancelledDate = DateTime.UtcNow,
                    Status = Shared.Enums.OrderStatus.Canceled
                });
        }

        /// <summary>
        /// Applies the same cancellation write to each batch produced by EnumerableHelper.Split. No
        /// commit is made here.
        /// </summary>
        public void CancelOrder(IReadOnlyCollection<int> cancelOrderIds)
        {
            var batches = EnumerableHelper.Split(cancelOrderIds);

            foreach (var orderIds in batches)
            {
                _context.Update<Order>(x => orderIds.Contains(x.Id), x => new Order
                {
                    HasPendingResults = 0,
                    CancelledDate = DateTime.UtcNow,
                    Status = Shared.Enums.OrderStatus.Canceled
                });
            }
        }

        /// <summary>
        /// Loads the stored copies for the DTO ids, sets each one's Status from its DTO, and saves
        /// them all in one bulk commit.
        /// </summary>
        public void UpdateAdditionalCopyStatus(IEnumerable<OrderAdditionalCopyDTO> additionalCopies)
        {
            var ids = additionalCopies.Select(x => x.Id).ToList();
            var ordersAdditionalCopies = _context.GetRepository<OrderAdditionalCopy>()
                .GetById(ids, false)
                .ToList();

            foreach (var additionalCopy in additionalCopies)
            {
                // Single throws if a DTO id has no stored copy. Duplicate DTO ids update the same
                // copy, and the last one wins.
                var correspondingOrderAdditionalCopy = ordersAdditionalCopies.Single(x => x.Id == additionalCopy.Id);
                correspondingOrderAdditionalCopy.Status = additionalCopy.Status;

                _context.Update(correspondingOrderAdditionalCopy);
            }

            _context.BulkCommit();
        }
        
        /// <summary>
        /// Overwrites the six status-related columns of one order with the DTO values, nulls
        /// included, through a set-based update without a commit.
        /// </summary>
        public void UpdateOrderStatus(OrderDTO order)
        {
            _context.Update<Order>(x => x.Id == order.Id, x => new Order
            {
                CancelledDate = order.CancelledDate,
                HasPendingResults = order.HasPendingResults,
                Status = order.Status,
                ReleasedDate = order.ReleasedDate,
                OnlineAckDateTime = order.OnlineAckDateTime,
                OnlineAckUser = order.OnlineAckUser
            });
        }

        /// <summary>
        /// Loads the orders for the DTO ids with Documents and Cases included, copies the same six
        /// fields from each matching DTO, then bulk commits.
        /// </summary>
        public void UpdateOrderStatus(IReadOnlyCollection<OrderDTO> orderDtos)
        {
            var ids = orderDtos.Select(x => x.Id).ToList();

            var ordersToBeUpdated = _context.GetRepository<Order>()
                .GetById(ids, true)
                .Include(x => x.Documents)
                .Include(x => x.Cases)
                .ToList();

            foreach (var order in ordersToBeUpdated)
            {
                // SingleOrDefault throws if the same order id appears in more than one DTO.
                var correspondingOrderDto = orderDtos.SingleOrDefault(x => x.Id == order.Id);

                if (correspondingOrderDto != null)
                {
                    order.CancelledDate = correspondingOrderDto.CancelledDate;
                    order.HasPendingResults = correspondingOrderDto.HasPendingResults;
                    order.Status = correspondingOrderDto.Status;
                    order.ReleasedDate = correspondingOrderDto.ReleasedDate;
                    order.OnlineAckDateTime = correspondingOrderDto.OnlineAckDateTime;
                    order.OnlineAckUser = correspondingOrderDto.OnlineAckUser;
                }
            }

            _context.BulkCommit();
        }
        
        /// <summary>
        /// Sets RelatedEntryId to the requisition id for the one order, without a commit.
        /// </summary>
        public void SetRelatedEntry(int orderId, int requisitionId)
        {
            _context.Update<Order>(x => x.Id == orderId, order => new Order
            {
                RelatedEntryId = requisitionId
            });
        }

        /// <summary>
        /// Maps a specimen DTO to a new entity field by field. Ammount keeps the spelling used by
        /// both types.
        /// </summary>
        private Order_Specimen BuildOrderSpecimen(OrderSpecimenDTO dto)
        {
            return new Order_Specimen
            {
                OrderId = dto.OrderId,
                SpecimenTypeId = dto.SpecimenTypeId,
                Ammount = dto.Ammount,
                Automatic = dto.Automatic,
                Active = dto.Active
            };
        }

        /// <summary>
        /// Copies the answer DTO, including its Id, so the resulting entity carries the DTO's
        /// identity instead of a new one.
        /// </summary>
        private OrderAnswer BuildOrderAnswer(OrdersAnswerDTO dto)
        {
            return new OrderAnswer
            {
                Comments = dto.Comments,
                Id = dto.Id,
                QuestionId = dto.QuestionId,
                CreatedDate = dto.CreatedDate,
                OrderId = dto.OrderId,
                TestId = dto.TestId,
                Text = dto.Text,
                Active = dto.Active
            };
        }

        #endregion

        /// <summary>
        /// Copies the medication DTO, including its Id, onto a new medication-order link.
        /// </summary>
        private M2MMedicationOrder BuildOrderMedication(OrderMedicationDTO dto)
        {
            return new M2MMedicationOrder
            {
                Active = dto.Active,
                Id = dto.Id,
                OrderId = dto.OrderId,
                Confirm = dto.Confirm,
                MedicationId = dto.MedicationId
            };
        }

        /// <summary>
        /// Update the date of collection of all the orders with ids in the specified array.
        /// <param name="ids">An IEnumerable of type int.</param>
        /// <param name="collectionDate">The date set for collection.</param>
        /// </summary>
        public void UpdateCollectionDate(IEnumerable<int> ids, DateTime collectionDate, bool sendNotification)
        {
            // Every loaded order gets the same date and the same sendNotification flag. Ids with
            // no order are skipped, and each order is saved through the base Update.
            var orders = GetById(ids, false).ToList();

            foreach (var order in orders)
            {
                order.CollectionDate = collectionDate;
                order.SendNotification = sendNotification;
                Update(order);
            }
        }
    }
}
