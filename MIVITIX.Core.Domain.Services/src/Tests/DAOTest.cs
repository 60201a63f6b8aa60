/*
 * Reads and updates lab test records through a generic DAO over the Test entity. Read methods
 * combine the base queries GetAll, GetActives and GetById with static projection functions that
 * map Test rows to several DTO shapes, and most results stay deferred until they are enumerated.
 * Write methods load the entity by id, change it and go through the shared _context:
 * Update(TestMasterFileDTO) commits at once, while UpdateTestChildren queues deletes and inserts
 * of M2MTestTest links and ends with one BulkCommit. GetActiveOrderRequisitionTests materializes
 * its list so it can flag tests that have AOE questions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Tests
{
    public class DAOTest : DAO<Test>, IDAOTest
    {
        #region Constructors

        public DAOTest(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }
        /// <summary>
        /// Takes an existing unit of work, so this DAO's queries and commits run on that same
        /// context.
        /// </summary>
        public DAOTest(EfUnitOfWork context) : base(context) { }

        #endregion

        #region General

        public IQueryable<TestMasterFileDTO> GetAllTests() => Projection(GetAll());
        public IQueryable<TestMasterFileDTO> GetActiveTests() => Projection(GetActives());
        /// <summary>
        /// The return type is IEnumerable, but the query stays deferred until it is enumerated.
        /// </summary>
        public IEnumerable<TestBasicDTO> GetAllTestBasic() => ProjectionTestBasicDto()(GetAll());

        public IQueryable<TestOrderRequisitionDTO> GetAllOrderRequisitionTests() => ProjectionOrderRequisition()(GetAll(false));
        public IEnumerable<TestOrderRequisitionDTO> GetActiveOrderRequisitionTests()
        {
            // Active AOE questions are the source for both lookups below. A question can apply to
            // a whole test type, to specific tests, or to both.
            var tests = _context.GetRepository<Data.Entities.OrderEntry.AOEs.Question>()
                                  .GetActives();
            // ToList runs these two queries once, so the Contains checks in the loop are done in
            // memory rather than per test.
            var testsWithAoesTypeTests = tests.Select(t => t.TestType)
                                                .Distinct()
                                                .ToList();
            var testsWithAoesDirectTests = tests.SelectMany(t => t.Tests)
                                                .Select(t => t.Id)
                                                .Distinct()
                                                .ToList();

            // The list must be materialized before HasAOEs is set. Enumerating an IQueryable again
            // would build fresh DTOs and lose the flag.
            var list = ProjectionOrderRequisition()(GetActives()).ToList();
            foreach (var test in list)
            {
                // Example: a question with TestType Toxicology and Tests {5} flags every
                // Toxicology test, and also test 5 whatever its type.
                if (testsWithAoesTypeTests.Contains(test.Type) || testsWithAoesDirectTests.Contains(test.Id))
                    test.HasAOEs = true;
            }

            return list;
        }
        public IQueryable<TestOrderRequisitionDTO> GetActiveOrderRequisitionTestsWithChild() => ProjectionWithChild()(GetActives());
        public IQueryable<TestOrderRequisitionDTO> GetAllOrderRequisitionTestsWithChild() => ProjectionWithChild()(GetAll(true));
        /// <summary>
        /// Returns null when no test has this id.
        /// </summary>
        public TestOrderRequisitionDTO GetOrderRequisitionTestById(int testId) => ProjectionOrderRequisition()(GetAll(false).Where(x => x.Id == testId)).FirstOrDefault();

        public IQueryable<TestDTO> GetActiveTestDto() => ProjectionTestDto()(GetActives());
        public IQueryable<TestDTO> GetActiveTestDtoByIds(IEnumerable<int> testIds) => ProjectionTestDto()(GetById(testIds));

        /// <summary>
        /// Drug tests are included alongside Toxicology tests.
        /// </summary>
        public IQueryable<TestDTO> GetAllToxicologyTests() => ProjectionTestDto()(GetAll(false).Where(x => x.Type == TestType.Toxicology || x.Type == TestType.Drug));

        /// <summary>
        /// The keys equal TestMasterFileDTO property names, which are the names SetTestComments
        /// switches on, so a dictionary from here can be edited and passed back.
        /// </summary>
        public Dictionary<string, string> GetTestComments(int testId)
        {
            var test = GetById(testId);
            var comments = new Dictionary<string, string>
            {
                { "SpecimenRequirements", test.SpecimenRequirements },
                { "Methodology", test.Methodology },
                { "ResultReportComments", test.ResultReportComments },
                { "BillingComments", test.BillingComments },
                { "WorksheetComments", test.WorksheetComments },
                { "ClinicalSignificance", test.ClinicalSignificance },
                { "OrderEntryAlert", test.OrderEntryAlert },
            };
            return comments;
        }

        public IEnumerable<TestBasicDTO> GetTestBasicByCode(string code) => ProjectionTestBasicDto()(GetAll().Where(x => x.Code == code));
        public TestBasicDTO GetTestBasicById(int testId) => ProjectionTestBasicDto()(GetAll().Where(x => x.Id == testId)).FirstOrDefault();

        /// <summary>
        /// Includes nested links, meaning children that came in through a sub-panel and carry a
        /// ParentId.
        /// </summary>
        public IEnumerable<int> GetTestChildren(int testId) => GetById(testId).Children.Select(x => x.ChildId);
        /// <summary>
        /// Only direct children, which are links with no ParentId. Example: for a panel holding
        /// test 4 and sub-panel 8 with child 9, this returns {4, 8} while GetTestChildren returns
        /// {4, 8, 9}.
        /// </summary>
        public IEnumerable<int> GetFirstTestChildren(int testId) => GetById(testId).Children.Where(x => !x.ParentId.HasValue)
                                                                                           .Select(x => x.ChildId);
        /// <summary>
        /// Runs one query per chunk of ids from Split and concatenates the results lazily. Inactive
        /// tests are filtered out even when their id is requested.
        /// </summary>
        public IEnumerable<TestQCResultDTO> GetQcTestByIds(IEnumerable<int> testIds) => testIds.Split()
                                                                                               .SelectMany(chunkIds => ProjectionTestQcResult()(GetAll()
                                                                                                 .Where(t => t.Active && chunkIds.Contains(t.Id))));

        #endregion

        #region Projections
        /// <summary>
        /// Public so callers can project any Test query. ActiveStatus gives the text form of the
        /// Active flag.
        /// </summary>
        public static IQueryable<TestMasterFileDTO> Projection(IQueryable<Test> query) =>
            from   x in query
            select new TestMasterFileDTO
            {
                Id              = x.Id,
                Active          = x.Active,
                ActiveStatus    = x.Active ? "ACTIVE" : "INACTIVE",
                Code            = x.Code,
                Name            = x.Name,
                ShortName       = x.ShortName,
                AbbreviatedName = x.AbbreviatedName,
                AlternateNames  = x.AlternateNames,
                Type            = x.Type,
                ResultType      = x.ResultType,
                BodyFluidType   = x.BodyFluidType,
                ToxicologyType  = x.ToxicologyType,
                ReferenceLab    = x.ReferenceLab.Name,
            };

        private static Func<IQueryable<Test>, IQueryable<TestOrderRequisitionDTO>> ProjectionOrderRequisition() => query =>
            from   l in query
            select new TestOrderRequisitionDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                AltNames = l.AlternateNames,
                ReferenceLab = (l.ReferenceLab != null && l.ReferenceLab.Active) ? l.ReferenceLab.Name : "",
                ReferenceLabId = l.LaboratoryId,
                Type = l.Type,
                OrderEntryAlert = l.OrderEntryAlert,
                Price = l.Price,
                ChildrenIds = l.Children.Where(x => x.ParentId == null).Select(x => x.ChildId).ToList(),
                Active = l.Active,
                HasABN = l.FrequencyLimitations || l.ResearchOnly,
            };
        private static Func<IQueryable<Test>, IQueryable<TestQCResultDTO>> ProjectionTestQcResult() => query =>
            from l in query
            select new TestQCResultDTO
            {
                Id = l.Id,
                ShortName = l.ShortName,
                Active = l.Active
            };
        private static Func<IQueryable<Test>, IQueryable<TestOrderRequisitionDTO>> ProjectionWithChild() => query =>
            from l in query
            select new TestOrderRequisitionDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                Type = l.Type,
                ChildrenIds = l.Children.Select(x => x.ChildId).ToList(),
                Active = l.Active,
            };
        private static Func<IQueryable<Test>, IQueryable<TestDTO>> ProjectionTestDto() => query =>
            from l in query
            select new TestDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                Price = l.Price,
                Type = l.Type,
                Active = l.Active,
                ShortName = l.ShortName
            };
        private static Func<IQueryable<Test>, IQueryable<TestBasicDTO>> ProjectionTestBasicDto() => query =>
            from l in query
            select new TestBasicDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                ShortName = l.ShortName,
                Type = l.Type,
                ResultType = l.ResultType,
                Active = l.Active,
            };

        #endregion

        #region Updates

        /// <summary>
        /// Copies only this fixed set of fields. Code, Type and the comment fields are left
        /// unchanged, and the change is committed immediately.
        /// </summary>
        public void Update(TestMasterFileDTO dto)
        {
            var test = GetById(dto.Id);
            test.Name = dto.Name;
            test.ShortName = dto.ShortName;
            test.AbbreviatedName = dto.AbbreviatedName;
            test.AlternateNames = dto.AlternateNames;
            test.LocationId = dto.LocationId;
            test.WorksheetId = dto.WorksheetId;
            test.LaboratoryId = dto.LaboratoryId;
            test.DepartmentId = dto.DepartmentId;
            test.TestCategoryId = dto.TestCategoryId;
            test.LOINCCodeId = dto.LOINCCodeId;
            test.Price = dto.Price;
            test.Cost = dto.Cost;
            test.ResultType = dto.ResultType;
            test.BodyFluidType = dto.BodyFluidType;
            test.ResultScale = dto.ResultScale;
            test.RatioFormula = dto.RatioFormula;
            test.StatTurnAroundTime = dto.StatTurnAroundTime;
            test.RoutineTurnAroundTime = dto.RoutineTurnAroundTime;
            test.RVS = dto.RVS;
            test.DetectionWindow = dto.DetectionWindow;
            test.DoNotPrintOnRequisitions = dto.DoNotPrintOnRequisitions;
            test.Active = dto.Active;

            _context.Update(test);
            _context.Commit();
        }

        public void UpdateTestChildren(int panelTestId, IEnumerable<int> childrenIds)
        {
            var panelTest = GetById(panelTestId);
            // Because && binds tighter than ||, this returns silently when the test is missing or
            // is neither a Panel nor a Profile.
            if (panelTest == null || panelTest.Type != TestType.Panel && panelTest.Type != TestType.Profile) return;

            var newChildrenIds = childrenIds.ToList();
            // Except removes duplicates. Example: previous {1,2,3} and new {2,4} give added {4}
            // and deleted {1,3}.
            var previousChildren = panelTest.Children.Select(x => x.ChildId).ToList();
            var addedTestIds = newChildrenIds.Except(previousChildren).ToList();
            var deletedTestIds = previousChildren.Except(newChildrenIds).ToList();

            foreach (var test in GetById(deletedTestIds))
            {
                // Removing a sub-panel must also remove the nested links it brought in, which are
                // the ones with ParentId equal to its id.
                _context.Delete<M2MTestTest>(x => x.OwnerId == panelTestId && x.ChildId == test.Id);
                if (test.Type == TestType.Panel)
                    _context.Delete<M2MTestTest>(x => x.OwnerId == panelTestId && x.ParentId == test.Id);
            }

            // Seeds a list of tests already linked, so nested children of added panels are not
            // linked a second time.
            var added = panelTest.Children.Select(x => x.Child).ToList();

            // New ordinals continue after the current maximum, and start at 1 when the panel has
            // no children yet.
            int i = panelTest.Children.Any() ? panelTest.Children.Max(x => x.OrdinalNumber) : 0;
            var addedTests = GetById(addedTestIds).ToList();
            // Plain tests are linked first, so they get lower ordinals than added sub-panels and
            // those panels' nested children.
            foreach (var test in addedTests.Where(x => x.Type != TestType.Panel))
            {
                var m2m = new M2MTestTest
                {
                    OwnerId = panelTestId,
                    ChildId = test.Id,
                    OrdinalNumber = ++i
                };
                _context.Insert(m2m);
                added.Add(test);
            }
            foreach (var test in addedTests.Where(x => x.Type == TestType.Panel))
            {
                var m2m = new M2MTestTest()
                {
                    OwnerId = panelTestId,
                    ChildId = test.Id,
                    OrdinalNumber = ++i
                };
                _context.Insert(m2m);
                added.Add(test);

                // Each nested child gets ParentId set to its sub-panel. Example: with max ordinal
                // 3, adding test 7 and panel 8 (children {7,9}) gives 7→4, 8→5, 9→6 under parent
                // 8; test 7 is skipped because it is already in added.
                foreach (var childTest in test.Children.Select(x => x.Child).Where(x => !added.Contains(x)))
                {
                    var m2mChilds = new M2MTestTest
                    {
                        OwnerId = panelTestId,
                        ChildId = childTest.Id,
                        ParentId = test.Id,
                        OrdinalNumber = ++i
                    };
                    _context.Insert(m2mChilds);
                    added.Add(childTest);
                }
            }

            // All queued deletes and inserts are saved together in one commit.
            _context.BulkCommit();
        }

        public void SetTestComments(int testId, Dictionary<string, string> comments)
        {
            var test = GetById(testId);
            foreach (var comment in comments)
            {
                // Unknown keys are ignored, and fields whose key is absent keep their current
                // value.
                switch (comment.Key)
                {
                    case nameof(TestMasterFileDTO.SpecimenRequirements):    test.SpecimenRequirements = comment.Value; break;
                    case nameof(TestMasterFileDTO.Methodology):             test.Methodology = comment.Value;          break;
                    case nameof(TestMasterFileDTO.ResultReportComments):    test.ResultReportComments = comment.Value; break;
                    case nameof(TestMasterFileDTO.BillingComments):         test.BillingComments = comment.Value;      break;
                    case nameof(TestMasterFileDTO.WorksheetComments):       test.WorksheetComments = comment.Value;    break;
                    case nameof(TestMasterFileDTO.ClinicalSignificance):    test.ClinicalSignificance = comment.Value; break;
                    case nameof(TestMasterFileDTO.OrderEntryAlert):         test.OrderEntryAlert = comment.Value;      break;
                }
            }
            // Passes the entity itself to the base Update, not the DTO overload above.
            Update(test);
        }

        public IEnumerable<int> IsCodeExisting( string testCode)
        {
            // Deferred query of ids with this exact code. An empty result means the code is
            // unused, and several ids mean it is duplicated.
            return GetAll(false).Where(t => t.Code.Equals(testCode))
                        .Select(t => t.Id);
        }

        #endregion
    }
}
