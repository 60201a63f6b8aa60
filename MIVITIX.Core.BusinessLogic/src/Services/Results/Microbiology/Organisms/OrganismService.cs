/*
 * Serves organism reads and antibiotic-group assignment by forwarding each call to a DAOOrganism.
 * The constructor creates that DAO, this object owns it, and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Organisms;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms
{
    /// <summary>
    /// The Obsolete attribute with its message flags any code still using this type. The
    /// IOrganismService contract stays in place, so existing callers keep working.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class OrganismService : IOrganismService
    {
        private readonly IDAOOrganism _dao;

        public OrganismService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOOrganism(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao.Dispose();
        }

        public IQueryable<OrganismDTO> GetAll()
        {
            return _dao.GetAllOrganism();
        }

        public IQueryable<OrganismDTO> GetActives()
        {
            return _dao.GetActivesOrganism();
        }

        public OrganismDTO GetById(int organismId)
        {
            return _dao.GetOrganismById(organismId);
        }

        /// <summary>
        /// Returns the DAO's bool unchanged; what true or false means is decided there.
        /// </summary>
        public bool UpdateAntibioticGroups(IEnumerable<int> antibioticGroupIds, int organismId)
        {
            return _dao.UpdateAntibioticGroup(antibioticGroupIds, organismId);
        }
    }
}
