/*
 * Declares data access for label test groups: raw entity queries, an update linking a group id to
 * a sequence of foreign ids, and a lookup returning label DTOs for a list of test ids.
 */
namespace MIVITIX.Core.Domain.Services.LabelTestGroups
{
    using System.Collections.Generic;
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
    using MIVITIX.Core.DataTransferObjects.Common.Labels;

    public interface IDAOLabelTestGroup : IDAO<LabelTestGroup>
    {
        IQueryable<LabelTestGroup> GetAllLabelTestGroupEntities();

        void UpdateLabelTestGroupTests(int entityId, IEnumerable<int> foreignIds);

        IEnumerable<LabelDTO> GetByTest(List<int> testIds);
    }
}
