/*
 * Exposes reference-lab data through IReferenceLabService by passing every call straight to one
 * DAOReferenceLab, built in the constructor from the connection string and SQL configuration. No
 * method adds logic of its own: reads return the DAO's query or id lists as they are, and the
 * setters and Update methods forward the lab id with the new values. Dispose releases that DAO, so
 * results should be used before the service is disposed.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.ReferenceLab;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs
{
    public class ReferenceLabService : IReferenceLabService
    {
        /// <summary>
        /// One DAO is created per service and shared by all calls, and Dispose is its only release
        /// point.
        /// </summary>
        private readonly IDAOReferenceLab _dao;

        public ReferenceLabService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOReferenceLab(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<ReferenceLaboratory> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public IQueryable<ReferenceLabDTO> GetActives()
        {
            // The null-conditional call gives null instead of an exception when no DAO is present.
            return _dao?.GetActiveReferenceLab();
        }

        public IEnumerable<int> GetContacts(int id)
        {
            return _dao.GetContacts(id);
        }

        public IEnumerable<int> GetPathologists(int id)
        {
            return _dao.GetPathologists(id);
        }

        public IEnumerable<int> GetPhysicians(int id)
        {
            return _dao.GetPhysicians(id);
        }

        public string GetComments(int id)
        {
            return _dao.GetComments(id);
        }

        public byte[] GetLogo(int id)
        {
            return _dao.GetLogo(id);
        }

        public void SetComments(int id, string comment)
        {
            _dao.SetComments(id, comment);
        }

        /// <summary>
        /// The whole id list goes to the DAO in one call, and the DAO decides how the existing
        /// links are replaced.
        /// </summary>
        public void UpdateContacts(int id, IEnumerable<int> contactIds)
        {
            _dao.UpdateContacts(id, contactIds);
        }

        public void UpdatePathologist(int id, IEnumerable<int> physicianIds)
        {
            _dao.UpdatePathologist(id, physicianIds);
        }

        public void UpdatePhysician(int id, IEnumerable<int> physicianIds)
        {
            _dao.UpdatePhysician(id, physicianIds);
        }
    }
}
