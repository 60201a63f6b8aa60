/*
 * Declares data access for medications: lookups by code or id, entity and DTO queries, and three
 * id lists per medication for anticipated positives, associated medications and confirmatory
 * tests. UpdateRelations takes three id sequences in one call, test ids, confirmatory test ids and
 * medication ids. Comments travel inside MedicationDTO rather than as a plain string.
 */
namespace MIVITIX.Core.Domain.Services.Medications
{
    using System.Collections.Generic;
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
    using MIVITIX.Core.DataTransferObjects.Common.Medications;

    public interface IDAOMedication : IDAO<Medication>
    {
        MedicationDTO GetByCode(string medicationCode);

        IQueryable<Medication> GetAllMedicationEntities();

        IQueryable<MedicationDTO> GetAllMedications();

        IQueryable<MedicationDTO> GetActiveMedications();

        MedicationDTO GetByIdMedication(int id);

        IEnumerable<int> GetAnticipatedPositives(int id);

        IEnumerable<int> GetAssociatedMedications(int id);

        IEnumerable<int> GetConfirmatoryTests(int id);

        MedicationDTO GetComments(int id);

        void SetComments(MedicationDTO dto);

        void UpdateRelations(int id, IEnumerable<int> testIds, IEnumerable<int> confirmatoryTestIds, IEnumerable<int> medicationIds);
    }
}
