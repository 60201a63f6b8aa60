/*
 * Declares a disposable test-group service that extends the generic TestGroupDTO service with
 * entity queries, per-group test membership, comments, test counts and an ordering value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using DTO = MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests
{

    public interface ITestGroupService : IService<DTO.TestGroupDTO>, IDisposable
    {
        /// <summary>
        /// Returns domain TestGroup entities rather than DTOs, as an IQueryable, so callers can
        /// keep adding filters before the query runs.
        /// </summary>
        IQueryable<TestGroup> GetAllEntities();
        void UpdateOrderTestGroup(IEnumerable<DTO.TestGroupDTO> testGroup);
        IEnumerable<int> GetTestIds(int Id);
        void UpdateTestGroupTest(int id, IEnumerable<DTO.TestGroupTestDTO> tests);
        IEnumerable<DTO.TestGroupTestDTO> GetTestGroupTest(int id);
        void UpdateComments(int id, string comment);
        string GetCommentById(int id);
        int GetTestCount(int id);
        int GetMaxOrdinarNumber();
    }
}
