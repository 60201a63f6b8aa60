/*
 * Reads test groups as entities or as TestGroupDTO projections, and writes back their ordering,
 * their member tests and their description. Every method works through the unit of work `_context`
 * inherited from the base DAO, so all reads and writes share one context. The write paths stage
 * entities with `_context.Update` and then call `BulkCommit(true)`. `UpdateTestGroupTest` commits
 * membership changes first and only afterwards sends the Sort values of retained tests through
 * `BulkUpdate`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using TestGroup = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.TestGroup;
using MIVITIX.Core.Domain.Data.Entities;
using Z.EntityFramework.Extensions;

namespace MIVITIX.Core.Domain.Services.Tests
{
    /// <summary>
    /// TestGroup Entity 管理類別
    /// </summary>
    public class DAOTestGroup : DAO<TestGroup>, IDAOTestGroup
    {
        /// <summary>
        /// TestGroup Entity 管理類別
        /// </summary>
        /// <param name="connectionString">連線字串</param>
        /// <param name="configuration">oledb組態設定</param>
        public DAOTestGroup(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// TestGroup Entity 管理類別
        /// </summary>
        /// <param name="context">資料庫操作類別</param>
        public DAOTestGroup(EfUnitOfWork context) : base(context)
        {
        }

        /// <summary>
        /// 取得所有處於啟用狀態的檢驗群組
        /// </summary>
        /// <returns></returns>
        public IQueryable<TestGroupDTO> GetActivesEntities()
        {
            var testGroup = GetActives();
            // Projection only composes a Select onto the query, so nothing runs until the caller
            // enumerates the result.
            return Projection().Invoke(testGroup);
        }

        /// <summary>
        /// 取得所有檢驗群組
        /// </summary>
        /// <returns></returns>
        public IQueryable<TestGroupDTO> GetAllEntities()
        {
            return Projection().Invoke(GetAll());
        }

        /// <summary>
        /// 取得所有檢驗群組
        /// </summary>
        /// <returns>IQueryable 查詢</returns>
        public IQueryable<TestGroup> GetAll()
        {
            // Delegates to the base overload with false, so every GetAll call in this class builds
            // the same query.
            return GetAll(false);
        }

        /// <summary>
        /// 更新檢驗群組排列順序
        /// </summary>
        /// <param name="testGroup"></param>
        public void UpdateOrderTestGroup(IEnumerable<TestGroupDTO> testGroup)
        {
            // The ids are materialized into a list so that Contains can be turned into part of the
            // database query. DTO ids that match no stored group are skipped without error.
            var dtoTestIds = testGroup.Select(x => x.Id).ToList();

            /*    更新資料庫排列順序    */
            var testGroups = GetAll().Where(t => dtoTestIds.Contains(t.Id)).ToArray();
            foreach (TestGroup item in testGroups)
            {
                // Single throws if two DTOs carry the same Id. For example, a DTO {Id 5,
                // OrdinarNumber 3} sets group 5's OrdinalNumber to 3.
                var temp = testGroup.Single(x => x.Id == item.Id);
                item.OrdinalNumber = temp.OrdinarNumber;
                _context.Update(item);
            }

            /*    寫入    */
            _context.BulkCommit(true);
        }

        /// <summary>
        /// 取得檢驗群組的所有檢驗項目Id
        /// </summary>
        /// <param name="Id">檢驗群組唯一值</param>
        /// <returns>IEnumerable 列舉</returns>
        public IEnumerable<int> GetTestIds(int Id)
        {
            // Queries the TestGroup repository directly and executes at once through ToArray. An
            // unknown group id yields an empty array.
            return _context.GetRepository<TestGroup>().GetAll(false).Where(t => t.Id == Id)
                .SelectMany(t => t.Tests)
                .Select(t => t.Id).ToArray();
        }

        /// <summary>
        /// 更新檢驗群組所有檢驗項目
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tests"></param>
        public void UpdateTestGroupTest(int id, IEnumerable<TestGroupTestDTO> tests)
        {
            // Materializes the input once, so the several later scans do not re-enumerate the
            // caller's sequence.
            var testGroupTestDtos = tests as TestGroupTestDTO[] ?? tests.ToArray();
            var dtoTestIds = testGroupTestDtos.Select(t => t.Id).ToArray();

            /*    取得資料庫內群組資訊    */
            TestGroup testGroup = GetById(id);
            // The DAOTest shares this context, so the tests it loads are tracked in the same unit
            // of work as testGroup.
            DAOTest daoTest = new DAOTest(_context);

            /*    取得兩方都存在的清單項目    */
            var intersectTests = testGroup.Tests.Where(x => dtoTestIds.Contains(x.Id)).ToList();

            /*    刪除項目清單    */
            var islandTests = testGroup.Tests.Except(intersectTests).ToList();
            // Trace: if the group holds tests 1, 2 and 3 and the DTOs list 2, 3 and 4, then test 1
            // is removed here and test 4 is added below. The loop walks the separate islandTests
            // list, because removing from testGroup.Tests while enumerating it would throw.
            foreach (Data.Entities.OrderEntry.Tests.Test test in islandTests)
            {
                testGroup.Tests.Remove(test);
            }

            /*    從資料庫中取得新增項目    */
            var intersectTestIds = dtoTestIds.Except(intersectTests.Select(x => x.Id)).ToList();
            // Receives the DTO ids not already in the group. Ids with no matching stored test are
            // simply not returned, so nothing is added for them.
            var addTests = daoTest.GetById(intersectTestIds, false, 1000).ToList();
            foreach (var test in addTests)
            {
                // Single throws when the DTO list repeats an id.
                var testGroupTestDTO = testGroupTestDtos.Single(t => t.Id == test.Id);
                test.Sort = testGroupTestDTO.Sort;
                testGroup.Tests.Add(test);
            }

            /*    看有無資料, 無資料是不必update的    */
            if (islandTests.Any() || addTests.Any())
            {
                /*    更新群組內容    */
                _context.Update(testGroup);

                /*    執行交易    */
                _context.BulkCommit(true);
            }

            /*    依據兩方都存在的清單項目更新排序    */
            foreach (Data.Entities.OrderEntry.Tests.Test test in intersectTests)
            {
                // Sort values for tests that stay in the group are applied only after the
                // membership commit, and are written through BulkUpdate rather than the commit
                // above.
                var testGroupTestDTO = testGroupTestDtos.Single(t => t.Id == test.Id);
                test.Sort = testGroupTestDTO.Sort;
            }

            /*    看有無資料, 無資料是不必update的    */
            if (intersectTests.Any())
            {
                /*    更新單項內容    */
                _context.BulkUpdate(intersectTests);
            }
        }

        /// <summary>
        ///  修改檢驗群組之comment
        /// </summary>
        /// <param name="id">檢驗群組唯一識別碼</param>
        /// <param name="comment">comment</param>
        public void UpdateComments(int id, string comment)
        {
            var entity = GetById(id);
            entity.Description = comment;
            Update(entity);
        }

        /// <summary>
        /// 讀取檢驗群組之comment
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetCommentById(int id)
        {
            // Returns null when no group has this id.
            return GetAll().Where(t => t.Id == id).Select(t => t.Description).SingleOrDefault();
        }

        /// <summary>
        /// 取得檢驗群組test
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IEnumerable<TestGroupTestDTO> GetTestGroupTest(int id)
        {
            // Returns every active test, not only the members of this group. Sort is kept only for
            // tests whose TestGroupId equals id, and other tests report 0. TestGroupName shows the
            // group each test currently belongs to, or an empty string if it has none.
            return _context.GetRepository<Data.Entities.OrderEntry.Tests.Test>().GetActives()
                .Select(t => new TestGroupTestDTO
                {
                    Id = t.Id,
                    Code = t.Code,
                    Name = t.ShortName,
                    Sort = t.TestGroupId == id ? t.Sort : 0,
                    TestGroupName = t.TestGroup != null ? t.TestGroup.Name : string.Empty
                }).ToArray();
        }

        /// <summary>
        /// IQueryable 投影設定
        /// </summary>
        /// <returns>Func 委派</returns>
        public static Func<IQueryable<TestGroup>, IQueryable<TestGroupDTO>> Projection()
        {
            // The static delegate lets callers project any TestGroup query without an instance.
            // TestCount is computed inside the projected query.
            return t => t.Select(l => new TestGroupDTO
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                Name = l.Name,
                OrdinarNumber = l.OrdinalNumber,
                Description = l.Description,
                TestCount = l.Tests.Count
            });
        }

        /// <summary>
        /// 取得該筆檢驗群組中的所有檢驗項目總筆數
        /// </summary>
        /// <param name="id"></param>
        /// <returns>檢驗項目總筆數</returns>
        public int GetTestCount(int id)
        {
            // Returns 0 for an unknown id or for a group that has no tests.
            return GetAll().Where(t => t.Id == id)
                .SelectMany(t => t.Tests)
                .Select(t => t).Count();
        }

        public int GetMaxOrdinarNumber()
        {
            // Max over an empty sequence of a non-nullable value throws, so with no active groups
            // 0 is returned first. This means two queries run whenever at least one active group
            // exists.
            if (!GetActives().Any())
            {
                return 0;
            }
            return GetActives().Max(t => t.OrdinalNumber);
        }
    }
}
