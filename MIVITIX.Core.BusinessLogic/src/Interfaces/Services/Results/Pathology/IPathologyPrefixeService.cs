/*
 * Extends the generic IService for PathologyPrefixDTO and ICommentHandler with a composable
 * PathologyPrefix entity query and with handling of the tests linked to a prefix. It lists the
 * candidate tests, reads a prefix's linked test ids and their count, and updates that set from a
 * list of ids.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using System.Linq;


namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology
{
    public interface IPathologyPrefixeService : IService<PathologyPrefixDTO>, IDisposable, ICommentHandler
    {
        IQueryable<PathologyPrefix> GetAllEntities();

        IList<TestBasicDTO> GetTests();

        IList<int> GetTestIds(int id);

        void UpdateTests(int id, IList<int> dtoTestIds);

        int GetTestCount(int id);
    }
}
