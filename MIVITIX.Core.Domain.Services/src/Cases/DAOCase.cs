/*
 * Reads cases as CaseDTO projections, filters them by user visibility or client, and rewrites the
 * links between a case and its related records. Reads go through the inherited GetAll and
 * GetActives queries plus one of two Select projections, so the filtering and shaping run in the
 * database and only the selected columns come back. Writes load the Case through the shared
 * _context, change its navigation collections, mark it updated and then call BulkCommit. The
 * private helpers used by UpdateBaseCaseRelations only stage changes with Update, so the single
 * commit at its end saves all of them together.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;

namespace MIVITIX.Core.Domain.Services.Cases
{
    using Salesman = MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen.Salesman;
    /// <summary>
    /// Inherits its query and save helpers from DAO&lt;Case&gt;, and all methods here work through
    /// the inherited _context.
    /// </summary>
    public class DAOCase : DAO<Case>, IDAOCase
    {
        public DAOCase(EfUnitOfWork context) : base(context)
        {
        }

        public DAOCase(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }


        /// <summary>
        /// Returns the cases a given employee may see, as an unexecuted query over GetAll(true).
        /// </summary>
        public IQueryable<Case> GetAllValidEntities(int? userId)
        {
            // A case passes when the user created it, is its assignee, is among its shared
            // employees, or when it has no shared employees at all. A null userId makes the first
            // term false for every row, so the result is empty. Example: a case created by 3,
            // assigned to 4 and shared with {5, 7} is returned for userId 7 but not for 9, and
            // with no shared employees it is returned for 9 too.
            return GetAll(true).Where(x => userId != null && (x.CreatedById == userId || x.AssigneeId == userId || !x.SharedEmployees.Any() ||
                                                          x.SharedEmployees.Any(a => a.Id == userId)));
        }

        public IQueryable<CaseDTO> GetAllCases()
        {
            // Uses the full Projection, so every id collection and the internal comments come back
            // with each case; GridProjection is the narrower choice.
            return Projection()(GetAll(true));
        }

        public IQueryable<CaseDTO> GetActiveCases()
        {
            // Same projection as GetAllCases, applied to the base class's GetActives query instead
            // of GetAll(true).
            return Projection()(GetActives());
        }

        /// <summary>
        ///     Return the projection for Case
        /// </summary>
        public static Func<IQueryable<Case>, IQueryable<CaseDTO>> GridProjection()
        {
            // Only scalar fields and the assignee and client names are selected, with no id
            // collections or comments, so the query loads no related collections.
            return q => q.Select(l => new CaseDTO
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                Status = l.Status,
                Priority = l.Priority,
                AssigneeId = l.AssigneeId,
                AssigneeLastName = l.Assignee.LastName,
                AssigneeFirstName = l.Assignee.FirstName,
                CreationDate = l.CreationDate,
                UpdatedDate = l.UpdatedDate,
                ClientName = l.Client.Name,
                Subject = l.Subject
            });
        }

        /// <summary>
        ///     Return the projection for CaseDTO
        /// </summary>
        public static Func<IQueryable<Case>, IQueryable<CaseDTO>> Projection()
        {
            // The returned function only composes a Select onto the query it is given, and nothing
            // runs until the result is enumerated. Related records come back as id lists, and
            // CreatedByName is built as "Last, First". A comment with no EmployeeId gets an empty
            // EmployeeName instead of reading the employee.
            return q => q.Select(l => new CaseDTO
            {
                Id = l.Id,
                Active = l.Active,
                Fax = l.Fax,
                Code = l.Code,
                Email = l.Email,
                Phone = l.Phone,
                Status = l.Status,
                Subject = l.Subject,
                Priority = l.Priority,
                CallerName = l.CallerName,
                UpdatedDate = l.UpdatedDate,
                Description = l.Description,
                CreationDate = l.CreationDate,
                OthersPhones = l.OthersPhones,
                HoldResult = l.HoldResult,
                HoldBilling = l.HoldBilling,
                ClientId = l.ClientId,
                ClientName = l.Client.Name,
                AssigneeId = l.AssigneeId,
                AssigneeLastName = l.Assignee.LastName,
                AssigneeFirstName = l.Assignee.FirstName,
                CreatedById = l.CreatedById,
                CreatedByName = l.CreatedBy.LastName + ", " + l.CreatedBy.FirstName,
                CaseCategoryId = l.CaseCategoryId,
                CaseSubcategoryId = l.CaseSubcategoryId,
                Contacts = l.Contacts.Select(x => x.Id),
                SharedEmployees = l.SharedEmployees.Select(x => x.Id),
                Physicians = l.Physicians.Select(x => x.Id),
                Salesmen = l.Salesmen.Select(x => x.Id),
                Destinations = l.Destinations.Select(x => x.Id),
                Tests = l.Tests.Select(x => x.Id),
                QCControls = l.QCControls.Select(x => x.Id),
                QCLots = l.QCLots.Select(x => x.Id),
                Orders = l.Orders.Select(x => x.Id),
                Requisitions = l.Requisitions.Select(x => x.Id),
                Patients = l.Patients.Select(x => x.Id),
                StandingOrders = l.StandingOrders.Select(x => x.Id),
                Documents = l.Documents.Select(x => x.Id),
                InternalComments = l.InternalComments.Select(x => new InternalCommentDTO
                {
                    Id = x.Id,
                    Text = x.Text,
                    Date = x.Date,
                    EmployeeId = x.EmployeeId,
                    Origin = x.Origin,
                    OtherUser = x.OtherUser,
                    EmployeeName = x.EmployeeId == null ? string.Empty : x.Employee.LastName + " " + x.Employee.FirstName
                })
            });
        }

        public CaseDTO GetCaseById(int id)
        {
            // Applies the full projection to GetAll(false) filtered by id; FirstOrDefault runs the
            // query and gives the default value when no case matches.
            return Projection()(GetAll(false).Where(x => x.Id == id)).FirstOrDefault();
        }

        public CaseDTO GetCaseDtoById(int id)
        {
            // Reads the case in two queries, and this first one takes only the scalar fields and
            // the joined names.
            var @case1 = _context.GetRepository<Case>().GetAll(true)
                .Where(x => x.Id == id)
                .Select(l => new CaseDTO
                {
                    Id = l.Id,
                    Active = l.Active,
                    Fax = l.Fax,
                    Code = l.Code,
                    Email = l.Email,
                    Phone = l.Phone,
                    Status = l.Status,
                    Subject = l.Subject,
                    Priority = l.Priority,
                    CallerName = l.CallerName,
                    UpdatedDate = l.UpdatedDate,
                    Description = l.Description,
                    CreationDate = l.CreationDate,
                    OthersPhones = l.OthersPhones,
                    HoldResult = l.HoldResult,
                    HoldBilling = l.HoldBilling,
                    ClientId = l.ClientId,
                    ClientName = l.Client.Name,
                    AssigneeId = l.AssigneeId,
                    AssigneeLastName = l.Assignee.LastName,
                    AssigneeFirstName = l.Assignee.FirstName,
                    CreatedById = l.CreatedById,
                    CreatedByName = l.CreatedBy.LastName + ", " + l.CreatedBy.FirstName,
                    CaseCategoryId = l.CaseCategoryId,
                    CaseSubcategoryId = l.CaseSubcategoryId
                })
                .FirstOrDefault();

            // The second query selects only the id collections and internal comments; the other
            // fields of this DTO stay at their defaults and are never read.
            var @case2 = _context.GetRepository<Case>().GetAll(true)
                .Where(x => x.Id == id)
                .Select(l => new CaseDTO
                {
                    Contacts = l.Contacts.Select(x => x.Id),
                    SharedEmployees = l.SharedEmployees.Select(x => x.Id),
                    Physicians = l.Physicians.Select(x => x.Id),
                    Salesmen = l.Salesmen.Select(x => x.Id),
                    Destinations = l.Destinations.Select(x => x.Id),
                    Tests = l.Tests.Select(x => x.Id),
                    QCControls = l.QCControls.Select(x => x.Id),
                    QCLots = l.QCLots.Select(x => x.Id),
                    Orders = l.Orders.Select(x => x.Id),
                    Requisitions = l.Requisitions.Select(x => x.Id),
                    Patients = l.Patients.Select(x => x.Id),
                    StandingOrders = l.StandingOrders.Select(x => x.Id),
                    Documents = l.Documents.Select(x => x.Id),
                    InternalComments = l.InternalComments.Select(x => new InternalCommentDTO
                    {
                        Id = x.Id,
                        Text = x.Text,
                        Date = x.Date,
                        EmployeeId = x.EmployeeId,
                        Origin = x.Origin,
                        OtherUser = x.OtherUser,
                        EmployeeName = x.EmployeeId == null ? string.Empty : x.Employee.LastName + " " + x.Employee.FirstName
                    })
                })
                .FirstOrDefault();

            // Merges the two results into one DTO, with scalars from @case1 and collections from
            // @case2. Both are read without a null check, so the id must belong to an existing
            // case. InternalComments is copied into new InternalCommentDTO objects through a
            // deferred Select, so the copies are made each time the list is enumerated.
            return new CaseDTO
            {
                Id = @case1.Id,
                Active = @case1.Active,
                Fax = @case1.Fax,
                Code = @case1.Code,
                Email = @case1.Email,
                Phone = @case1.Phone,
                Status = @case1.Status,
                Subject = @case1.Subject,
                Priority = @case1.Priority,
                CallerName = @case1.CallerName,
                UpdatedDate = @case1.UpdatedDate,
                Description = @case1.Description,
                CreationDate = @case1.CreationDate,
                OthersPhones = @case1.OthersPhones,
                HoldResult = @case1.HoldResult,
                HoldBilling = @case1.HoldBilling,
                ClientId = @case1.ClientId,
                ClientName = @case1.ClientName,
                AssigneeId = @case1.AssigneeId,
                AssigneeLastName = @case1.AssigneeLastName,
                AssigneeFirstName = @case1.AssigneeFirstName,
                CreatedById = @case1.CreatedById,
                CreatedByName = @case1.CreatedByName,
                CaseCategoryId = @case1.CaseCategoryId,
                CaseSubcategoryId = @case1.CaseSubcategoryId,
                Contacts = @case2.Contacts,
                SharedEmployees = @case2.SharedEmployees,
                Physicians = @case2.Physicians,
                Salesmen = @case2.Salesmen,
                Destinations = @case2.Destinations,
                Tests = @case2.Tests,
                QCControls = @case2.QCControls,
                QCLots = @case2.QCLots,
                Orders = @case2.Orders,
                Requisitions = @case2.Requisitions,
                Patients = @case2.Patients,
                StandingOrders = @case2.StandingOrders,
                Documents = @case2.Documents,
                InternalComments = @case2.InternalComments.Select(x => new InternalCommentDTO
                {
                    Id = x.Id,
                    Text = x.Text,
                    Date = x.Date,
                    EmployeeId = x.EmployeeId,
                    Origin = x.Origin,
                    OtherUser = x.OtherUser,
                    EmployeeName = x.EmployeeName
                })
            };
        }

        public IEnumerable<CaseDTO> GetCaseById(IEnumerable<int> ids)
        {
            // The id filter becomes part of the query, and the result stays unexecuted even though
            // it is typed as IEnumerable, so the database is queried when the caller enumerates
            // it; an empty ids list yields no cases.
            return Projection()(GetAll(false).Where(x => ids.Contains(x.Id)));
        }

        public IEnumerable<int> GetCasesByClientsIds(IEnumerable<int> clientIds)
        {
            // The null check comes before ClientId.Value so cases without a client are skipped
            // rather than read. ToList runs the query at once and returns only the case ids.
            return GetAll(false).Where(x => x.ClientId != null && clientIds.Contains(x.ClientId.Value)).Select(x => x.Id).ToList();
        }


        /// <summary>
        /// Syncs comments, contacts and shared employees from the DTO onto one case. A null
        /// collection in the DTO leaves that relation untouched, whereas an empty contacts or
        /// shared employees list removes every current link.
        /// </summary>
        public void UpdateBaseCaseRelations(int caseId, CaseDTO dto)
        {
            var aCase = GetById(caseId);
            if (dto.InternalComments != null) UpdateInternalComments(aCase, dto);
            if (dto.Contacts != null) UpdateContacts(aCase, dto);
            if (dto.SharedEmployees != null) UpdateSharedEmployee(aCase, dto);
            // The helpers only stage their changes with Update; this single BulkCommit saves all
            // three together.
            _context.BulkCommit(true);
        }

        public void UpdateCaseOrders(int caseId, IEnumerable<int> foreignIds)
        {
            // Include loads the current orders together with the case, so assigning a new list
            // below replaces links the context already holds.
            var entity = _context.GetRepository<Case>().GetAll(false)
                .Where(t => t.Id == caseId)
                .Include(t => t.Orders).FirstOrDefault();

            // An unknown caseId ends the call with nothing changed and nothing committed.
            if (entity == null) return;

            // The whole relation is replaced, not merged: afterwards the case is linked only to
            // orders whose ids are in foreignIds. Ids with no matching order are dropped, and an
            // empty foreignIds removes every order link. Example: links {1, 2} and foreignIds {2,
            // 3} leave links {2, 3}.
            entity.Orders = _context.GetRepository<Order>().GetAll(false)
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            // Each of these single-relation updates commits right away, so calling several of them
            // gives several separate saves.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Same replace-and-commit steps as UpdateCaseOrders, applied to requisitions.
        /// </summary>
        public void UpdateCaseRequisition(int caseId, IEnumerable<int> foreignIds)
        {
            var entity = _context.GetRepository<Case>().GetAll(false)
                .Where(t => t.Id == caseId)
                .Include(t => t.Requisitions).FirstOrDefault();

            if (entity == null) return;

            entity.Requisitions = _context.GetRepository<Requisition>().GetAll(false)
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Same pattern for standing orders: an unknown case returns early, otherwise the set is
        /// replaced by the StandingOrder rows found for foreignIds.
        /// </summary>
        public void UpdateCaseStandingOrder(int caseId, IEnumerable<int> foreignIds)
        {
            var entity = _context.GetRepository<Case>().GetAll(false)
                .Where(t => t.Id == caseId)
                .Include(t => t.StandingOrders).FirstOrDefault();

            if (entity == null) return;

            entity.StandingOrders = _context.GetRepository<StandingOrder>().GetAll(false)
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Documents follow the same rule, so an empty foreignIds detaches every document from the
        /// case.
        /// </summary>
        public void UpdateCaseDocuments(int caseId, IEnumerable<int> foreignIds)
        {
            var entity = _context.GetRepository<Case>().GetAll(false)
                .Where(t => t.Id == caseId)
                .Include(t => t.Documents).FirstOrDefault();

            if (entity == null) return;

            entity.Documents = _context.GetRepository<Document>().GetAll(false)
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Physician links are replaced with those found for foreignIds, then committed at once.
        /// </summary>
        public void UpdateCasePhysicians(int caseId, IEnumerable<int> foreignIds)
        {
            var entity = _context.GetRepository<Case>().GetAll(false)
                .Where(t => t.Id == caseId)
                .Include(t => t.Physicians).FirstOrDefault();

            if (entity == null) return;

            entity.Physicians = _context.GetRepository<Physician>().GetAll(false)
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Resolves its repository through the Salesman alias declared inside the namespace.
        /// </summary>
        public void UpdateCaseSalesman(int caseId, IEnumerable<int> foreignIds)
        {
            var entity = _context.GetRepository<Case>().GetAll(false)
                .Where(t => t.Id == caseId)
                .Include(t => t.Salesmen).FirstOrDefault();

            if (entity == null) return;

            entity.Salesmen = _context.GetRepository<Salesman>().GetAll(false)
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        public void UpdateCaseDestination(int caseId, IEnumerable<int> foreignIds)
        {
            var entity = _context.GetRepository<Case>().GetAll(false)
                .Where(t => t.Id == caseId)
                .Include(t => t.Destinations).FirstOrDefault();

            if (entity == null) return;

            // Destination is written with its namespace path because no using directive brings it
            // in; the replace step is otherwise the same.
            entity.Destinations = _context.GetRepository<Domain.Data.Entities.Transmissions.Destination>().GetAll(false)
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Patients get the same early return for a missing case and full replacement of the links.
        /// </summary>
        public void UpdateCasePatients(int caseId, IEnumerable<int> foreignIds)
        {
            var entity = _context.GetRepository<Case>().GetAll(false)
                .Where(t => t.Id == caseId)
                .Include(t => t.Patients).FirstOrDefault();

            if (entity == null) return;

            entity.Patients = _context.GetRepository<Patient>().GetAll(false)
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Tests use the same steps; a duplicate id in foreignIds still links that test once, since
        /// the ids only act as a Contains filter.
        /// </summary>
        public void UpdateCaseTests(int caseId, IEnumerable<int> foreignIds)
        {
            var entity = _context.GetRepository<Case>().GetAll(false)
                .Where(t => t.Id == caseId)
                .Include(t => t.Tests).FirstOrDefault();

            if (entity == null) return;

            entity.Tests = _context.GetRepository<Test>().GetAll(false)
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        /// <summary>
        /// QC controls follow the same load, replace, update and commit order.
        /// </summary>
        public void UpdateCaseQCControl(int caseId, IEnumerable<int> foreignIds)
        {
            var entity = _context.GetRepository<Case>().GetAll(false)
                .Where(t => t.Id == caseId)
                .Include(t => t.QCControls).FirstOrDefault();

            if (entity == null) return;

            entity.QCControls = _context.GetRepository<QCControl>().GetAll(false)
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        /// <summary>
        /// QC lots follow the same order, and the case must exist or nothing happens.
        /// </summary>
        public void UpdateCaseQCLot(int caseId, IEnumerable<int> foreignIds)
        {
            var entity = _context.GetRepository<Case>().GetAll(false)
                .Where(t => t.Id == caseId)
                .Include(t => t.QCLots).FirstOrDefault();

            if (entity == null) return;

            entity.QCLots = _context.GetRepository<QCLot>().GetAll(false)
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        private void UpdateInternalComments(Case entity, CaseDTO dto)
        {
            // Only comments whose Id is 0 count as new and are appended; comments with an id
            // already set are neither edited nor removed here.
            var newInternalComment = dto.InternalComments.Where(x => x.Id == 0);

            foreach (var ic in newInternalComment)
            {
                // The new entity carries over Id, which is 0 here, and points CaseId at the owning
                // case.
                var internalComment = new CaseInternalComment
                {
                    Id = ic.Id,
                    CaseId = entity.Id,
                    Text = ic.Text,
                    Date = ic.Date,
                    EmployeeId = ic.EmployeeId,
                    OtherUser = ic.OtherUser,
                    Origin = ic.Origin
                };

                entity.InternalComments.Add(internalComment);
            }

            // Marks the case updated without committing; UpdateBaseCaseRelations commits
            // afterwards.
            _context.Update(entity);
        }

        private void UpdateContacts(Case entity, CaseDTO dto)
        {
            // contactSaved holds the current contacts that the DTO still lists.
            var contactSaved = entity.Contacts.Where(x => dto.Contacts.Contains(x.Id)).ToList();
            // Every other current contact is unlinked. ToList copies the collection first, because
            // removing items while enumerating the live collection would break the enumeration.
            foreach (var contact in entity.Contacts.ToList().Except(contactSaved))
                entity.Contacts.Remove(contact);

            // The DTO ids left after taking out the kept ones are the contacts to add, and Except
            // also drops duplicate ids. Example: current {1, 2, 3} and DTO {2, 3, 4} keep 2 and 3,
            // remove 1 and load 4.
            var chanceInCase = dto.Contacts.Except(contactSaved.Select(x => x.Id)).ToList();
            // Loads the new contacts through the repository's list overload of GetById and links
            // each one returned.
            foreach (var contact in _context.GetRepository<Contact>().GetById(chanceInCase, false, 1000).ToList())
                entity.Contacts.Add(contact);
            _context.Update(entity);
        }

        private void UpdateSharedEmployee(Case entity, CaseDTO dto)
        {
            // Same keep, remove and add steps as UpdateContacts, applied to shared employees,
            // which also decide visibility in GetAllValidEntities.
            var sharedEmployeesSaved = entity.SharedEmployees.Where(x => dto.SharedEmployees.Contains(x.Id)).ToList();
            foreach (var sharedEmployee in entity.SharedEmployees.ToList().Except(sharedEmployeesSaved))
                entity.SharedEmployees.Remove(sharedEmployee);

            // Example: shared {5, 7} and DTO {7, 8} remove 5 and add 8; an empty DTO list clears
            // sharing, after which GetAllValidEntities shows the case to every non-null userId.
            var chanceInEmployees = dto.SharedEmployees.Except(sharedEmployeesSaved.Select(x => x.Id)).ToList();
            foreach (var sharedEmployee in _context.GetRepository<Employee>().GetById(chanceInEmployees, false, 1000).ToList())
                entity.SharedEmployees.Add(sharedEmployee);
            _context.Update(entity);
        }

        #region Order requisition

        public CaseOrderRequisitionDTO GetByIdCaseForOrderRequisition(int id)
        {
            // Loads the case with the inherited GetById and hands the entity to the
            // CaseOrderRequisitionDTO constructor, which does the mapping.
            return new CaseOrderRequisitionDTO(GetById(id));
        }

        #endregion Order requisition
    }
}
