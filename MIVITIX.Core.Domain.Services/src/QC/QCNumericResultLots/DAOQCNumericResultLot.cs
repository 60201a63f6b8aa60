/*
 * Provides data access for the numeric result entries attached to QC lots, built on the generic
 * DAO base and its shared unit of work. Read methods compose Select projections onto queryables so
 * the DTO mapping runs inside the database query. The copy method reads through the QCLot
 * repository, inserts new rows and commits once at the end. Test id lookups walk either a lot's
 * numeric results or its control-to-test links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;

namespace MIVITIX.Core.Domain.Services.QC.QCNumericResultLots
{
    public class DAOQCNumericResultLot : DAO<NumericResultLot>, IDAOQCNumericResultLot

    {
        public DAOQCNumericResultLot(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public DAOQCNumericResultLot(EfUnitOfWork context) : base(context)
        {
        }

        public IQueryable<NumericResultLotDTO> GetActiveDto()
        {
            // The projection is applied to the base query, so nothing runs until the caller
            // enumerates the result.
            return Projection()(GetActives());
        }

        /// <summary>
        /// Being static and returning a function lets callers apply the same mapping to any
        /// NumericResultLot query. Comment, TestName and MeasuringUnitName are left unset here.
        /// </summary>
        public static Func<IQueryable<NumericResultLot>, IQueryable<NumericResultLotDTO>> Projection()
        {
            return t => t.Select(l => new NumericResultLotDTO
            {
                Id = l.Id,
                Active = l.Active,
                TestId = l.TestId,
                QCLotId = l.QCLotId,
                AssignedMean = l.AssignedMean,
                CalculatedMean = l.CalculatedMean,
                StandardDeviation = l.StandardDeviation,
                NTimesSD = l.NTimesSD,
                MinValue = l.MinValue,
                MaxValue = l.MaxValue,
                MeasuringUnitId = l.MeasuringUnitId,
                DecimalValues = l.DecimalValues

            });
        }

        /// <summary>
        /// Unlike Projection, this reads the Test and MeasuringUnit navigation properties, so the
        /// query also pulls their short names for display.
        /// </summary>
        public Func<IQueryable<NumericResultLot>, IQueryable<NumericResultLotDTO>> GridProjection()
        {
            return t => t.Select(l => new NumericResultLotDTO
            {
                Id = l.Id,
                Active = l.Active,
                TestId = l.TestId,
                TestName = l.Test.ShortName,
                QCLotId = l.QCLotId,
                AssignedMean = l.AssignedMean,
                CalculatedMean = l.CalculatedMean,
                StandardDeviation = l.StandardDeviation,
                NTimesSD = l.NTimesSD,
                MinValue = l.MinValue,
                MaxValue = l.MaxValue,
                MeasuringUnitId = l.MeasuringUnitId,
                DecimalValues = l.DecimalValues,
                MeasuringUnitName = l.MeasuringUnit.ShortName
            });
        }

        public IEnumerable<int> GetNumericResultLotTestIds(int id)
        {
            // ToList runs the query at once, so callers get a fixed list rather than a deferred
            // query.
            return GetAll(false).Where(nr => nr.Active && nr.QCLotId == id).Select(nr => nr.TestId).ToList();
        }


        public void CopyNumericResultLot(int sourceId, int targetId)
        {
            // Exclude tests that the target lot already has
            var excludeTestIds = _context.GetRepository<QCLot>()
                .GetAll(false)
                .Where(t => t.Id == targetId)
                .SelectMany(t => t.NumericResults)
                .Select(t => t.TestId)
                .Distinct();

            // Source rows are copied whatever their Active flag. If sourceId equals targetId,
            // every row is excluded and nothing is inserted.
            var numericResultsList = _context.GetRepository<QCLot>()
                .GetAll(false)
                .Where(t => t.Id == sourceId)
                .SelectMany(t => t.NumericResults)
                .Where(t => !excludeTestIds.Contains(t.TestId))
                .ToList();

            foreach (var nr in numericResultsList)
            {
                // Comment and Active are not copied; only the listed fields plus the target lot id
                // are set.
                var numericResult = new NumericResultLot
                {
                    AssignedMean = nr.AssignedMean,
                    CalculatedMean = nr.CalculatedMean,
                    MinValue = nr.MinValue,
                    MaxValue = nr.MaxValue,
                    StandardDeviation = nr.StandardDeviation,
                    NTimesSD = nr.NTimesSD,
                    TestId = nr.TestId,
                    MeasuringUnitId = nr.MeasuringUnitId,
                    DecimalValues = nr.DecimalValues,
                    QCLotId = targetId
                };

                _context.Insert(numericResult);
            }

            // All inserts are committed together after the loop, so a copy of, say, three results
            // is persisted in one commit.
            _context.Commit(true);

        }

        public string GetCommentById(int id)
        {
            // SingleOrDefault gives null when no row matches the id.
            return GetAll(false).Where(t => t.Id == id).Select(t => t.Comment).SingleOrDefault();
        }

        public void UpdateComments(int id, string comment)
        {
            // Expects an existing id; the loaded entity is changed and passed to the base Update.
            var numericResultLot = GetById(id);
            numericResultLot.Comment = comment;
            Update(numericResultLot);
        }


        public IEnumerable<int> GetTestIds(int lotId)
        {
            // Follows lot, its control links, each control and that control's tests. There is no
            // Distinct, so a test reached through two controls appears twice.
            return _context.GetRepository<QCLot>()
                .GetAll(false)
                .Where(t => t.Id == lotId)
                .SelectMany(t => t.QCControls)
                .Select(t => t.QCControl)
                .SelectMany(t => t.Tests)
                .Select(t => t.TestId)
                .ToList();


        }

        public IEnumerable<int> GetTestIdsAssignToNumericResults(int lotId)
        {
            // Same result as GetNumericResultLotTestIds, but reached through the lot's
            // NumericResults navigation.
            return _context.GetRepository<QCLot>()
                .GetAll(false)
                .Where(t => t.Id == lotId)
                .SelectMany(t => t.NumericResults)
                .Where(n => n.Active)
                .Select(t => t.TestId)
                .ToList();

        }



    }
}
