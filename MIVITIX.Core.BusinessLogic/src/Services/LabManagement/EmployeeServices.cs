/*
 * Provides employee data access and updates over one unit of work. The main paths are reading
 * employees as projected DTOs, adding or editing employees from flat DTOs, and managing comments,
 * client links, work schedules and permissions. Each method loads entities through a repository of
 * `_context`, changes them in place, and saves them with `Commit` or `BulkCommit`. Add and edit
 * first validate that `Code` and `Username` are unique. The `EmployeeDto` interface is served only
 * by `GetAll`, and its write and validate members throw `NotSupportedException`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.LabManagement
{
    public class EmployeeServices : IBasicOperationService<EmployeeDto>,
                                    IDisposable,
                                    IBasicOperationService<EmployeeWithoutRelationsDTO>, 
                                    IEmployeeServices
    {
        #region Fields

        /// <summary>
        /// Shared by every method. It is created in the constructor and released by `Dispose`.
        /// Entities read through its repositories are tracked by it, so changing their properties
        /// and calling `Commit` is how every update here is saved.
        /// </summary>
        private readonly IUnitOfWork _context;

        #endregion

        #region Constructors

        /// <summary>
        /// Each service instance owns its own `EfUnitOfWork` opened on the given connection string.
        /// </summary>
        public EmployeeServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        #endregion

        #region Methods

        public IQueryable<EmployeeDto> GetAll()
        {
            // `ProjectTo` builds the DTO mapping into the query itself, so only the mapped columns
            // are selected. Nothing runs until the caller enumerates the result.
            return _context.GetRepository<Employee>().GetAll(true).ProjectTo<EmployeeDto>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        #region IBasicOperationService methods

        public bool Add(EmployeeWithoutRelationsDTO instance)
        {
            // On a failed check nothing is inserted and the caller only gets `false`. The
            // validation messages are not passed back.
            if (!Validate(instance, out var validationMessages, out var validationExpression))
            {
                return false;
            }

            var newEntity = new Employee();
            UpdateFromEmployeeWithoutRelationsDTO(instance, ref newEntity);

            _context.Insert(newEntity);
            _context.Commit();
            // The caller's DTO receives the key of the row just saved, read from the entity after
            // `Commit`.
            instance.Id = newEntity.Id;
            return true;
        }

        public bool Edit(EmployeeWithoutRelationsDTO instance)
        {
            if (!Validate(instance, out var validationMessages, out var validationExpression))
            {
                return false;
            }

            // The loaded entity is changed in place and `Commit` persists it; no separate update
            // call is made.
            var entity = _context.GetRepository<Employee>().GetById(instance.Id);
            UpdateFromEmployeeWithoutRelationsDTO(instance, ref entity);

            _context.Commit();

            return true;
        }

        public bool Edit(IEnumerable<EmployeeWithoutRelationsDTO> instances)
        {
            // Invalid items are dropped and the rest are still saved. For example, of three DTOs
            // where one repeats an existing `Code`, two are updated and the method returns `true`.
            // It returns `false` only when no item passes.
            var validItems = instances.Where(x => Validate(x, out _, out _)).ToList();

            if (!validItems.Any()) return false;

            // The valid ids are split into chunks by `Split`, each chunk is loaded with one
            // `GetById` call, and the results are flattened into one list.
            var items = validItems.Select(x => x.Id).ToList().Split().SelectMany((chunkIds) =>
            {
                return _context.GetRepository<Employee>().GetById(chunkIds);
            }).ToList();

            foreach (var employee in items)
            {
                var entity = employee;
                // `SingleOrDefault` throws if two DTOs in the batch carry the same `Id`.
                var dto = validItems.SingleOrDefault(x => x.Id == employee.Id);
                if (dto != null)
                    UpdateFromEmployeeWithoutRelationsDTO(dto, ref entity);
            }

            _context.Commit();
            return true;
        }

        /// <summary>
        /// Overwrites every listed field with the DTO's value, including nulls. `Role`, `Comments`,
        /// `TerminatedReason`, `WorkSchedule`, `Clients` and `Permissions` are left untouched; the
        /// dedicated methods below handle those.
        /// </summary>
        private void UpdateFromEmployeeWithoutRelationsDTO(EmployeeWithoutRelationsDTO dto, ref Employee entity)
        {
            entity.Active = dto.Active;
            entity.Code = dto.Code;
            entity.LastName = dto.LastName;
            entity.FirstName = dto.FirstName;
            entity.MiddleName = dto.MiddleName;
            entity.Username = dto.Username;
            entity.NickName = dto.NickName;
            entity.Gender = dto.Gender;
            entity.Credentials = dto.Credentials;
            entity.Position = dto.Position;
            entity.BirthDate = dto.BirthDate;
            entity.Salary = dto.Salary;
            entity.RatePerHour = dto.RatePerHour;
            entity.AllowedOverTime = dto.AllowedOverTime;
            entity.LocationId = dto.LocationId;
            entity.DepartmentId = dto.DepartmentId;
            entity.Address = dto.Address;
            entity.CityId = dto.CityId;
            entity.ZipCodeId = dto.ZipCodeId;
            entity.ZipCodeExtra = dto.ZipCodeExtra;
            entity.Phone = dto.Phone;
            entity.Mobile = dto.Mobile;
            entity.Email = dto.Email;
            entity.MobileIMEI = dto.MobileIMEI;
            entity.StartedDate = dto.StartedDate;
            entity.TerminatedDate = dto.TerminatedDate;
        }

        IQueryable<EmployeeWithoutRelationsDTO> IBasicOperationService<EmployeeWithoutRelationsDTO>.GetAll()
        {
            // Unlike the public `GetAll`, callers going through this interface see only employees
            // whose `Role` is `PhlebotomistCourier`.
            return _context.GetRepository<Employee>().GetAll(true).Where(t => t.Role == UserRole.PhlebotomistCourier).ProjectTo<EmployeeWithoutRelationsDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(EmployeeWithoutRelationsDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<EmployeeWithoutRelationsDTO, bool>> duplicateExpression)
        {
            // A new validator is built on each call with unique constraints on `Code` and
            // `Username`. It checks the DTO against the stored employees and outputs its messages
            // and the expression used to find duplicates.
            var validator = new Validator<EmployeeWithoutRelationsDTO>();
            validator.AddUniqueConstraint(x => x.Code);
            validator.AddUniqueConstraint(x => x.Username);

            return validator.Validate(_context.GetRepository<Employee>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<Func<EmployeeWithoutRelationsDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<EmployeeWithoutRelationsDTO, bool>> duplicateExpression)
        {
            // Per-field checks accept every value: no messages, and a duplicate expression that
            // matches nothing.
            messages = new List<string>();
            duplicateExpression = (x => false);
            return true;
        }
        #endregion

        public bool CanBeInsertedUpdated(int maxAmount, int employeeId)
        {
            // Counts active `PhlebotomistCourier` employees other than `employeeId` and requires
            // that count to be below `maxAmount`. With `maxAmount` 5 and five active couriers,
            // editing one of them gives 4 < 5, which is `true`. Passing an id no employee has
            // gives 5 < 5, which is `false`.
            return _context.GetRepository<Employee>().GetActives().Where(x => x.Id != employeeId).Count(m => m.Role == UserRole.PhlebotomistCourier) < maxAmount;
        }

        public EmployeeCommentsDTO GetEmployeeComments(int employeeId)
        {
            var employee = _context.GetRepository<Employee>().GetById(employeeId);
            // A missing employee yields an empty DTO rather than null.
            if (employee == null)
                return new EmployeeCommentsDTO();
            return new EmployeeCommentsDTO
            {
                Comments = employee.Comments,
                TerminatedReason = employee.TerminatedReason,
            };
        }

        public void SetEmployeeComments(int employeeId, EmployeeCommentsDTO dto)
        {
            var employee = _context.GetRepository<Employee>().GetById(employeeId);
            // A missing employee is ignored and nothing is saved.
            if (employee == null)
                return;
            employee.Comments = dto.Comments;
            employee.TerminatedReason = dto.TerminatedReason;
            _context.Commit();
        }

        public IEnumerable<M2MClientEmployeeDTO> GetEmployeeClients(int employeeId)
        {
            var employee = _context.GetRepository<Employee>().GetById(employeeId);
            if (employee == null)
                return Enumerable.Empty<M2MClientEmployeeDTO>();
            // Maps the employee's existing client links, so the result reflects what is stored.
            return DataAccessMapper.Instance.Mapper.Map<IEnumerable<M2MClientEmployee>, IEnumerable<M2MClientEmployeeDTO>>(employee.Clients);
        }

        /// <summary>
        /// Diffs stored client ids against requested ones. For example, stored {1,2,3} and
        /// requested {2,3,4} give insert {4}, update sort on {2,3}, and delete {1}. A `ClientId`
        /// repeated in `clients` makes the later `Single` lookups throw.
        /// </summary>
        public void UpdateEmployeeClients(int employeeId, IEnumerable<M2MClientEmployeeDTO> clients)
        {
            var employee = _context.GetRepository<Employee>().GetById(employeeId);
            var clientsList = clients.ToList();
            var currentClientIds = employee.Clients.Select((M2MClientEmployee c) => c.ClientId).ToList();
            var newClientsIds = (from c in clientsList select c.ClientId).ToList();

            var toInsert = newClientsIds.Except(currentClientIds).ToList();
            var toUpdate = newClientsIds.Intersect(currentClientIds).ToList();
            var toDelete = currentClientIds.Except(newClientsIds).ToList();

            if (toDelete.Any())
            {
                // Deletes, inserts and sort updates each go through their own bulk call rather
                // than one `Commit`.
                var clientToDelete = employee.Clients.Where(t => toDelete.Contains(t.ClientId));
                _context.BulkDeleteMultiple(clientToDelete);
            }

            if (toInsert.Any())
            {
                // The `Select` is deferred, so each `Sort` lookup runs when `BulkInsertMultiple`
                // enumerates the sequence. New links start active with UTC timestamps.
                var clientsToInsert = toInsert.Select((clientInsertId) =>
                {
                    var sort = clientsList.Single(x => x.ClientId == clientInsertId).Sort;

                    return new M2MClientEmployee
                    {
                        Active = true,
                        CreatedDate = DateTime.UtcNow,
                        LastModifiedDate = DateTime.UtcNow,
                        ClientId = clientInsertId,
                        EmployeeId = employeeId,
                        Sort = sort
                    };
                });

                _context.BulkInsertMultiple(clientsToInsert);
            }

            if (toUpdate.Any())
            {
                // Materialised before the loop so the tracked link entities are modified directly,
                // then saved by `BulkCommit`.
                var clientToUpdate = employee.Clients.Where(t => toUpdate.Contains(t.ClientId)).ToList();

                foreach (var clientEmployee in clientToUpdate)
                {
                    var sortToUpdate = clientsList.Single(x => x.ClientId == clientEmployee.ClientId).Sort;
                    clientEmployee.Sort = sortToUpdate;
                }
                _context.BulkCommit();
            }
        }

        public DataTransferObjects.Common.TimeRangeDTO GetBusinessHours(int employeeId)
        {
            var employee = _context.GetRepository<Employee>().GetById(employeeId);
            // Maps the employee's `WorkSchedule` value to the DTO shape.
            return DataAccessMapper.Instance.Mapper.Map<Domain.Data.ComplexTypes.TimeRange, DataTransferObjects.Common.TimeRangeDTO>(employee.WorkSchedule);
        }

        public void SetBusinessHours(int employeeId, DataTransferObjects.Common.TimeRangeDTO dto)
        {
            var employee = _context.GetRepository<Employee>().GetById(employeeId);
            // The schedule is copied through a `ref` and assigned back, so the employee holds the
            // updated values whether `TimeRange` is a class or a struct.
            var ts = employee.WorkSchedule;
            UpdateTimeRange(dto, ref ts);
            employee.WorkSchedule = ts;
            _context.Commit();
        }

        /// <summary>
        /// Copies the enabled flag and the start and end values for each of the seven days.
        /// </summary>
        private void UpdateTimeRange(DataTransferObjects.Common.TimeRangeDTO timeSchedule, ref Domain.Data.ComplexTypes.TimeRange timeRange)
        {
            timeRange.Monday = timeSchedule.Monday;
            timeRange.MondayStart = timeSchedule.MondayStart;
            timeRange.MondayEnd = timeSchedule.MondayEnd;

            timeRange.Tuesday = timeSchedule.Tuesday;
            timeRange.TuesdayStart = timeSchedule.TuesdayStart;
            timeRange.TuesdayEnd = timeSchedule.TuesdayEnd;

            timeRange.Wednesday = timeSchedule.Wednesday;
            timeRange.WednesdayStart = timeSchedule.WednesdayStart;
            timeRange.WednesdayEnd = timeSchedule.WednesdayEnd;

            timeRange.Thursday = timeSchedule.Thursday;
            timeRange.ThursdayStart = timeSchedule.ThursdayStart;
            timeRange.ThursdayEnd = timeSchedule.ThursdayEnd;

            timeRange.Friday = timeSchedule.Friday;
            timeRange.FridayStart = timeSchedule.FridayStart;
            timeRange.FridayEnd = timeSchedule.FridayEnd;

            timeRange.Saturday = timeSchedule.Saturday;
            timeRange.SaturdayStart = timeSchedule.SaturdayStart;
            timeRange.SaturdayEnd = timeSchedule.SaturdayEnd;

            timeRange.Sunday = timeSchedule.Sunday;
            timeRange.SundayStart = timeSchedule.SundayStart;
            timeRange.SundayEnd = timeSchedule.SundayEnd;
        }

        public EmployeeWithPermissionsDTO GetEmployeeWithPermissionsById(int employeeId)
        {
            var entity = _context.GetRepository<Employee>().GetById(employeeId);
            return DataAccessMapper.Instance.Mapper.Map<Employee, EmployeeWithPermissionsDTO>(entity);
        }

        public void SaveEmployeePermissions(int employeeId, IEnumerable<DataTransferObjects.Security.PermissionDTO> dtos)
        {
            var employee = _context.GetRepository<Employee>().GetById(employeeId);
            if (employee == null)
                return;
            // `ToList` takes a snapshot so deleting does not change the collection being
            // enumerated. All stored permissions are removed and the mapped ones are added, which
            // replaces the whole set in one `Commit`.
            foreach (var permission in employee.Permissions.ToList())
            {
                _context.Delete(permission);
            }

            foreach (var permission in DataAccessMapper.Instance.Mapper.Map<IEnumerable<DataTransferObjects.Security.PermissionDTO>, IEnumerable<Domain.Data.Entities.System.Permission>>(dtos))
            {
                employee.Permissions.Add(permission);
            }

            _context.Commit();
        }
        #endregion

        public void Dispose()
        {
            // Null-conditional, so calling `Dispose` never throws on a missing unit of work.
            _context?.Dispose();
        }
        /// <summary>
        /// The grids read EmployeeDto through GetAll only; this service adds, edits and validates none.
        /// </summary>
        bool IBasicOperationService<EmployeeDto>.Add(EmployeeDto instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<EmployeeDto>.Edit(EmployeeDto instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<EmployeeDto>.Edit(global::System.Collections.Generic.IEnumerable<EmployeeDto> instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<EmployeeDto>.Validate(EmployeeDto entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<EmployeeDto, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<EmployeeDto>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<EmployeeDto, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<EmployeeDto, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
    }
}
