/*
 * Declares access to test-to-test links stored as M2MTestTest. The links can be read in both
 * directions (owners and children), replaced from either side, and active status can be set upward
 * through ancestors or downward through children.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Services.Tests
{
    public interface IDAOTestTest : IDAO<M2MTestTest>
    {
        IEnumerable<TestTestDTO> GetOwners(int testId);
        IEnumerable<TestTestDTO> GetChildren(int testId);
        void UpdateTestChildren(int panelTestId, IEnumerable<TestTestDTO> childrenList);
        void UpdateTestOwners(int childId, IEnumerable<TestTestDTO> owners);
        void UpdateStatusInAncestors(int testId, bool active);
        void UpdateStatusForChildren(int panelId, bool active);
    }
}
