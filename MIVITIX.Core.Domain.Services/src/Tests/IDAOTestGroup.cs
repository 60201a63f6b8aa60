/*
 * Declares test group access: DTO and entity queries, group order, member tests and a comment per
 * group, a count of one group's tests, and the highest ordinal number.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Tests
{
    public interface IDAOTestGroup : IDAO<TestGroup>
    {
        /// <summary>
        /// In this contract GetAllEntities returns DTOs while GetAll returns entities.
        /// </summary>
        IQueryable<TestGroupDTO> GetAllEntities();
        IQueryable<TestGroup> GetAll();
        void UpdateOrderTestGroup(IEnumerable<TestGroupDTO> testGroup);
        IEnumerable<int> GetTestIds(int Id);
        void UpdateTestGroupTest(int id, IEnumerable<TestGroupTestDTO> tests);
        IEnumerable<TestGroupTestDTO> GetTestGroupTest(int id);
        void UpdateComments(int id, string comment);
        string GetCommentById(int id);
        int GetTestCount(int id);
        /// <summary>
        /// Takes no id, so the result is one value across all groups.
        /// </summary>
        int GetMaxOrdinarNumber();
        IQueryable<TestGroupDTO> GetActivesEntities();
    }
}
