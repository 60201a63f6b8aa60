/*
 * Declares the disposable service contract for tests, built on the basic-operation service over
 * TestWithoutRelationsDTO. Reads come in two shapes: IQueryable projections that callers can keep
 * filtering before execution, and per-test lists of linked microbiology, pathology, question and
 * panel records. Most update methods pair one test id with a sequence of ids for the linked kind
 * named by the method. Panel links are reached from both ends, as children of a panel or as owners
 * of a child.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransferObjects = MIVITIX.Core.DataTransferObjects;
using Microbiology = MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using Pathology = MIVITIX.Core.DataTransferObjects.Results.Pathology;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests
{
    public interface ITestService : IBasicOperationService<TestWithoutRelationsDTO>, IDisposable
    {
        IQueryable<DataTransferObjects.OrderEntry.Tests.TestDTOEntity> GetFullyMappedEntities();
        /// <summary>
        /// Takes many test ids at once, so delta-check configuration for a whole batch comes back
        /// from one call.
        /// </summary>
        IEnumerable<DataTransferObjects.Results.DeltaCheck.ResultDeltaCheckDTO> GetResultConfigurationByConfigPk(IEnumerable<int> testIds);
        IEnumerable<Microbiology.Antibiotics.AntibioticGroupDTO> GetAntibioticsGroups(int testId);
        /// <summary>
        /// Looks up from the panel side; the same TestTestDTO shape comes back from GetOwners when
        /// looking up from the child side.
        /// </summary>
        IEnumerable<DataTransferObjects.OrderEntry.Tests.TestTestDTO> GetChildren(int testId);
        IEnumerable<Microbiology.CultureQuantityDTO> GetCultureQuantities(int testId);
        IEnumerable<Microbiology.FindingDTO> GetFindings(int testId);
        IEnumerable<Microbiology.Organisms.OrganismGroupDTO> GetOrganismGroups(int testId);
        /// <summary>
        /// Mirror of GetChildren: here testId is the child, matching the childId parameter of
        /// UpdateTestOwners.
        /// </summary>
        IEnumerable<DataTransferObjects.OrderEntry.Tests.TestTestDTO> GetOwners(int testId);
        IEnumerable<Pathology.PathologyPrefixDTO> GetPathologyPrefixes(int testId);
        IEnumerable<Microbiology.Procedures.ProcedureDTO> GetProcedures(int testId);
        IEnumerable<DataTransferObjects.OrderEntry.Questions.QuestionDTO> GetQuestions(int testId);
        /// <summary>
        /// Reads the same TimeRangeDTO shape that UpdateSchedule takes, so a schedule can be read,
        /// edited and passed back.
        /// </summary>
        DataTransferObjects.Common.TimeRangeDTO GetSchedule(int id);
        IEnumerable<Microbiology.SourceDTO> GetSources(int testId);
        /// <summary>
        /// Same projection as GetAllTestBasicInfo, narrowed to active tests; both stay IQueryable
        /// for further composition.
        /// </summary>
        IQueryable<DataTransferObjects.OrderEntry.Tests.TestBasicDTO> GetActiveTestBasicInfo();
        IQueryable<DataTransferObjects.OrderEntry.Tests.TestBasicDTO> GetAllTestBasicInfo();
        IQueryable<DataTransferObjects.OrderEntry.Tests.TestResultDTO> GetTestResults();
        /// <summary>
        /// Takes only the settings DTO, with no separate id, so the DTO itself must identify which
        /// test it applies to.
        /// </summary>
        void UpdateAbnSettings(DataTransferObjects.Settings.TestAbnSettingDTO abnSetting);
        void UpdateAntibioticGroups(int testId, IEnumerable<int> questions);
        void UpdateCultureQuantities(int testId, IEnumerable<int> questions);
        void UpdateFindings(int testId, IEnumerable<int> questions);
        void UpdateOrganismGroups(int testId, IEnumerable<int> questions);
        void UpdatePathologyPrefixes(int testId, IEnumerable<int> pathologyPrefixes);
        void UpdateProcedures(int testId, IEnumerable<int> questions);
        void UpdateQuestions(int testId, IEnumerable<int> questions);
        void UpdateSchedule(int id, DataTransferObjects.Common.TimeRangeDTO timeSchedule);
        void UpdateSources(int testId, IEnumerable<int> questions);
        /// <summary>
        /// panelTestId names the panel; childrenList carries the member links, the counterpart of
        /// GetChildren.
        /// </summary>
        void UpdateTestChildren(int panelTestId, IEnumerable<DataTransferObjects.OrderEntry.Tests.TestTestDTO> childrenList);
        void UpdateTestOwners(int childId, IEnumerable<DataTransferObjects.OrderEntry.Tests.TestTestDTO> ownerList);
        /// <summary>
        /// Takes only a test id, so it acts on the clinical ranges of that one test.
        /// </summary>
        void InactiveClinicalRanges(int testId);
        IQueryable<DataTransferObjects.OrderEntry.Tests.TestBasicDTO> GetTestPanels();
        /// <summary>
        /// Keyed by one test id; UpdateClientFrecuentTests takes the same test id with client ids.
        /// </summary>
        IList<int> GetClientFrecuentTests(int testId);
        /// <summary>
        /// Takes test ids and client ids as two separate sequences, so several tests and clients
        /// can be linked in one call; how they are paired is set by the implementation.
        /// </summary>
        void AddClientFrecuentTests(IEnumerable<int> testIds,IEnumerable<int>clientIds);
        void UpdateClientFrecuentTests(int testId, IEnumerable<int> clientIds);
    }
}
