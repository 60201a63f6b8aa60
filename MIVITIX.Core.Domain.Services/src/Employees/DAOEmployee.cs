/*
 * Provides Employee data access on top of the generic DAO base. It returns the base GetAll and
 * GetActives queries either as raw entities or reshaped into DTOs. Two static projection functions
 * define the DTO shapes, and each query method applies one of them to a base query. Results stay
 * deferred IQueryables until the caller enumerates them.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

namespace MIVITIX.Core.Domain.Services.Employees
{
    public class DAOEmployee : DAO<Employee>, IDAOEmployee
    {
        #region #CTOR ---*---

        /// <summary>
        /// Reuses a caller's EfUnitOfWork, while the other constructor hands a connection string
        /// and configuration to the base.
        /// </summary>
        public DAOEmployee(EfUnitOfWork context) : base(context)
        {
        }

        public DAOEmployee(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        #endregion

        /// <summary>
        /// Returns a function so the projection can be composed onto any Employee query and still
        /// run as SQL.
        /// </summary>
        public static
            System.Func<IQueryable<Employee>, IQueryable<EmployeeOrderRequisitionDTO>>
            ProjectionPatientOrderRequisitionDTO()
        {
            return
                item => item.Select(
                    l => new EmployeeOrderRequisitionDTO
                    {
                        Id = l.Id,
                        Active = l.Active,
                        Code = l.Code,
                        LastName = l.LastName,
                        FirstName = l.FirstName,
                        FullName = l.LastName + ", " + l.FirstName
                    });
        }

        public IQueryable<Employee> GetAllEmployeeEntities()
        {
            // Returns full Employee entities without a projection, so callers can still filter or
            // include related data before running the query.
            return GetAll();
        }

        public IQueryable<EmployeeOrderRequisitionDTO> GetAllEmployeeForOrderRequisition()
        {
            // Uses GetAll rather than GetActives, and each DTO carries Active so callers can tell
            // rows apart.
            return ProjectionPatientOrderRequisitionDTO()(GetAll());
        }

        public IQueryable<EmployeeDto> GetAllEmployees()
        {
            return Projection()(GetAll());
        }

        /// <summary>
        /// Same projection as GetAllEmployees, limited to the rows GetActives returns.
        /// </summary>
        public IQueryable<EmployeeDto> GetActiveEmployees()
        {
            return Projection()(GetActives());
        }

        /// <summary>
        /// Carries Username for screens; unlike the order requisition shape it has no FullName.
        /// </summary>
        public static System.Func<IQueryable<Employee>, IQueryable<EmployeeDto>> Projection()
        {
            return item => item.Select(
                l => new EmployeeDto
                {
                    Code = l.Code,
                    Id = l.Id,
                    LastName = l.LastName,
                    FirstName = l.FirstName,
                    Username = l.Username,
                    Active = l.Active
                });
        }
    }
}
