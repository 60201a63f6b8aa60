/*
 * Passes calls about CPT code and organism links straight to a DAO, adding no logic of its own.
 * The service builds that DAO from the connection string and configuration and disposes it in its
 * own Dispose.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes
{
    public class M2MBillingCptCodeOrganismService : IM2MBillingCptCodeOrganismService
    {
        private readonly IDAOM2MBillingCptCodeOrganism _dao;

        public M2MBillingCptCodeOrganismService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOM2MBillingCptCodeOrganism(connectionString, configuration);
        }

        public IQueryable<M2MBillingCptCodeOrganism> GetAll()
        {
            // Passes false to the DAO's GetAll and returns entities rather than DTOs.
            return _dao.GetAll(false);
        }

        public IQueryable<M2MBillingCptCodeOrganism> GetActives()
        {
            return _dao.GetActives();
        }

        public IEnumerable<M2MBillingCptCodeOrganismDTO> GetAllByOrganismId(int organismId)
        {
            return _dao.GetByOrganismId(organismId);
        }

        public bool Update(IEnumerable<M2MBillingCptCodeOrganismDTO> cptCodes, int organismId)
        {
            // Hands the whole set for organismId to the DAO and returns the DAO's result
            // unchanged.
            return _dao.UpdateM2MBillingCptCodeOrganism(cptCodes, organismId);
        }

        //Dispose method
        public void Dispose()
        {
            _dao?.Dispose();
        }
    }
}
