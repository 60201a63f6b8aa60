/*
 * Sensitivity master data with queries, get, update, insert and lookup of its CptCode. It also
 * maintains the link between sensitivities and antibiotic groups, which can be edited and read
 * from either side.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface ISensitivityService : IService<SensitivityDTO>, IDisposable
    {
        IQueryable<BillingSensitivity> GetAllEntities();
        SensitivityDTO GetById(int id);
        SensitivityDTO Update(SensitivityDTO sensitivityProjection);
        CptCodeDTO GetCptCodeBySensitivityId(int id);
        int Insert(SensitivityDTO sensitivityProjection);
        /// <summary>
        /// Takes the whole array of group ids for one sensitivity and reports the outcome as a
        /// bool.
        /// </summary>
        bool UpdateAntibioticGroups(int sensitivityId, int[] antibioticGroupIds);
        IEnumerable<AntibioticGroupDTO> GetAllAntibioticGroupBySensitivitiesId(int sensitivityId);
        /// <summary>
        /// Mirror of UpdateAntibioticGroups, keyed by one antibiotic group and taking an array of
        /// sensitivity ids.
        /// </summary>
        bool UpdateSensitivitiesForAntibioticGroupById(int antibioticGroupId, int[] sensitivityIds);
        IEnumerable<SensitivityDTO> GetAllSensitivitiesByAntibioticGroupId(int antibioticGroupId);
    }
}
