/*
 * Manages laboratory test definitions through an Entity Framework unit of work. It reads tests as
 * AutoMapper projections, creates and edits them, and maintains their linked collections,
 * schedules, comments, clinical ranges and client links. Edits copy DTO fields onto a tracked
 * entity and commit. When billing data changes, the CPT codes are rewritten and a charge service
 * marks orders for recalculation; when the active flag changes, the status spreads to parent or
 * child tests. Requisition building expands panels from incoming order lines into a flat,
 * duplicate-free list tagged with nesting levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests
{
    public class TestService : ITestService
    {
        /// <summary>
        /// Created in the constructor and owned by this instance, which releases it in Dispose.
        /// Every read, change and commit that does not go through a separately built service uses
        /// it.
        /// </summary>
        private readonly IUnitOfWork _context;
        /// <summary>
        /// Kept with the connection string only to build the charge, CPT link and test-to-test
        /// status services. Those services are built from these two values rather than from
        /// _context.
        /// </summary>
        private readonly SqlConfiguration _configuration;
        private readonly string _connectionString;

        public TestService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        #region IBasicOperationService

        /// <summary>
        /// The null-conditional call makes Dispose a no-op if the unit of work was never assigned.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// The delta-check configuration of each asked test, one per test and keyed by the test id;
        /// ids that match no test are left out.
        /// </summary>
        public IEnumerable<DataTransferObjects.Results.DeltaCheck.ResultDeltaCheckDTO> GetResultConfigurationByConfigPk(IEnumerable<int> testIds)
        {
            // ToList runs the filtered query, with delta checks loaded by Include, before the
            // Select. This lets the AutoMapper Map call on each test's DeltaChecks run in memory
            // on loaded entities instead of inside the SQL translation. Id and TestId both receive
            // the test id.
            return global::System.Data.Entity.QueryableExtensions.Include(_context.GetRepository<Test>().GetAll(false).Where(t => testIds.Contains(t.Id)), t => t.DeltaChecks)
                .ToList()
                .Select(t => new DataTransferObjects.Results.DeltaCheck.ResultDeltaCheckDTO
                {
                    Id = t.Id,
                    TestId = t.Id,
                    ResultType = t.ResultType,
                    Type = t.Type,
                    DeltaChecks = DataAccessMapper.Instance.Mapper.Map<List<DataTransferObjects.Results.DeltaCheck.DeltaCheckDTO>>(t.DeltaChecks)
                }).ToList();
        }

        public IQueryable<TestWithoutRelationsDTO> GetAll()
        {
            // The projection runs through the shared AutoMapper configuration, so the result stays
            // a composable query and nothing executes until the caller enumerates it.
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                .GetAll(true)
                .ProjectTo<TestWithoutRelationsDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Add(TestWithoutRelationsDTO instance)
        {
            // Validation enforces a unique Code across stored tests. On failure nothing is
            // written, the messages are dropped and the caller sees only false.
            if (Validate(instance, out var messages, out var duplicateExpression) == false)
            {
                return false;
            }

            var testEntity = new Domain.Data.Entities.OrderEntry.Tests.Test();

            // The entity is inserted and committed before the CPT codes are saved. UpdateCptCodes
            // links the codes by test id, which is read from the entity only after the commit.
            UpdateFromTestWithoutRelation(instance, testEntity);
            _context.Insert(testEntity);
            _context.Commit();

            // Insert CPT Codes
            UpdateCptCodes(testEntity.Id, instance.CptCodes);

            // The id is written back onto the caller's DTO so the caller can go on to edit links
            // or reload the test.
            instance.Id = testEntity.Id;

            return true;
        }

        /// <summary>
        /// Copies the scalar fields of the DTO onto the entity without committing; callers decide
        /// when to save. ReferenceLabId on the DTO goes to LaboratoryId on the entity. Relations
        /// such as CPT codes, sources or children are not touched here.
        /// </summary>
        private void UpdateFromTestWithoutRelation(
            TestWithoutRelationsDTO dto,
            Domain.Data.Entities.OrderEntry.Tests.Test entity)
        {
            entity.Active = dto.Active;
            entity.Code = dto.Code;
            entity.Type = dto.Type;
            entity.Name = dto.Name;
            entity.ShortName = dto.ShortName;
            entity.AbbreviatedName = dto.AbbreviatedName;
            entity.AlternateNames = dto.AlternateNames;
            entity.LocationId = dto.LocationId;
            entity.WorksheetId = dto.WorksheetId;
            entity.LaboratoryId = dto.ReferenceLabId;
            entity.BodyFluidType = dto.BodyFluidType;
            entity.DepartmentId = dto.DepartmentId;
            entity.ResultType = dto.ResultType;
            entity.ResultScale = dto.ResultScale;
            entity.RatioFormula = dto.RatioFormula;
            entity.TestCategoryId = dto.TestCategoryId;
            entity.LOINCCodeId = dto.LOINCCodeId;
            entity.RVS = dto.RVS;
            entity.Price = dto.Price;
            entity.Cost = dto.Cost;
            entity.DetectionWindow = dto.DetectionWindow;
            entity.DoNotPrintOnRequisitions = dto.DoNotPrintOnRequisitions;
            entity.ToxicologyType = dto.ToxicologyType;

            // A property cannot be passed by ref, so each turnaround time is copied into a local,
            // filled through UpdateLongTimeSpan and assigned back. Dropping the assignment would
            // lose the change whenever LongTimeSpan is a value type.
            var statTatTimeSpan = entity.StatTurnAroundTime;
            UpdateLongTimeSpan(dto.StatTurnAroundTime, ref statTatTimeSpan);
            entity.StatTurnAroundTime = statTatTimeSpan;
            
            var routineTatTimeSpan = entity.RoutineTurnAroundTime;
            UpdateLongTimeSpan(dto.RoutineTurnAroundTime, ref routineTatTimeSpan);
            entity.RoutineTurnAroundTime = routineTatTimeSpan;
        }

        public bool Edit(TestWithoutRelationsDTO instance)
        {
            if (Validate(instance, out var messages, out var duplicateExpression) == false)
            {
                return false;
            }

            var test =
                _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                    .GetById(instance.Id);
            
            // Both flags must be computed before UpdateFromTestWithoutRelation runs, because it
            // overwrites Price and Active on the tracked entity and the difference would then be
            // gone. Example: a stored Price of 20 and a DTO Price of 25 set hasBillingChange even
            // when the CPT codes are identical.
            var hasBillingChange = HasBillingChange(instance, test);
            var hasActiveChange = !test.Active.Equals(instance.Active);

            UpdateFromTestWithoutRelation(instance, test);

            // The scalar changes are saved before the status cascade and the CPT update, both of
            // which run through services built from the connection string rather than this unit of
            // work.
            _context.Commit();

            // Only a flip of Active spreads the status; other edits leave parent and child tests
            // alone.
            if (hasActiveChange)
            {
                UpdateStatusInAncestorAndChildren(
                    new TestBasicDTO
                        {
                            Id = instance.Id,
                            Type = instance.Type,
                            Active = instance.Active
                        });
            }

            // Without a price or CPT change the edit ends here, so neither the CPT rewrite nor the
            // order recalculation runs.
            if (hasBillingChange == false)
            {
                return true;
            }

            // Update CPT codes
            UpdateCptCodes(instance.Id, instance.CptCodes);

            // The charge service is disposed when the method returns. Before that, it is asked to
            // mark orders for recalculation by this test id, after the new CPT codes are in place.
            using var chargesService = new ChargeService(_connectionString, _configuration);
            chargesService.MarkOrderRecalculateByTest(instance.Id);

            return true;
        }
        
        
        /// <summary>
        /// Invalid DTOs are dropped by the Where without any message. False comes back only when
        /// none pass validation; otherwise the result is true even if some were skipped.
        /// </summary>
        public bool Edit(IEnumerable<TestWithoutRelationsDTO> instances)
        {
            var instanceList = instances
                .Where(x => Validate(x, out var _, out var _))
                .ToList();

            if (!instanceList.Any())
            {
                return false;
            }
            
            var idList = instanceList
                .Select(x => x.Id)
                .ToList(); 

            // All matching tests are loaded at once for the whole id list. The loop then runs per
            // loaded test, not per DTO.
            var testList = 
                _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                    .GetById(idList)
                    .ToList();
            
            foreach (var test in testList)
            {
                // SingleOrDefault requires each id to appear at most once among the valid DTOs.
                var dto = instanceList.SingleOrDefault(x => x.Id == test.Id);

                if (dto == null)
                {
                    continue;
                }
                
                var hasBillingChange = HasBillingChange(dto, test);
                
                UpdateFromTestWithoutRelation(dto, test);

                // Each test is committed on its own, so a failure part way through leaves the
                // earlier tests saved.
                _context.Commit();

                // Unlike the single-item Edit, the status cascade runs here for every test,
                // whether or not Active changed.
                UpdateStatusInAncestorAndChildren(
                    new TestBasicDTO
                    {
                        Id = dto.Id,
                        Type = dto.Type,
                        Active = dto.Active
                    });

                if (hasBillingChange == false)
                {
                    continue;
                }

                // Update CPT codes
                UpdateCptCodes(dto.Id, dto.CptCodes);

                // Because using var sits inside the loop body, each charge service is disposed at
                // the end of its own iteration.
                using var chargesService = new ChargeService(_connectionString, _configuration);
                chargesService.MarkOrderRecalculateByTest(dto.Id);
            }

            return true;
        }
        
        public bool Validate(TestWithoutRelationsDTO entity, out List<string> messages,
            out Expression<Func<TestWithoutRelationsDTO, bool>> duplicateExpression)
        {
            // The validator gets one unique constraint, on Code, and is checked against the stored
            // Test repository. Its messages and duplicate expression are passed straight back to
            // the caller.
            var validator = new Utils.Validations.Validator<TestWithoutRelationsDTO>();

            validator.AddUniqueConstraint(x => x.Code);

            return validator.Validate(_context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(Expression<Func<TestWithoutRelationsDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages,
            out Expression<Func<TestWithoutRelationsDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        #endregion
        
        #region ITestService

        public IQueryable<TestDTOEntity> GetFullyMappedEntities()
        {
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                .GetAll(true)
                .ProjectTo<TestDTOEntity>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IEnumerable<TestTestDTO> GetChildren(int testId)
        {
            // Shares this unit of work with TestTestService, unlike the status cascade further
            // down, which builds its own from the connection string.
            var testTestService = new TestTestService(_context);

            return testTestService.GetChildren(testId);
        }

        public IEnumerable<TestTestDTO> GetOwners(int testId)
        {
            var testTestService = new TestTestService(_context);

            return testTestService.GetOwners(testId);
        }

        public IQueryable<TestRatioConfigurationDTO> GeTestRatioConfigurations()
        {
            // Starts from the TestWithoutRelationsDTO projection, keeps active tests, then
            // projects a second time into the ratio configuration shape.
            return GetAll()
                .Where(t => t.Active)
                .ProjectTo<TestRatioConfigurationDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<TestBasicDTO> GetActiveTestBasicInfo()
        {
            // The active filter comes from the repository's GetActives rather than from a Where
            // here.
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                .GetActives()
                .ProjectTo<TestBasicDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<TestBasicDTO> GetAllTestBasicInfo()
        {
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                .GetAll(false)
                .ProjectTo<TestBasicDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<TestBasicDTO> GetTestPanels()
        {
            // Both profile panels and culture panels count as panels.
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                .GetAll(false)
                .Where(x => x.Type == TestType.ProfilePanel || x.Type == TestType.CulturePanel)
                .ProjectTo<TestBasicDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<TestResultDTO> GetTestResults()
        {
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                .GetAll(true)
                .ProjectTo<TestResultDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IEnumerable<AntibioticGroupDTO> GetAntibioticsGroups(int testId)
        {
            // This lookup pattern repeats in the getters below. A missing test gives a null item,
            // and the null-conditional hands null to Map instead of throwing.
            var item =
                _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                    .GetAll(false)
                    .Where(x => x.Id == testId)
                    .FirstOrDefault();
            return DataAccessMapper.Instance.Mapper
                .Map<IEnumerable<AntibioticGroup>,
                    IEnumerable<AntibioticGroupDTO>>(item?.AntibioticGroups);
        }

        public IEnumerable<CultureQuantityDTO> GetCultureQuantities(int testId)
        {
            var item =
                _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                    .GetAll(false)
                    .Where(x => x.Id == testId)
                    .FirstOrDefault();
            return DataAccessMapper.Instance.Mapper
                .Map<IEnumerable<CultureQuantity>,
                    IEnumerable<CultureQuantityDTO>>(item?.CultureQuantities);
        }

        public IEnumerable<FindingDTO> GetFindings(int testId)
        {
            var item =
                _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                    .GetAll(false)
                    .Where(x => x.Id == testId)
                    .FirstOrDefault();
            return DataAccessMapper.Instance.Mapper
                .Map<IEnumerable<Finding>,
                    IEnumerable<FindingDTO>>(item?.Findings);
        }

        public IEnumerable<OrganismGroupDTO> GetOrganismGroups(int testId)
        {
            var item =
                _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                    .GetAll(false)
                    .Where(x => x.Id == testId)
                    .FirstOrDefault();
            return DataAccessMapper.Instance.Mapper
                .Map<IEnumerable<OrganismGroup>,
                    IEnumerable<OrganismGroupDTO>>(item?.OrganismGroups);
        }

        public TimeRangeDTO GetSchedule(int testId)
        {
            // Requires an existing test, since the result of GetById is dereferenced to read
            // Schedule.
            return DataAccessMapper.Instance.Mapper
                .Map<TimeRange, TimeRangeDTO>(_context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(testId).Schedule);
        }

        public IEnumerable<SourceDTO> GetSources(int testId)
        {
            var item =
                _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                    .GetAll(false)
                    .Where(x => x.Id == testId)
                    .FirstOrDefault();
            return DataAccessMapper.Instance.Mapper
                .Map<IEnumerable<Source>,
                    IEnumerable<SourceDTO>>(item?.Sources);
        }

        public IEnumerable<PathologyPrefixDTO> GetPathologyPrefixes(int testId)
        {
            var item =
                _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                    .GetAll(false)
                    .Where(x => x.Id == testId)
                    .FirstOrDefault();
            return DataAccessMapper.Instance.Mapper
                .Map<IEnumerable<PathologyPrefix>,
                    IEnumerable<PathologyPrefixDTO>>(item?.PathologyPrefixes);
        }

        public IEnumerable<ProcedureDTO> GetProcedures(int testId)
        {
            var item =
                _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                    .GetAll(false)
                    .Where(x => x.Id == testId)
                    .FirstOrDefault();
            return DataAccessMapper.Instance.Mapper
                .Map<IEnumerable<Procedure>,
                    IEnumerable<ProcedureDTO>>(item?.AllowedProcedures);
        }

        public IEnumerable<QuestionDTO> GetQuestions(int testId)
        {
            var item =
                _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                    .GetAll(false)
                    .Where(x => x.Id == testId)
                    .FirstOrDefault();

            return DataAccessMapper.Instance.Mapper
                .Map<IEnumerable<Question>,
                    IEnumerable<QuestionDTO>>(item?.Questions);
        }

        public void UpdateSchedule(int testId, TimeRangeDTO timeSchedule)
        {
            // Uses the same local-copy pattern as the turnaround times: Schedule is read out,
            // filled in by ref and assigned back before the commit.
            var test = _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(testId);
            var testSchedule = test.Schedule;
            UpdateTimeRange(timeSchedule,ref testSchedule);
            test.Schedule = testSchedule;
            _context.Commit();
        }

        public void UpdateSources(int testId, IEnumerable<int> sources)
        {
            // The ids are materialized once and passed with the navigation selector to the unit of
            // work's UpdateCollection. The update methods below follow the same shape, each for a
            // different linked collection.
            var idsList = sources.ToList();

            _context.UpdateCollection<Domain.Data.Entities.OrderEntry.Tests.Test, Source>(testId,
                x => x.Sources, idsList);
        }

        public void UpdateTestChildren(int panelTestId, IEnumerable<TestTestDTO> childrenList)
        {
            var testTestService = new TestTestService(_context);

            testTestService.UpdateTestChildren(panelTestId, childrenList);
        }

        public void UpdateTestOwners(int childId, IEnumerable<TestTestDTO> ownerList)
        {
            var testTestService = new TestTestService(_context);

            testTestService.UpdateTestOwners(childId, ownerList);
        }

        public void UpdatePathologyPrefixes(int testId, IEnumerable<int> pathologyPrefixes)
        {
            var idsList = pathologyPrefixes.ToList();

            _context.UpdateCollection<Domain.Data.Entities.OrderEntry.Tests.Test, PathologyPrefix>(testId,
                x => x.PathologyPrefixes, idsList);
        }

        public void UpdateProcedures(int testId, IEnumerable<int> procedures)
        {
            var idsList = procedures.ToList();

            _context.UpdateCollection<Domain.Data.Entities.OrderEntry.Tests.Test, Procedure>(testId,
                x => x.AllowedProcedures, idsList);
        }

        public void UpdateQuestions(int testId, IEnumerable<int> questions)
        {
            var idsList = questions.ToList();

            _context.UpdateCollection<Domain.Data.Entities.OrderEntry.Tests.Test, Question>(testId,
                x => x.Questions, idsList);
        }

        public void UpdateAntibioticGroups(int testId, IEnumerable<int> antibioticGroups)
        {
            var idsList = antibioticGroups.ToList();

            _context.UpdateCollection<Domain.Data.Entities.OrderEntry.Tests.Test, AntibioticGroup>(testId,
                x=>x.AntibioticGroups, idsList);
        }

        public void UpdateCultureQuantities(int testId, IEnumerable<int> cultureQuantities)
        {
            var idsList = cultureQuantities.ToList();

            _context.UpdateCollection<Domain.Data.Entities.OrderEntry.Tests.Test, CultureQuantity>(testId,
                x=>x.CultureQuantities, idsList);
        }

        public void UpdateFindings(int testId, IEnumerable<int> findings)
        {
            var idsList = findings.ToList();

            _context.UpdateCollection<Domain.Data.Entities.OrderEntry.Tests.Test, Finding>(testId,
                x=>x.Findings, idsList);
        }

        public void UpdateOrganismGroups(int testId, IEnumerable<int> organismGroups)
        {
            var idsList = organismGroups.ToList();

            _context.UpdateCollection<Domain.Data.Entities.OrderEntry.Tests.Test, OrganismGroup>(testId,
                x=>x.OrganismGroups, idsList);
        }

        /// <summary>
        /// Sets the three ABN fields and commits, with no validation of the values.
        /// </summary>
        public void UpdateAbnSettings(TestAbnSettingDTO abnSetting)
        {
            var test = _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(abnSetting.TestId);
            test.FrequencyLimitations = abnSetting.FrequencyLimitations;
            test.ResearchOnly = abnSetting.ResearchOnly;
            test.AbnReason = abnSetting.AbnReason;

            _context.Commit();
        }

        
        /// <summary>
        /// Reads only the test's ResultType, then deactivates the clinical ranges stored for that
        /// kind of result. Result types not listed in the switch reach the commit with nothing
        /// changed.
        /// </summary>
        public void InactiveClinicalRanges(int testId)
        {
            var test = _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetAll(false).Where(x => x.Id == testId).Select(x=> x.ResultType).FirstOrDefault();

            switch (test)
            {
                case ResultType.Numeric:
                case ResultType.Ratio:
                case ResultType.RangeNumeric:
                case ResultType.Differential:
                case ResultType.SpecialPanel:

                        // The five numeric-like types share ClinicalRangeNumeric, so rows are also
                        // filtered by the test's own ResultType. Example: a Ratio test with two
                        // Ratio rows and one Numeric row has only the two Ratio rows deactivated.
                        UpdateActiveStatus(_context.GetRepository<ClinicalRangeNumeric>().GetAll(false).Where(x => x.TestId == testId && x.ResultType == test), false);
                    break;

                case ResultType.Alpha:
                    UpdateActiveStatus(_context.GetRepository<ClinicalRangeAlpha>().GetAll(false).Where(x => x.TestId == testId), false);
                    break;

                case ResultType.Micro:
                    UpdateActiveStatus(_context.GetRepository<ClinicalRangeMicro>().GetAll(false).Where(x => x.TestId == testId), false);
                    break;

                case ResultType.AlphaMicro:
                    UpdateActiveStatus(_context.GetRepository<ClinicalRangeAlphaMicro>().GetAll(false).Where(x => x.TestId == testId), false);
                    break;

                case ResultType.Open:
                    UpdateActiveStatus(_context.GetRepository<ClinicalRangeOpen>().GetAll(false).Where(x => x.TestId == testId), false);
                    break;

                case ResultType.SpecificCut:
                    UpdateActiveStatus(_context.GetRepository<ClinicalRangeSpecificCut>().GetAll(false).Where(x => x.TestId == testId), false);
                    break;
                case ResultType.Titer:
                    UpdateActiveStatus(_context.GetRepository<ClinicalRangeTiter>().GetAll(false).Where(x => x.TestId == testId), false);
                    break;
            }

            // A single commit saves every Active flag set by UpdateActiveStatus in the chosen
            // branch.
            _context.Commit();
        }

        /// <summary>
        /// Enumerating the query loads the entities so each can be changed. Nothing is saved here;
        /// the caller commits.
        /// </summary>
        private void UpdateActiveStatus<T>(IEnumerable<T> entities, bool activeStatus) where T : Domain.Data.Entities.LISEntity
        { 
            foreach (var entity in entities)
            {
                entity.Active = activeStatus;
            }               
        }
        
        /// <summary>
        /// For each incoming line, looks up the test and expands it by type into requisition rows.
        /// Level 0 is the ordered test, Level 1 its children, and Level 2 the children of a profile
        /// panel nested in a culture panel. A row is added only if no row with that TestId exists
        /// yet across all lines, so a test ordered twice or shared by two panels appears once,
        /// under whichever line reached it first.
        /// </summary>
        public IEnumerable<RequisitionTestDTO> BuildRequisitionTestFromIxtevo(IEnumerable<TestIxtevo> ixtevoTests)
        {
            var result = new List<RequisitionTestDTO>();

            foreach (var ixtevoTest in ixtevoTests)
            {
                var testPickedInfo = GetTestBasicDtoById(ixtevoTest.TestId);

                switch (testPickedInfo.Type)
                {
                    case TestType.CulturePanel:
                        // Status, order number and physician are copied from the incoming line
                        // onto every row it produces, but Comments go only on the Level 0 row.
                        var testPanel = new RequisitionTestDTO
                        {
                            TestId = testPickedInfo.Id,
                            TestName = testPickedInfo.Name,
                            EnteredManually = false,
                            TestType = testPickedInfo.Type,
                            Level = 0,
                            PhysicianId = ixtevoTest.PhysicianId,
                            Comments = ixtevoTest.Comments,
                            Status = ixtevoTest.Status,
                            PlacerOrderNumber = ixtevoTest.PlacerOrderNumber
                        };

                        if (result.Any(x=> x.TestId == testPanel.TestId) == false)
                        {
                            result.Add(testPanel);
                        }

                        // Culture panels use GetFirstTestChildren, which keeps only links with no
                        // ParentId, while inner panels below use GetTestChildren and take every
                        // link. Each child id costs its own GetTestBasicDtoById query.
                        var children = GetFirstTestChildren(ixtevoTest.TestId).Select(x => GetTestBasicDtoById(x)).ToList();

                        // Plain tests become Level 1 rows. Nested culture panels are skipped
                        // entirely, and profile panels are expanded in the next loop.
                        foreach (var child in children.Where(t => t.Type != TestType.ProfilePanel && t.Type != TestType.CulturePanel))
                        {
                            if (result.Any(x => x.TestId == child.Id) == false)
                            {
                                result.Add(new RequisitionTestDTO
                                {
                                    TestId = child.Id,
                                    TestName = child.Name,
                                    TestType = child.Type,
                                    ParentTestId = ixtevoTest.TestId,
                                    EnteredManually = false,
                                    Level = 1,
                                    Status = ixtevoTest.Status,
                                    PlacerOrderNumber = ixtevoTest.PlacerOrderNumber,
                                    PhysicianId = ixtevoTest.PhysicianId
                                });
                            }
                        }

                        // Example: culture panel C with child A (plain) and child P (a profile
                        // panel holding X and Y) yields C at Level 0, A and P at Level 1 with
                        // ParentTestId C, and X and Y at Level 2 with ParentTestId P.
                        foreach (var innerPanel in children.Where(t => t.Type == TestType.ProfilePanel))
                        {
                            var panelInfo = new RequisitionTestDTO
                            {
                                TestId = innerPanel.Id,
                                TestName = innerPanel.Name,
                                TestType = innerPanel.Type,
                                ParentTestId = ixtevoTest.TestId,
                                Level = 1,
                                EnteredManually = false,
                                Status = ixtevoTest.Status,
                                PlacerOrderNumber = ixtevoTest.PlacerOrderNumber,
                                PhysicianId = ixtevoTest.PhysicianId
                            };

                            if (result.Any(x => x.TestId == panelInfo.TestId) == false)
                            {
                                result.Add(panelInfo);
                            }

                            // These children are not filtered by type, so every linked child of
                            // the inner panel gets a Level 2 row.
                            var panelChildren = GetTestChildren(innerPanel.Id).Select(x => GetTestBasicDtoById(x)).ToList();

                            foreach (var panelChild in panelChildren)
                            {
                                if (result.Any(x => x.TestId == panelChild.Id) == false)
                                {
                                    result.Add(new RequisitionTestDTO
                                    {
                                        TestId = panelChild.Id,
                                        TestName = panelChild.Name,
                                        TestType = panelChild.Type,
                                        ParentTestId = innerPanel.Id,
                                        EnteredManually = false,
                                        Level = 2,
                                        Status = ixtevoTest.Status,
                                        PlacerOrderNumber = ixtevoTest.PlacerOrderNumber,
                                        PhysicianId = ixtevoTest.PhysicianId,
                                    });
                                }
                            }
                        }
                        break;

                    case TestType.ProfilePanel:
                        var testCulturePanel = new RequisitionTestDTO
                        {
                            TestId = testPickedInfo.Id,
                            TestName = testPickedInfo.Name,
                            EnteredManually = false,
                            TestType = testPickedInfo.Type,
                            Level = 0,
                            Comments = ixtevoTest.Comments,
                            Status = ixtevoTest.Status,
                            PlacerOrderNumber = ixtevoTest.PlacerOrderNumber,
                            PhysicianId = ixtevoTest.PhysicianId
                        };

                        if (result.Any(x => x.TestId == testCulturePanel.TestId) == false)
                        {
                            result.Add(testCulturePanel);
                        }

                        // A profile panel expands only one level: nested panels of either type are
                        // filtered out, and only its plain children become Level 1 rows.
                        var childrenTests = GetTestChildren(ixtevoTest.TestId).Select(x => GetTestBasicDtoById(x)).Where(t => t.Type != TestType.ProfilePanel && t.Type != TestType.CulturePanel).ToList();

                        foreach (var child in childrenTests)
                        {
                            if (result.Any(x => x.TestId == child.Id) == false)
                            {
                                result.Add(new RequisitionTestDTO
                                {
                                    TestId = child.Id,
                                    TestName = child.Name,
                                    TestType = child.Type,
                                    ParentTestId = ixtevoTest.TestId,
                                    EnteredManually = false,
                                    Level = 1,
                                    Status = ixtevoTest.Status,
                                    PlacerOrderNumber = ixtevoTest.PlacerOrderNumber,
                                    PhysicianId = ixtevoTest.PhysicianId
                                });
                            }
                        }
                        break;
                    // Any other test type becomes a single Level 0 row.
                    default:
                        {
                            if (result.Any(x => x.TestId == testPickedInfo.Id) == false)
                            {
                                result.Add(new RequisitionTestDTO
                                {
                                    TestId = testPickedInfo.Id,
                                    TestName = testPickedInfo.Name,
                                    EnteredManually = false,
                                    TestType = testPickedInfo.Type,
                                    Level = 0,
                                    Comments = ixtevoTest.Comments,
                                    Status = ixtevoTest.Status,
                                    PlacerOrderNumber = ixtevoTest.PlacerOrderNumber,
                                    PhysicianId = ixtevoTest.PhysicianId
                                });
                            }
                            break;
                        }
                }                
            }

            return result;
        }

        public IQueryable<T> Filter<T>(Expression<Func<T, bool>> filter)
            where T : DataTransferObjects.LISDTO
        {
            // The filter is applied after projection, so it is written against the DTO type T and
            // translated through the projection mapping.
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetAll(true).ProjectTo<T>(DataAccessMapper.Instance.ConfigurationProvider).Where(filter);
        }

        public IEnumerable<TestOrderRequisitionDTO> GetAllTestWithChildren()
        {
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetAll(true).ProjectTo<TestOrderRequisitionDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IEnumerable<int> GetFirstTestChildren(int testId)
        {
            var test = _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(testId);

            // Keeps only links whose ParentId is null; GetTestChildren below returns the ChildId
            // of every link. Both select in memory over the loaded Children collection.
            return test.Children.Where(x => x.ParentId == null).Select(x => x.ChildId);
        }

        public IEnumerable<int> GetTestChildren(int testId)
        {
            var test = _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(testId);

            return test.Children.Select(x => x.ChildId);
        }

        public TestCommentDTO GetTestComments(int testId)
        {
            var test = _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(testId);

            return DataAccessMapper.Instance.Mapper
                .Map<Domain.Data.Entities.OrderEntry.Tests.Test, TestCommentDTO>(test);
        }

        public void UpdateComments(TestCommentDTO testComments)
        {
            // All eight comment fields are overwritten, so a null in the DTO clears the stored
            // text.
            var test = _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(testComments.Id);
            test.SpecimenRequirements = testComments.SpecimenRequirements;
            test.Methodology = testComments.Methodology;
            test.ResultReportComments = testComments.ResultReportComments;
            test.BillingComments = testComments.BillingComments;
            test.WorksheetComments = testComments.WorksheetComments;
            test.ClinicalSignificance = testComments.ClinicalSignificance;
            test.OrderEntryAlert = testComments.OrderEntryAlert;
            test.ResultReportPlainTextComments = testComments.ResultReportPlainTextComments;
            _context.Commit();
        }

        private TestBasicDTO GetTestBasicDtoById(int testId)
        {
            // Projects to TestBasicDTO before filtering by id. SingleOrDefault gives null when the
            // id matches no test.
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetAll(false)
                                .ProjectTo<TestBasicDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                                .Where(x => x.Id == testId)
                                .SingleOrDefault();
        }

        /// <summary>
        /// A billing change is a different price, a different number of CPT links, or submitted
        /// links not all found among the stored ones. Stored links are mapped to DTOs so both sides
        /// compare as the same type, using that DTO's own equality. Example: price 10 on both
        /// sides, submitted codes {a, b}, stored {a, c}: counts match, but the intersection holds 1
        /// of 2, so the result is true.
        /// </summary>
        private static bool HasBillingChange(TestWithoutRelationsDTO instance, Domain.Data.Entities.OrderEntry.Tests.Test entity)
        {
            var cptCodeList = DataAccessMapper
                .Instance
                .Mapper
                .Map<IEnumerable<M2MBillingCptCodeTest>, IEnumerable<M2MBillingCptCodeTestDTO>>(entity.CptCodes)
                .ToList();

            return
                instance.Price != entity.Price
                || instance.CptCodes.Count != cptCodeList.Count
                || !(instance.CptCodes.Intersect(cptCodeList).Count() == instance.CptCodes.Count);
        }

        private void UpdateCptCodes(int id, IEnumerable<M2MBillingCptCodeTestDTO> cptCodes)
        {
            // The CPT link service is built from the connection string and disposed on return. It
            // receives the full submitted list together with the test id.
            using var testCptCodeService = new M2MBillingCptCodeTestService(_connectionString, _configuration);
            testCptCodeService.Update(cptCodes.ToList(), id);
        }
        
        private void UpdateStatusInAncestorAndChildren(TestBasicDTO instance)
        {
            using var testTestService = new TestTestService(_connectionString, _configuration);

            // Profile panels push the status both to ancestors and to children, culture panels
            // only to children, and any other test only to its ancestors.
            switch (instance.Type)
            {
                case TestType.ProfilePanel:
                    testTestService.UpdateStatusInAncestors(instance.Id, instance.Active);
                    testTestService.UpdateStatusForChildren(instance.Id, instance.Active);
                    break;
                
                case TestType.CulturePanel:
                    testTestService.UpdateStatusForChildren(instance.Id, instance.Active);
                    break;
                
                default:
                    testTestService.UpdateStatusInAncestors(instance.Id, instance.Active);
                    break;
            }
        }

        /// <summary>
        /// Copies, for each of the seven weekdays, the day flag and its start and end values.
        /// </summary>
        private void UpdateTimeRange(TimeRangeDTO timeSchedule, ref TimeRange timeRange)
        {
            timeRange.Monday = timeSchedule.Monday;
            timeRange.MondayStart = timeSchedule.MondayStart;
            timeRange.MondayEnd = timeSchedule.MondayEnd;

            timeRange.Tuesday = timeSchedule.Tuesday;
            timeRange.TuesdayStart = timeSchedule.TuesdayStart;
            timeRange.TuesdayEnd = timeSchedule.TuesdayEnd;

            timeRange.Wednesday = timeSchedule.Wednesday;
            timeRange.WednesdayStart = timeSchedule.WednesdayStart;
            timeRange.WednesdayEnd = timeSchedule.WednesdayEnd;

            timeRange.Thursday = timeSchedule.Thursday;
            timeRange.ThursdayStart = timeSchedule.ThursdayStart;
            timeRange.ThursdayEnd = timeSchedule.ThursdayEnd;

            timeRange.Friday = timeSchedule.Friday;
            timeRange.FridayStart = timeSchedule.FridayStart;
            timeRange.FridayEnd = timeSchedule.FridayEnd;

            timeRange.Saturday = timeSchedule.Saturday;
            timeRange.SaturdayStart = timeSchedule.SaturdayStart;
            timeRange.SaturdayEnd = timeSchedule.SaturdayEnd;

            timeRange.Sunday = timeSchedule.Sunday;
            timeRange.SundayStart = timeSchedule.SundayStart;
            timeRange.SundayEnd = timeSchedule.SundayEnd;
        }

        private void UpdateLongTimeSpan(LongTimeSpanDTO dto, ref LongTimeSpan entity)
        {
            entity.Days = dto.Days;
            entity.Time = dto.Time;
        }

        #endregion

        #region Client Frequent Tests

        public IList<int> GetClientFrecuentTests(int testId)
        {
            // Returns the ids of the clients linked to the test; an unknown test id gives an empty
            // list.
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>()
                .GetAll(true)
                .Where(x => x.Id == testId)
                .SelectMany(x => x.ClientsThatUseItCommonly)
                .Select(x => x.Id)
                .ToList();
        }

        public void AddClientFrecuentTests(IEnumerable<int> testIds, IEnumerable<int> clientIds)
        {
            // Adds every given client to every given test and never removes existing links.
            // Clients are loaded once up front; both id lists go through Split(1000), and each
            // resulting group is fetched with its own GetById call.
            var clientIdsEnumerator = clientIds.ToList();

            var allClients = clientIdsEnumerator
                .Split(1000)
                .SelectMany(chunkIds => _context.GetRepository<Domain.Data.Entities.OrderEntry.Clients.Client>().GetById(chunkIds))
                .ToList();

            foreach (var test in testIds
                         .ToList()
                         .Split(1000)
                         .SelectMany(chunkIds => _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(chunkIds).Where(x => x != null)))
            {
                // Only clients not yet linked are added. Example: clients {5, 6, 7} and a test
                // already linked to 6 gets 5 and 7. Client ids with no stored client are ignored,
                // because they are absent from allClients.
                var toInsert = clientIdsEnumerator.Except(test.ClientsThatUseItCommonly.Select(x => x.Id)).ToList();

                foreach (var client in allClients.Where(x => toInsert.Contains(x.Id)))
                {
                    test.ClientsThatUseItCommonly.Add(client);
                }
            }

            // One BulkCommit saves the new links for all tests together.
            _context.BulkCommit();
        }

        /// <summary>
        /// Makes the test's client links match the given list, removing links not in it and adding
        /// missing ones. Example: stored {1, 2, 3} and requested {2, 3, 4} removes 1 and adds 4.
        /// </summary>
        public void UpdateClientFrecuentTests(int testId, IEnumerable<int> clientIds)
        {
            var clientIdsList = clientIds.ToList();
            var markedTest = _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(testId);

            // An unknown test id returns without changing or saving anything.
            if (markedTest is null)
            {
                return;
            }

            var oldClientIds = markedTest.ClientsThatUseItCommonly.Select(x => x.Id).ToList();
            var toInsert = clientIdsList.Except(oldClientIds).ToList();

            foreach (var clientId in oldClientIds.Except(clientIdsList).ToList())
            {
                var clientToRemove = markedTest.ClientsThatUseItCommonly.SingleOrDefault(x => x.Id == clientId);

                if (clientToRemove is not null)
                {
                    markedTest.ClientsThatUseItCommonly.Remove(clientToRemove);
                }
            }

            // Only the newly requested client ids are loaded, grouped through Split(1000) as in
            // AddClientFrecuentTests.
            foreach (var client in toInsert
                         .Split(1000)
                         .SelectMany(chunkIds => _context.GetRepository<Domain.Data.Entities.OrderEntry.Clients.Client>().GetById(chunkIds)))
            {
                markedTest.ClientsThatUseItCommonly.Add(client);
            }

            // Removals and additions are saved together in one BulkCommit.
            _context.BulkCommit();
        }
        #endregion Client Frequent Tests
    }
}
