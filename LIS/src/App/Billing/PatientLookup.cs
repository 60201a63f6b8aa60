/*
 * Reads patients through a per-instance unit of work, created at construction and released in
 * Dispose, as PatientDto records carrying Id, Active, Code, FirstName and LastName. Both list
 * methods run the repository query through one static projection; the by-id method copies the same
 * fields itself.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace App.Billing
{
    [Obsolete("This wont be used anymore.")]
    internal class PatientLookup : IDisposable
    {
        private IUnitOfWork uow = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create();

        public IQueryable<PatientDto> GetAllPatients()
        {
            // GetAll is passed false as it stands, and the projection is applied to whatever query
            // the repository returns.
            return GetPatientSelector()(uow.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient>().GetAll(false));
        }

        public IQueryable<PatientDto> GetActivePatients()
        {
            return GetPatientSelector()(uow.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient>().GetActives());
        }

        public PatientDto GetPatientById(int id)
        {
            var patient = uow.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient>().GetById(id);

            // Throws NullReferenceException if GetById returns null.
            return new PatientDto { Id = patient.Id, Active = patient.Active, Code = patient.Code, FirstName = patient.FirstName, LastName = patient.LastName };
        }

        public static Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient>, IQueryable<PatientDto>> GetPatientSelector()
        {
            return q =>
                q.Select(m => new PatientDto { Id = m.Id, Code = m.Code, FirstName = m.FirstName, LastName = m.LastName, Active = m.Active });
        }

        public void Dispose()
        {
            // The null-conditional call skips disposal when Create returned null.
            uow?.Dispose();
        }
    }
}
