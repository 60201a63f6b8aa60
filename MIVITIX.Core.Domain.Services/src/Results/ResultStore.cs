using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.EntityFramework;

namespace MIVITIX.Core.Domain.Services.Results
{
    /// <summary>
    /// What the result DAOs (standard, toxicology, microbiology) share: the patient's earlier results of a test, and
    /// writing an edited result with its runs back to its order test.
    /// </summary>
    internal static class ResultStore
    {
        /// <summary>
        /// The order tests of the same test on the patient's earlier orders (ordered before the given one), latest
        /// first.
        /// </summary>
        public static IQueryable<M2MOrderTest> PreviousOrderTests(EfUnitOfWork context, int orderId, int testId)
        {
            var order = context.GetRepository<Order>().GetAll(true).Where(o => o.Id == orderId).Select(o => new { o.PatientId, o.OrderDate }).FirstOrDefault();
            var tests = context.GetRepository<M2MOrderTest>().GetAll(true);
            if (order == null)
            {
                return tests.Where(x => false);
            }

            return tests.Where(x => x.TestId == testId && x.OrderId != orderId && !x.Cancelled
                                    && x.Order.PatientId == order.PatientId && x.Order.OrderDate < order.OrderDate)
                        .OrderByDescending(x => x.Order.OrderDate);
        }

        /// <summary>
        /// The valid run's result of the latest earlier order test that has one, with that order's date; null when
        /// there is none.
        /// </summary>
        public static Tuple<string, DateTime> PreviousResult(EfUnitOfWork context, int orderId, int testId)
        {
            var previous = PreviousOrderTests(context, orderId, testId).Where(x => x.ValidRun != null)
                .Select(x => new { x.ValidRun.Result, x.Order.OrderDate }).FirstOrDefault();
            return previous == null ? null : Tuple.Create(previous.Result, previous.OrderDate);
        }

        /// <summary>
        /// Loads the order tests of the results with their runs, lets apply copy each result onto its order test
        /// (status, review and release, runs, and what apply adds), and saves them at once.
        /// </summary>
        public static void Save<TResult>(EfUnitOfWork context, IEnumerable<TResult> results, Action<M2MOrderTest, TResult> apply) where TResult : ResultDTO
        {
            var list = results.ToList();
            var ids = list.Select(r => r.Id).ToList();
            var entities = context.GetRepository<M2MOrderTest>().GetById(ids, true).Include(x => x.Runs).ToList();

            foreach (var result in list)
            {
                var entity = entities.Single(x => x.Id == result.Id);
                entity.Status = result.Status;
                entity.Cancelled = result.Cancelled;
                entity.Reviewed = result.Reviewed;
                entity.ReviewedDate = result.ReviewedDate;
                entity.Released = result.Released;
                entity.ReleasedDate = result.ReleasedDate;
                entity.ReleasedById = result.ReleasedById;
                entity.PreliminaryReleased = result.PreliminaryReleased;
                entity.PreliminaryReleasedDate = result.PreliminaryReleasedDate;

                foreach (var runDto in result.Runs ?? new List<TestRunDTO>())
                {
                    var run = runDto.Id != 0 ? entity.Runs.Single(x => x.Id == runDto.Id) : null;
                    if (run == null)
                    {
                        run = new TestRun { Parent = entity, Active = true };
                        entity.Runs.Add(run);
                    }

                    run.IsTheOne = runDto.IsTheOne;
                    run.RunNumber = runDto.RunNumber;
                    run.Result = runDto.Result;
                    run.SpecialResult = runDto.SpecialResult;
                    run.Symbol = runDto.Symbol;
                    run.Flag = runDto.Flag;
                    run.ReportAs = runDto.ReportAs;
                    run.Cutoff = runDto.Cutoff;
                    run.Comments = runDto.Comments;
                    run.DeltaCheckId = runDto.DeltaCheckId;
                    run.InstrumentId = runDto.InstrumentId;
                    run.ToxicologyVerificationValue = runDto.ToxicologyVerificationValue;
                    run.ResultEnteredDate = runDto.ResultEnteredDate;
                    if (run.IsTheOne)
                    {
                        entity.ValidRun = run;
                    }
                }

                apply(entity, result);
            }

            context.Commit(true);
        }
    }
}
