/*
 * Serves microbiology sensitivity master data for billing. Most calls go to a DAOSensitivity, and
 * a DAOCptCode is used only to resolve a sensitivity's billing CPT code. Reads and writes return
 * DAO results unchanged. The antibiotic-group methods read and update the links between
 * sensitivities and antibiotic groups from either side, by group id or by sensitivity id. Dispose
 * releases the sensitivity DAO.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class SensitivityService : ISensitivityService
    {
        #region Private Members

        private readonly IDAOSensitivity _daoSensitivity;
        /// <summary>
        /// Used only by GetCptCodeBySensitivityId.
        /// </summary>
        private readonly IDAOCptCode _daoCptCode;

        #endregion

        #region Constructor

        public SensitivityService(string connectionString, SqlConfiguration configuration)
        {
            _daoSensitivity = new DAOSensitivity(connectionString, configuration);
            _daoCptCode = new DAOCptCode(connectionString, configuration);
        }

        #endregion

        #region Public Methods

        public IQueryable<BillingSensitivity> GetAllEntities()
        {
            return _daoSensitivity.GetAllSensitivitiesEntities();
        }

        public IQueryable<SensitivityDTO> GetActives()
        {
            return _daoSensitivity.GetActivesSensitivities();
        }

        public IQueryable<SensitivityDTO> GetAll()
        {
            return _daoSensitivity.GetAllSensitivities();
        }

        public SensitivityDTO GetById(int id)
        {
            return _daoSensitivity.GetByIdSensitivity(id);
        }

        public int Insert(SensitivityDTO sensitivityProjection)
        {
            return _daoSensitivity.InsertSensitivity(sensitivityProjection);
        }

        public SensitivityDTO Update(SensitivityDTO sensitivityProjection)
        {
            return _daoSensitivity.UpdateSensitivity(sensitivityProjection);
        }

        public CptCodeDTO GetCptCodeBySensitivityId(int id)
        {
            // Two lookups: the sensitivity is loaded first, and then its optional BillingCptCodeId
            // selects the CPT code.
            SensitivityDTO sensitivityDto = _daoSensitivity.GetByIdSensitivity(id);
            // A sensitivity whose BillingCptCodeId is null yields null without querying the CPT
            // DAO; one with BillingCptCodeId 42 returns GetByIdCptCode(42).
            if (!sensitivityDto.BillingCptCodeId.HasValue)
            {
                return null;
            }
            return _daoCptCode.GetByIdCptCode(sensitivityDto.BillingCptCodeId.Value);
        }

        public void Dispose()
        {
            _daoSensitivity?.Dispose();
        }

        /// <summary>
        /// Static access to the DAO's entity-to-DTO mapping for BillingSensitivity queries.
        /// </summary>
        public static Func<IQueryable<BillingSensitivity>, IQueryable<SensitivityDTO>> Projection()
        {
            return DAOSensitivity.Projection();
        }

        public IEnumerable<SensitivityDTO> GetAllSensitivitiesByAntibioticGroupId(int antibioticGroupId)
        {
            return _daoSensitivity.GetAllSensitivitiesByAntibioticGroupId(antibioticGroupId);
        }

        /// <summary>
        /// Works from the group side: the array carries sensitivity ids for one antibiotic group,
        /// and the DAO's bool is passed back as it is.
        /// </summary>
        public bool UpdateSensitivitiesForAntibioticGroupById(int antibioticGroupId, int[] sensitivityIds)
        {
            return _daoSensitivity.UpdateSensitivitiesForAntibioticGroupById(antibioticGroupId, sensitivityIds);
        }

        public IEnumerable<AntibioticGroupDTO> GetAllAntibioticGroupBySensitivitiesId(int sensitivityId)
        {
            return _daoSensitivity.GetAllAntibioticGroupBySensitivitiesId(sensitivityId);
        }

        /// <summary>
        /// Mirror of UpdateSensitivitiesForAntibioticGroupById from the sensitivity side, taking
        /// antibiotic group ids for one sensitivity.
        /// </summary>
        public bool UpdateAntibioticGroups(int sensitivityId, int[] antibioticGroupIds)
        {
            return _daoSensitivity.UpdateAntibioticGroups(sensitivityId, antibioticGroupIds);
        }
        #endregion
    }
}
