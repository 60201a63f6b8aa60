/*
 * Reads Procedure records through a unit of work taken from the global SQL provider service and
 * turns each into a TestPanel holding only Id, Active, Code and Name. The unit of work is created
 * together with the instance and is shared by all three query methods. Dispose releases it.
 */
using System;
using MIVITIX.Core.Domain.Data;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System.Linq.Expressions;
using System.Linq;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;

namespace App.Billing
{
    [Obsolete("This wont be used anymore.")]
    internal class ProcedureQueryService : IDisposable
    {
        // Private Fields
        private readonly IUnitOfWork _unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();

        // Constructor
        public ProcedureQueryService()
        {

        }

        // Public Methods

        public IQueryable<TestPanel> GetActiveProcedures()
        {
            // Select on the queryable is deferred, so each TestPanel is built only when the caller
            // enumerates the result.
            return _unitOfWork.GetRepository<Procedure>().GetActives().Select(x => new TestPanel()
            { 
                Id = x.Id,
                Active = x.Active,
                Code = x.Code,
                Name = x.Name,
            });
        }

        public TestPanel GetProcedureById(int id)
        {
            var loadedProcedure = _unitOfWork.GetRepository<Procedure>().GetById(id);
            // Copies the same four fields as the list methods.
            return new TestPanel() 
            { 
                Id = loadedProcedure.Id,
                Active = loadedProcedure.Active,
                Code = loadedProcedure.Code,
                Name = loadedProcedure.Name,
            };    
        }

        public IQueryable<TestPanel> GetAllProcedures()
        {
            // Differs from GetActiveProcedures only in calling GetAll with true instead of
            // GetActives.
            return _unitOfWork.GetRepository<Procedure>().GetAll(true).Select(x => new TestPanel()
            { 
                Id = x.Id,
                Active = x.Active,
                Code = x.Code,
                Name = x.Name,
            });
        }

        public void Dispose()
        {
            // The null-conditional call skips disposal when no unit of work is held.
            _unitOfWork?.Dispose();
        }
    }
}
