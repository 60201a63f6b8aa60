/*
 * Declares test master file access: test queries in several DTO shapes, narrowed by active status,
 * by child inclusion or to toxicology tests. It also covers lookups by id or by code, comments
 * kept as a string-to-string dictionary, and reading and replacing a panel's child test ids.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Tests
{
    public interface IDAOTest : IDAO<Test>
    {
        IQueryable<TestMasterFileDTO> GetAllTests();
        IQueryable<TestMasterFileDTO> GetActiveTests();
        IEnumerable<TestOrderRequisitionDTO> GetActiveOrderRequisitionTests();
        IQueryable<TestDTO> GetActiveTestDto();
        IQueryable<TestDTO> GetActiveTestDtoByIds(IEnumerable<int> testIds);
        IQueryable<TestOrderRequisitionDTO> GetAllOrderRequisitionTests();
        IQueryable<TestOrderRequisitionDTO> GetAllOrderRequisitionTestsWithChild();
        IQueryable<TestOrderRequisitionDTO> GetActiveOrderRequisitionTestsWithChild();
        TestOrderRequisitionDTO GetOrderRequisitionTestById(int testId);
        IQueryable<TestDTO> GetAllToxicologyTests();
        /// <summary>
        /// The name reads like a yes/no check, but it returns a sequence of ints, so callers
        /// inspect the sequence, for example with Any.
        /// </summary>
        IEnumerable<int> IsCodeExisting(string testCode);
        /// <summary>
        /// Comments go in and come out as a Dictionary&lt;string, string&gt;, so each comment is
        /// addressed by a string key.
        /// </summary>
        void SetTestComments(int testId, Dictionary<string, string> comments);
        Dictionary<string, string> GetTestComments(int testId);
        IEnumerable<TestBasicDTO> GetTestBasicByCode(string code);
        TestBasicDTO GetTestBasicById(int testId);
        void Update(TestMasterFileDTO dto);
        IEnumerable<int> GetTestChildren(int testId);
        void UpdateTestChildren(int panelTestId, IEnumerable<int> childrenIds);
        IEnumerable<TestBasicDTO> GetAllTestBasic(); 
        /// <summary>
        /// Has the same signature as GetTestChildren, so only the set of child ids it returns tells
        /// them apart.
        /// </summary>
        IEnumerable<int>GetFirstTestChildren(int testId);
    }
}
