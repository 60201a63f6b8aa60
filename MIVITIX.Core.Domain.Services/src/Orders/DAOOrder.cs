/*
 * Reads and writes lab orders through the generic DAO base, returning either Order entities or
 * OrderDTO and OrderSearchDTO projections. InsertOrder builds a new Order from an OrderDTO,
 * attaches its tests and child records, and commits them in one bulk write. UpdateOrder reloads an
 * order by Id, copies only its comment, billing and option fields, and optionally refreshes
 * per-test details before saving. Several private helpers reconcile an order's many-to-many
 * collections against an incoming id or DTO list: they keep matching rows, remove the rest and add
 * the missing ones. Test rows are matched by TestId throughout, and a test's Status is derived
 * from its old and new Cancelled flags.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Shared.Enums;
using Z.EntityFramework.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        private const string TagForAutomaticallyDocument = "Automatically";

        public DAOOrder(EfUnitOfWork context) : base(context)
        {

        }

        public DAOOrder(string connectionString, Data.EntityFramework.Services.SqlConfiguration configuration) : base(connectionString, configuration)
        {

        }
        /// <summary>
        /// Returns the unprojected base query, so callers can keep composing filters on tracked
        /// Order entities.
        /// </summary>
        public IQueryable<Order> GetAllOrderEntities()
        {
            return base.GetAll(false);
        }
    
        public Order GetByIdOrderEntity(int id)
        {
            return base.GetById(id);
        }

        public IQueryable<OrderDTO> GetAllOrders()
        {
            // Projection() yields a function that maps the Order query to OrderDTO; the result is
            // still an IQueryable, so the caller gets a query rather than a loaded list.
            return Projection()(base.GetAll(false)); 
        }

        public OrderDTO GetByIdOrder(int id)
        {
            return new OrderDTO(base.GetById(id));
        }

        public IEnumerable<OrderDTO> GetByIdOrder(IEnumerable<int> ids)
        {
            // Same lookup arguments as GetOrderSearchById, so both methods shape the same set of
            // orders and differ only in the projection applied.
            return Projection()(base.GetById(ids, false, 1000));
        }

        public IEnumerable<OrderSearchDTO> GetOrderSearchById(IEnumerable<int> ids)
        {
            return ProjectionOrderSearch()(base.GetById(ids, false, 1000));
        }

        public int GetByCode(string code)
        {
            // Returns 0 when no order has the code; SingleOrDefault throws
            // InvalidOperationException if two or more orders share it, so codes are expected to
            // be unique.
            return GetAll(true).SingleOrDefault(x => x.CodeValue == code)?.Id ?? 0;
        }

        public int InsertOrder(OrderDTO dto)
        {
            // The order's own fields are copied from the DTO; Id, code and creation stamps stay
            // as the new entity and the database set them.
            Order order = new Order
            {
                Priority = dto.Priority,
                OrderDate = dto.OrderDate,
                CollectionDate = dto.CollectionDate,
                SendNotification = dto.SendNotification,
                NotifiedDate = dto.NotifiedDate,
                Status = dto.Status,
                BillingStatus = dto.BillingStatus,
                PatientId = dto.PatientId,
                PatientClientId = dto.PatientClientId,
                Fasting = dto.Fasting,
                ReceivedDate = dto.ReceivedDate,
                PatientFirstName = dto.PatientFirstName,
                PatientLastName = dto.PatientLastName,
                PatientPrimaryPhysicianId = dto.PatientPrimaryPhysicianId,
                ReportComment = dto.ReportComment,
                RequisitionComments = dto.RequisitionComments,
                OrderEntryAlert = dto.OrderEntryAlert,
                BillingInfoType = dto.BillingType,
                TravelFeeType = dto.TravelFeeType,
                BillingUnits = dto.BillingUnits,
                Active = dto.Active,
                OrderStatusJob = dto.OrderStatusJob
            };

            // As in UpdateOrder, the additional options and copies follow the order fields.
            UpdateAdditionalOptions(order, dto);
            UpdateAdditionalCopies(order, dto);

            // When the DTO carries no test list, the new order is inserted with whatever Tests
            // collection the entity starts with.
            if (dto.OrderTest != null)
            {
                List<M2MOrderTest> m2mList = new List<M2MOrderTest>();
                foreach (M2MOrderTestDTO m2mDto in dto.OrderTest)
                {
                    m2mList.Add(BuildM2MOrderTest(m2mDto, true));
                }
                order.Tests = m2mList;
            }

            BuildActionLogs(order, dto);

            // Tests, copies and action logs are attached to the new order before Insert, so one
            // BulkCommit writes the order and its children together. The generated Id is only set
            // after the commit, so read order.Id after it.
            _context.Insert(order);
            _context.BulkCommit(true);

            return order.Id;
        }

        /// <summary>
        /// Throws when no order has dto.Id. With the default isFullUpdate of true the order's tests
        /// are left untouched; passing false also refreshes documents, confirmatory owner and
        /// physician on tests that already exist.
        /// </summary>
        public void UpdateOrder(OrderDTO dto, bool isFullUpdate = true)
        {
            Order entityToUpdate = this.GetById(dto.Id);

            if (entityToUpdate == null)
            {
                throw new ArgumentNullException("entity");
            }
            if (!isFullUpdate)
            {
                UpdateTestsRelationships(entityToUpdate, dto);

            }

            // Only these six fields are copied; patient, dates, Status, Active and the other
            // fields set by InsertOrder keep their stored values.
            entityToUpdate.ReportComment = dto.ReportComment;
            entityToUpdate.RequisitionComments = dto.RequisitionComments;
            entityToUpdate.OrderEntryAlert = dto.OrderEntryAlert;
            entityToUpdate.BillingInfoType = dto.BillingType;
            entityToUpdate.TravelFeeType = dto.TravelFeeType;
            entityToUpdate.BillingUnits = dto.BillingUnits;


            UpdateAdditionalOptions(entityToUpdate, dto);
            UpdateAdditionalCopies(entityToUpdate, dto);

            this.Update(entityToUpdate);
        }

        /// <summary>
        /// Makes entity.Physicians match physicianIds. Example: current physicians {5, 7} and ids
        /// {7, 9} keep 7, remove 5 and load 9 from the repository. A null id list clears the
        /// collection.
        /// </summary>
        private void UpdatePhysicians(Order entity, IList<int> physicianIds)
        {

            IRepository<Physician> repoPhysician = _context.GetRepository<Physician>();

            if (entity.Physicians == null)
            {
                entity.Physicians = new List<Physician>();
            }
            if (physicianIds == null)
            {
                physicianIds = new List<int>();
            }

            List<Physician> insered = entity.Physicians.Where(x =>
                                        physicianIds.Contains(x.Id)).ToList(); // Hago esto para no llamar al contexto

            // toDelete is materialised with ToList before removal because removing while
            // enumerating entity.Physicians would invalidate the enumeration.
            List<Physician> toDelete = entity.Physicians.Except(insered).ToList();
            foreach (Physician item in toDelete)
            {
                entity.Physicians.Remove(item);
            }

            // Except yields distinct ids, so a duplicated id in physicianIds adds the physician
            // once; ids with no stored physician add nothing.
            List<int> toInsert = physicianIds.Except(insered.Select(x => x.Id)).ToList();

            foreach (Physician item in repoPhysician.GetById(toInsert).ToList())
            {
                entity.Physicians.Add(item);
            }
        }

        /// <summary>
        /// Same keep/remove/load reconciliation as UpdatePhysicians, applied to cancellation
        /// reasons; a null id list removes every reason from the order.
        /// </summary>
        private void UpdateCancellationReasons(Order entity, IList<int> cancelationReasonIds)
        {

            IRepository<CancellationReason> repoReason = _context.GetRepository<CancellationReason>();


            if (entity.CancellationReasons == null)
            {
                entity.CancellationReasons = new List<CancellationReason>();
            }


            if (cancelationReasonIds == null)
            {
                cancelationReasonIds = new List<int>();
            }

            // Hago esto para no llamar al contexto
            List<CancellationReason> insered = entity.CancellationReasons.Where(x =>
                                        cancelationReasonIds.Contains(x.Id)).ToList();

            List<CancellationReason> toDelete = entity.CancellationReasons.Except(insered).ToList();
            foreach (CancellationReason item in toDelete)
            {
                entity.CancellationReasons.Remove(item);
            }

            List<int> toInsert = cancelationReasonIds.Except(insered.Select(x => x.Id)).ToList();

            foreach (CancellationReason item in repoReason.GetById(toInsert).ToList())
            {
                entity.CancellationReasons.Add(item);
            }

        }

        /// <summary>
        /// Used only for partial updates: for each test already on the order it replaces the
        /// document list and sets the confirmatory owner and physician. It never adds or removes
        /// tests.
        /// </summary>
        private void UpdateTestsRelationships(Order entity, OrderDTO dto)
        {
            IQueryable<Data.Entities.Common.Documents.Document> docs = _context.GetRepository<Data.Entities.Common.Documents.Document>().GetAll(false);
            foreach (M2MOrderTest test in entity.Tests)
            {
                // Each existing test is matched by TestId; a test absent from dto.OrderTest keeps
                // its documents, confirmatory owner and physician.
                M2MOrderTestDTO updatedTest = dto.OrderTest.Where(x => x.TestId == test.TestId).FirstOrDefault();
                if (updatedTest == null) continue;

                if (updatedTest.Documents != null)
                {
                    List<Document> iDocs = new List<Document>();
                    foreach (int documentIndex in updatedTest.Documents)
                    {
                        // Each document id runs its own lookup against the document query, and
                        // iDocs keeps the order of the ids in the DTO.
                        iDocs.Add(docs.Where(x => x.Id == documentIndex).FirstOrDefault());
                    }

                    test.Documents = iDocs;
                }

                test.ConfirmatoryMedicationOwnerId = updatedTest.ConfirmatoryMedicationOwnerId;
                test.PhysicianId = updatedTest.PhysicianId;
            }
        }

        /// <summary>
        /// Updates existing test rows of an order from DTOs; it never inserts or deletes rows. Rows
        /// are read from the repository by OrderId, not from entity.Tests, so the entity must
        /// already have its database Id.
        /// </summary>
        private void UpdateTestsFromInsert(Order entity, IList<M2MOrderTestDTO> listM2M)
        {
            IRepository<M2MOrderTest> repoM2MTest = _context.GetRepository<M2MOrderTest>();
            IQueryable<Document> repoDocument = _context.GetRepository<Document>().GetAll(false);

            if (entity.Tests == null)
            {
                entity.Tests = new List<M2MOrderTest>();
            }
            if (listM2M == null)
            {
                listM2M = new List<M2MOrderTestDTO>();
            }

            List<M2MOrderTest> repeated = repoM2MTest.GetAll(false)
                                            .Where(x => x.OrderId == entity.Id)
                                            .ToList();
            foreach (M2MOrderTestDTO m2m in listM2M)
            {
                // First() throws InvalidOperationException if a DTO's TestId has no stored row for
                // this order, so every DTO must refer to a test already on the order.
                M2MOrderTest entityM2M = repeated.Where(x => x.TestId == m2m.TestId)
                                                .Select(x => x).First();
                if (m2m.Cancelled)
                {
                    entityM2M.Status = TestStatus.Cancelled;
                }
                else if (!m2m.Cancelled && entityM2M.Cancelled)
                {
                    entityM2M.Status = TestStatus.PrintPending;
                }
                entityM2M.Cancelled = m2m.Cancelled;
                entityM2M.CanceledComments = m2m.CanceledComments;
                entityM2M.CancelledDate = m2m.CancelledDate;

                entityM2M.ConfirmatoryMedicationOwnerId = m2m.ConfirmatoryMedicationOwnerId;

                entityM2M.EnteredManually = m2m.EnteredManually;
                entityM2M.Level = m2m.Level;
                entityM2M.ParentTestId = m2m.ParentTestId;
                entityM2M.PhysicianId = m2m.PhysicianId;
                entityM2M.ReferenceLabBillingType = m2m.ReferenceLabBillingType;
                entityM2M.PlacerOrderNumber = m2m.PlacerOrderNumber;

                // Documents are replaced only when the row already has a non-null collection.
                // Example: stored docs {1, 2} with DTO docs {3} become {3}; with an empty DTO list
                // they become null.
                if (entityM2M.Documents != null)
                {
                    entityM2M.Documents = null;

                    if (m2m.Documents != null && m2m.Documents.Count > 0)
                    {
                        List<Document> registeredDocs = repoDocument.Where(x => m2m.Documents.Contains(x.Id)).ToList();
                        entityM2M.Documents = registeredDocs;
                    }
                }

                repoM2MTest.Update(entityM2M);
            }
        }

        /// <summary>
        /// Fully reconciles the order's test rows with listM2M by TestId. Example: stored tests {1,
        /// 2, 3} and DTO tests {2, 3, 4} delete 1, insert 4 and update 2 and 3. A null list deletes
        /// every stored row.
        /// </summary>
        private void UpdateTests(Order entity, IList<M2MOrderTestDTO> listM2M)
        {
            IRepository<M2MOrderTest> repoM2MTest = _context.GetRepository<M2MOrderTest>();
            IQueryable<Document> repoDocument = _context.GetRepository<Document>().GetAll(false);


            if (entity.Tests == null)
            {
                entity.Tests = new List<M2MOrderTest>();
            }
            if (listM2M == null)
            {
                listM2M = new List<M2MOrderTestDTO>();
            }


            // Stored rows come from the repository by OrderId, so the diff reflects the database
            // rather than what is loaded into entity.Tests.
            List<M2MOrderTest> existingM2M = repoM2MTest.GetAll(false)
                .Where(x => x.OrderId == entity.Id)
                .ToList();
            List<M2MOrderTest> toDelete = existingM2M.Where(x =>
                               !listM2M.Select(y => y.TestId).Contains(x.TestId)).ToList();
            List<M2MOrderTestDTO> toInsert = listM2M.Where(x =>
                              !existingM2M.Select(y => y.TestId).Contains(x.TestId)).ToList();
            List<M2MOrderTestDTO> repeated = listM2M.Where(x =>
                                existingM2M.Select(y => y.TestId).Contains(x.TestId)).ToList();

            foreach (M2MOrderTest delM2M in toDelete)
            {
                repoM2MTest.Delete(delM2M);
            }

            foreach (M2MOrderTestDTO m2m in toInsert)
            {
                // New rows are added both to the order's navigation collection and to the
                // repository so they are saved with the order.
                M2MOrderTest m = BuildM2MOrderTest(m2m, false);
                entity.Tests.Add(m);
                repoM2MTest.Insert(m);
            }

            // Same field updates, status rule and document handling as UpdateTestsFromInsert;
            // changes to one loop need to be mirrored in the other.
            foreach (M2MOrderTestDTO m2m in repeated)
            {
                M2MOrderTest entityM2M = existingM2M.Where(x => x.TestId == m2m.TestId)
                                                .Select(x => x).First();
                if (m2m.Cancelled)
                {
                    entityM2M.Status = TestStatus.Cancelled;
                }
                else if (!m2m.Cancelled && entityM2M.Cancelled)
                {
                    entityM2M.Status = TestStatus.PrintPending;
                }
                entityM2M.Cancelled = m2m.Cancelled;
                entityM2M.CanceledComments = m2m.CanceledComments;
                entityM2M.CancelledDate = m2m.CancelledDate;

                entityM2M.ConfirmatoryMedicationOwnerId = m2m.ConfirmatoryMedicationOwnerId;

                entityM2M.EnteredManually = m2m.EnteredManually;
                entityM2M.Level = m2m.Level;
                entityM2M.ParentTestId = m2m.ParentTestId;
                entityM2M.PhysicianId = m2m.PhysicianId;
                entityM2M.ReferenceLabBillingType = m2m.ReferenceLabBillingType;
                entityM2M.PlacerOrderNumber = m2m.PlacerOrderNumber;

                if (entityM2M.Documents != null)
                {
                    entityM2M.Documents = null;

                    if (m2m.Documents != null && m2m.Documents.Count > 0)
                    {
                        List<Document> registeredDocs = repoDocument.Where(x => m2m.Documents.Contains(x.Id)).ToList();
                        entityM2M.Documents = registeredDocs;
                    }
                }

                repoM2MTest.Update(entityM2M);
            }
        }

        /// <summary>
        /// Adds one Order_Specimen per DTO and never removes existing ones. A null list does
        /// nothing; otherwise entity.Specimens must already be non-null and entity.Id set, because
        /// both are used without checks.
        /// </summary>
        private void UpdateSpecimenFromInsert(Order entity, IList<OrderSpecimenDTO> list)
        {
            IRepository<Order_Specimen> m2mSpecimenRepo = _context.GetRepository<Order_Specimen>();

            if (list == null) return;
            foreach (OrderSpecimenDTO os in list)
            {
                Order_Specimen m2mSpecimen = new Order_Specimen
                {
                    Ammount = os.Ammount,
                    Automatic = os.Automatic,
                    OrderId = entity.Id,
                    SpecimenTypeId = os.SpecimenTypeId
                };

                entity.Specimens.Add(m2mSpecimen);
                m2mSpecimenRepo.Insert(m2mSpecimen);
            }
        }
    }
}
