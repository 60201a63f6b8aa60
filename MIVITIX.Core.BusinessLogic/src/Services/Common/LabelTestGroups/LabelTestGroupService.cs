/*
 * Gives access to label test groups through a DAOLabelTestGroup that the service creates and
 * disposes. It returns the groups as entities, looks up labels for a list of test ids, and updates
 * the tests linked to a group, each through a direct call to the DAO.
 */
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.LabelTestGroups;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.LabelTestGroups;
namespace MIVITIX.Core.BusinessLogic.Services.Common.LabelTestGroups
{
    public class LabelTestGroupService : ILabelTestGroupService
    {
        readonly IDAOLabelTestGroup _dao;

        public LabelTestGroupService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOLabelTestGroup(connectionString, configuration);
        }

        public IQueryable<LabelTestGroup> GetAllEntities()
        {
            return _dao?.GetAllLabelTestGroupEntities();
        }
        /// <summary>
        /// Takes test ids and returns LabelDTO items, not groups, and the DAO decides which labels
        /// belong to those tests.
        /// </summary>
        public IEnumerable<LabelDTO> GetByTest(List<int> testIds)
        {
            return _dao.GetByTest(testIds);
        }

        public void Dispose() => _dao?.Dispose();
        /// <summary>
        /// entityId names the label test group, and foreignIds are the tests passed to the DAO for
        /// that group.
        /// </summary>
        public void UpdateLabelTestGroupTests(int entityId, IEnumerable<int> foreignIds) => _dao?.UpdateLabelTestGroupTests(entityId, foreignIds);
    }
}
