/*
 * Gives access to billing sensitivities through IDAO<BillingSensitivity> and IDisposable.
 * Alongside entity and DTO queries, it reads and updates the links between sensitivities and
 * antibiotic groups from both sides, and it reads sensitivities for an order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOSensitivity : IDAO<BillingSensitivity>, IDisposable
    {
        IQueryable<BillingSensitivity> GetAllSensitivitiesEntities();

        IQueryable<SensitivityDTO> GetAllSensitivities();

        IQueryable<SensitivityDTO> GetActivesSensitivities();

        SensitivityDTO GetByIdSensitivity(int id);

        int InsertSensitivity(SensitivityDTO sensitivityProjection);

        SensitivityDTO UpdateSensitivity(SensitivityDTO sensitivityProjection);

        IEnumerable<SensitivityDTO> GetAllSensitivitiesByAntibioticGroupId(int antibioticGroupId);

        /// <summary>
        /// The two link updates mirror each other. One takes a group id with sensitivity ids, the
        /// other a sensitivity id with group ids, both pass the ids as int arrays, and both return
        /// bool.
        /// </summary>
        bool UpdateSensitivitiesForAntibioticGroupById(int antibioticGroupId, int[] sensitivityIds);

        IEnumerable<AntibioticGroupDTO> GetAllAntibioticGroupBySensitivitiesId(int sensitivityId);

        bool UpdateAntibioticGroups(int sensitivityId, int[] antibioticGroupIds);

        IEnumerable<SensitivityOrganismTestDTO> GetSensitivityOrganismTestByOrderId(int orderId, List<int> testIds);

        IEnumerable<SensitivityDTO> GetSensitivityByOrderId(int orderId);
    }
}
