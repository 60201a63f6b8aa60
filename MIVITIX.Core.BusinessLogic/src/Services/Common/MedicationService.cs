/*
 * Forwards medication reads and updates to one DAO created per instance from a connection string
 * and SQL configuration. It covers DTO queries of all or active medications, lookups by id or
 * code, the linked ids of related tests and medications, and reading and writing comments.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Services.Medications;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Common
{
    /// <summary>
    /// The Obsolete attribute makes the compiler warn wherever this class is used, but it does not
    /// stop the build.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class MedicationService : IMedicationService
    {
        private readonly IDAOMedication _dao;

        public MedicationService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOMedication(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<MedicationDTO> GetActives()
        {
            return _dao.GetActiveMedications();
        }

        public IQueryable<MedicationDTO> GetAll() => _dao.GetAllMedications();

        public MedicationDTO GetById(int id) => _dao.GetByIdMedication(id);

        public MedicationDTO GetByCode(string medicationCode) => _dao.GetByCode(medicationCode);

        public IQueryable<Medication> GetAllEntities() => _dao.GetAllMedicationEntities();

        public IEnumerable<int> GetAnticipatedPositives(int id) => _dao.GetAnticipatedPositives(id);

        public IEnumerable<int> GetAssociatedMedications(int id) => _dao.GetAssociatedMedications(id);

        public IEnumerable<int> GetConfirmatoryTests(int id) => _dao.GetConfirmatoryTests(id);

        /// <summary>
        /// Comments are read back as a whole MedicationDTO and written from one through
        /// SetComments.
        /// </summary>
        public MedicationDTO GetComments(int id) => _dao.GetComments(id);

        public void SetComments(MedicationDTO dto) => _dao.SetComments(dto);

        /// <summary>
        /// testIds, confirmatoryTestIds and medicationIds go to the DAO together, in one call, for
        /// the medication with this id.
        /// </summary>
        public void UpdateRelations(int id, IEnumerable<int> testIds, IEnumerable<int> confirmatoryTestIds,
            IEnumerable<int> medicationIds) =>
            _dao.UpdateRelations(id, testIds, confirmatoryTestIds, medicationIds);

    }
}
