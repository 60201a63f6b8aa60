using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Mismatch;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Results.Microbiology
{
    public class DAOResultMicrobiology : DAO<M2MOrderTest>, IDAOResultMicrobiology
    {
        public DAOResultMicrobiology(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// The final results (organisms with their culture quantity and antibiotic interpretations) of the same test
        /// on the patient's earlier orders.
        /// </summary>
        public IEnumerable<ResultMismatchMicrobiologyDTO> GetPreviousOrderResultByPatient(int orderId, int testId)
        {
            return ProjectMismatch(ResultStore.PreviousOrderTests(_context, orderId, testId).Where(x => x.MicrobiologyFinalResult != null)).ToList();
        }

        /// <summary>
        /// The microbiology results of one order.
        /// </summary>
        public IEnumerable<ResultMicrobiologyDTO> GetResultsByOrder(int orderId)
        {
            return Project(GetAll(true).Where(x => x.OrderId == orderId && x.Test.Type == TestType.Microbiology));
        }

        public IEnumerable<ResultMicrobiologyDTO> GetResultById(IEnumerable<int> resultIds)
        {
            return Project(GetById(resultIds, true));
        }

        public ResultMismatchMicrobiologyDTO GetResultMismatch(int resultId)
        {
            return ProjectMismatch(GetAll(true).Where(x => x.Id == resultId)).FirstOrDefault();
        }

        public void Save(IEnumerable<ResultMicrobiologyDTO> results)
        {
            ResultStore.Save(_context, results, (entity, result) =>
            {
                entity.Comments = result.Comments;
                entity.ReferenceRange = result.ReferenceRange;
                entity.MeasuringUnit = result.MeasuringUnit;
                entity.ClinicalRangeComment = result.ClinicalRangeComment;
            });
        }

        private static List<ResultMicrobiologyDTO> Project(IQueryable<M2MOrderTest> tests)
        {
            var results = tests.Select(x => new ResultMicrobiologyDTO
            {
                Id = x.Id,
                Active = x.Active,
                RowVersion = x.RowVersion,
                OrderId = x.OrderId,
                OrderCollectionDate = x.Order.CollectionDate ?? x.Order.OrderDate,
                TestId = x.TestId,
                TestCode = x.Test.Code,
                TestName = x.Test.Name,
                Type = x.Test.Type,
                ResultType = x.Test.ResultType,
                ResultScale = x.Test.ResultScale,
                ParentId = x.ParentTestId,
                Status = x.Status,
                Cancelled = x.Cancelled,
                Reviewed = x.Reviewed,
                ReviewedDate = x.ReviewedDate,
                Released = x.Released,
                ReleasedDate = x.ReleasedDate,
                ReleasedById = x.ReleasedById,
                PreliminaryReleased = x.PreliminaryReleased,
                PreliminaryReleasedDate = x.PreliminaryReleasedDate,
                ValidRunId = x.ValidRunId,
                ReferenceRange = x.ReferenceRange,
                MeasuringUnit = x.MeasuringUnit,
                ClinicalRangeComment = x.ClinicalRangeComment,
                Comments = x.Comments,
                SourceComment = x.Comments,
                SourceReleased = x.Released,
                SourceMarkedForReRun = x.MarkedForRerun,
                SourceResult = x.ValidRun.Result,
                SourceSymbol = x.ValidRun.Symbol,
                SourceFlag = x.ValidRun.Flag,
                Runs = x.Runs.Select(r => new TestRunDTO
                {
                    Id = r.Id,
                    Active = r.Active,
                    ParentId = r.ParentId,
                    IsTheOne = r.IsTheOne,
                    RunNumber = r.RunNumber,
                    Result = r.Result,
                    SpecialResult = r.SpecialResult,
                    Symbol = r.Symbol,
                    Flag = r.Flag,
                    ReportAs = r.ReportAs,
                    Cutoff = r.Cutoff,
                    Comments = r.Comments,
                    DeltaCheckId = r.DeltaCheckId,
                    InstrumentId = r.InstrumentId,
                    ResultEnteredDate = r.ResultEnteredDate
                }).ToList()
            }).ToList();

            return results;
        }

        private static IQueryable<ResultMismatchMicrobiologyDTO> ProjectMismatch(IQueryable<M2MOrderTest> tests)
        {
            return tests.Select(x => new ResultMismatchMicrobiologyDTO
            {
                Id = x.Id,
                OrderId = x.OrderId,
                TestId = x.TestId,
                Organisms = x.MicrobiologyFinalResult.Organisms.Select(o => new OrganismMismatchMicrobiologyDTO
                {
                    Id = o.OrganismId,
                    CultureQuantityId = o.CultureQuantityId,
                    Antibiotics = o.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Select(a => new AntibioticMismatchMicrobiologyDTO
                    {
                        Id = a.AntibioticId,
                        InterpretationType = a.InterpretationType
                    })
                })
            });
        }
    }
}
