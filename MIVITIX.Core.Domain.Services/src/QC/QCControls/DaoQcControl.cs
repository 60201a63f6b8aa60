/*
 * Reads and maintains QC control records through a generic DAO over an Entity Framework unit of
 * work held in `_context`. Query methods either return deferred DTO queries built from
 * `GetActives()` or `GetAll()`, or load entities and build DTOs with their instruments, active lot
 * numbers, test names and results. The link tables to instruments, lots, tests and documents are
 * reconciled against a requested id list: the add set and delete set come from set difference,
 * changes are staged on `_context`, and one commit runs at the end. `UpdateFlagsInControls`
 * recomputes the flag of each integer result from the active numeric limits of its lot.
 */
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Services.QC.QCLots;
using MIVITIX.Core.Domain.Services.QC.QCResults;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;

namespace MIVITIX.Core.Domain.Services.QC.QCControls
{
    /// <summary>
    /// Data access object for `QCControl` entities; every method shares the `_context` unit of work
    /// supplied through the base constructors.
    /// </summary>
    public class DAOQCControl : DAO<QCControl>, IDAOQCControl
    {
        /// <summary>
        /// Builds the DAO on its own context, created by the base class from the connection string
        /// and SQL configuration.
        /// </summary>
        public DAOQCControl(string connectionString, MIVITIX.Core.Domain.Data.EntityFramework.Services.SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Reuses an existing unit of work, so changes staged here and by other DAOs on the same
        /// context share one commit, as `GetControlWithNewResults` does with `DAOQCResult`.
        /// </summary>
        public DAOQCControl(MIVITIX.Core.Domain.Data.EntityFramework.EfUnitOfWork context) : base(context)
        {
        }

        public IQueryable<QCControlDTO> GetActiveDto()
        {
            // The query stays deferred and fills only Id, Active, Code, Name and Level, so callers
            // can still filter or page it before it runs in SQL.
            return Projection().Invoke(GetActives());
        }

        public IEnumerable<int> GetControlWithExpiredLotIds()
        {
            // `SqlFunctions.GetDate()` is evaluated by SQL Server, so expiry is compared with the
            // database clock. A control qualifies if any linked lot has expired, whether or not
            // that lot is active; a lot expiring exactly now also counts.
            var result = GetActives()
                .Where(x => x.QCLots.Any(l => l.QCLot.ExpirationDate <= SqlFunctions.GetDate()))
                .Select(x => x.Id);
            // The query is deferred, so each enumeration of the returned sequence runs a new
            // database query.
            return result;

        }
        public IEnumerable<QCControlDTO> GetControlDtosByIds(IEnumerable<int> ids)
        {
            // The filter on the DTO Id is translated by EF back to the entity key, and
            // `ids.Contains` becomes a SQL IN list; nothing runs until the caller enumerates.
            return GridProjection().Invoke(GetActives())
                                   .Where(t => ids.Contains(t.Id));
        }

        /// <summary>
        /// Static, so the mapping can be composed onto any `QCControl` query without a DAO
        /// instance; the `Invoke` calls in this class apply it.
        /// </summary>
        public static Func<IQueryable<QCControl>, IQueryable<QCControlDTO>> Projection()
        {
            return quality => quality
              .Select(l => new QCControlDTO
              {
                  Id = l.Id,
                  Active = l.Active,
                  Code = l.Code,
                  Name = l.Name,
                  Level = l.Level
              });
        }

        /// <summary>
        /// Grid mapping with nested lists that EF fills within the same projection; QCLots holds
        /// only the lot numbers of active linked lots.
        /// </summary>
        public Func<IQueryable<QCControl>, IQueryable<QCControlDTO>> GridProjection()
        {
            return quality => quality
              .Select(l => new QCControlDTO
              {
                  Id = l.Id,
                  Active = l.Active,
                  Code = l.Code,
                  ShortName = l.ShortName,
                  Level = l.Level,
                  Type = l.Type,
                  Instruments = l.Instruments.Select(i => new QCControlInstrumentDTO()
                  {
                      Id = i.InstrumentId,
                      Code = i.Instrument.Code,
                      Name = i.Instrument.Name
                  }).ToList(),
                  QCLots = l.QCLots.Where(c => c.QCLot.Active)
                                   .Select(m => m.QCLot.LotNumber)
                                   .ToList(),
                  ActiveFormatted = l.Active ? "Active" : "Inactive",
                  Tests = l.Tests.Select(x => x.Test.ShortName)
                                 .ToList()
              });
        }
        
        #region [QC Control Documents Methods]

        /// <summary>
        /// Creates the link between the provided QC control identifiers and the document identifiers, which
        /// only works when the provided document identifiers and the ones which were in the DB are not the same.
        /// </summary>
        /// <param name="ids">QC control identifiers</param>
        /// <param name="documentIds">Document identifiers which are going the be added as linked to other records</param>
        public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
        {
            // Both the controls and the requested documents are loaded up front, so the loop below
            // runs in memory without further lookups per document.
            var currentEntities = GetById(ids).ToList();
            var documentsRepository = _context.GetRepository<Document>().GetById(documentIds).ToList();

            foreach (var entity in currentEntities)
            {
                // Documents are matched by Id against those already linked, so re-sending an
                // existing link adds nothing. Example: a control linked to {1,2} with documentIds
                // {2,3} gains only document 3; nothing is ever removed here.
                var newDocuments = documentsRepository.Where(x => !entity.Documents.Select(y => y.Id).Contains(x.Id)).ToList();

                foreach (var newDocument in newDocuments)
                {
                    entity.Documents.Add(newDocument);
                }

                // Each control is staged separately, but nothing is written until the single bulk
                // commit after the loop.
                _context.Update(entity);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Creates and deletes the documents links for a unique QC control record.
        /// </summary>
        /// <param name="id">Unique qualiti control identifier</param>
        /// <param name="documentIds">Document identifiers which are going the be added as linked to other records</param>
        public void UpdateDocuments(int id, IEnumerable<int> documentIds)
        {
            // Unlike `AddDocuments`, this handles a single control and makes its links equal the
            // requested set, removing as well as adding.
            var entity = GetById(id);

            var documentsRepository = _context.GetRepository<Document>().GetById(documentIds).ToList();

            // Only ids that exist as `Document` rows can be added, since additions come from the
            // loaded repository list and not from the raw id list.
            var addedDocuments = documentsRepository.Where(x => !entity.Documents.Select(y => y.Id).Contains(x.Id)).ToList();

            // Materialized with `ToList` because removing from `entity.Documents` while
            // enumerating it would throw. Example: linked {1,2} and documentIds {2,3} give added
            // {3} and deleted {1}; an empty documentIds removes every link.
            var deletedDocuments = entity.Documents.Where(x => !documentIds.Contains(x.Id)).ToList();

            foreach (var document in addedDocuments)
            {
                entity.Documents.Add(document);
            }

            foreach (var document in deletedDocuments)
            {
                entity.Documents.Remove(document);
            }

            // Both additions and removals go out in one bulk commit, so the link set changes as a
            // whole.
            _context.Update(entity);
            _context.BulkCommit();
        }

        #endregion

        /// <summary>
        /// Update Instrumetns of each QC control
        /// </summary>
        public void UpdateQCInstrument(int QCId, IList<int> dtoInstrumentIds)
        {
            // Actual Instruments in qualitiControl
            var actualInstrument = GetAll()
                                                    .Where(t => t.Id == QCId)
                                                    .SelectMany(t => t.Instruments)
                                                    .ToArray();
            // Instruments in actualInstrument
            var actualIds = actualInstrument.Select(t => t.InstrumentId)
                                            .ToArray();
            //Add Intruments
            var intrumentsAdd = dtoInstrumentIds.Except(actualIds).ToList();
            //Delete Intruments
            var intrumentsDelete = actualIds.Except(dtoInstrumentIds).ToList();

            // `Except` returns distinct values, so duplicates in the request are harmless.
            // Example: existing {4,5} and requested {5,6,6} give add {6} and delete {4}.
            foreach (var id in intrumentsDelete.ToList())
            {
                
                // `Single` needs exactly one link row per instrument for this control; it throws
                // if the link table holds two rows for the same pair.
                var instruments = actualInstrument.Single(x => x.InstrumentId == id && x.QCControlId == QCId);
                _context.Delete(instruments);
            }
            foreach (var instrumentId in intrumentsAdd)
            {
                // Only the foreign keys are set; the join row is inserted directly rather than
                // added through the control's navigation collection.
                var instrumentQCControl = new M2MQCControlInstrument()
                {
                    QCControlId = QCId,
                    InstrumentId = instrumentId
                };
                _context.Insert(instrumentQCControl);
            }

            // Deletes and inserts are staged first and saved by one `Commit`, so the instrument
            // set is replaced in a single save.
            _context.Commit();
        }
        /// <summary>
        /// Updates all alpha results corresponding to existing lots and controls.
        /// </summary>
        /// <param name="controlsIds">Identifier of the control to whom its lot will update all its results based on the new limits</param>
        public void UpdateFlagsInControls(IEnumerable<int> controlsIds)
        {
            // Ids are queried in batches produced by `Split(1000)`, one query per batch, which
            // keeps each SQL IN list bounded; the batches are concatenated and loaded before any
            // flag changes.
            var controls = controlsIds.Split(1000)
                            .SelectMany(chunkIds => GetActives()
                                                    .Where(t => chunkIds.Contains(t.Id)))
                            .ToList();


            foreach (var control in controls)
            {
                foreach (var qcResult in control.QCResults)
                {
                    int qcResultInt;
                    // Only results that parse as `int` are re-flagged; values such as "12.5" or
                    // "Positive" keep their flag and are only staged for update.
                    if (!int.TryParse(qcResult.Result, out qcResultInt)) //It will change the flag only if the value is numeric.
                    {
                        _context.Update(qcResult);
                        continue;
                    }

                    // Limits come from the active numeric result for the same test on the result's
                    // lot; `SingleOrDefault` throws if the lot has two active limits for one test.
                    var numericResult = qcResult.QCLot.NumericResults.Where(t => t.Active)
                        .SingleOrDefault(t => t.TestId == qcResult.TestId);

                        // With no matching limits the flag is left as it was.
                        if (numericResult != null)
                    {
                        // A result becomes Abnormal only when both limits exist and the value
                        // falls outside them, with both bounds inclusive as normal. Example: min
                        // 10 and max 20 make "25" Abnormal and "20" Normal; with either limit
                        // missing, every integer result becomes Normal.
                        if (numericResult.MaxValue.HasValue)
                        {
                            if (numericResult.MinValue.HasValue)
                            {
                                if (qcResultInt < numericResult.MinValue.Value || qcResultInt > numericResult.MaxValue.Value)
                                {
                                    qcResult.Flag = Core.Shared.Enums.ResultFlagAlpha.Abnormal;
                                    continue;
                                }
                            }
                        }
                        qcResult.Flag = Core.Shared.Enums.ResultFlagAlpha.Normal;
                    }
                    
                    _context.Update(qcResult);
                }
            }

            // All staged result changes across every control are saved in one bulk commit.
            _context.BulkCommit();
        }

        /// <summary>
        /// Get Instrument of QCControl
        /// </summary>
        public IEnumerable<int> GetQCInstrumentIds(int QCId)
        {
            // Reads the link table directly and materializes the ids, so the returned array no
            // longer depends on the context.
            return _context.GetRepository<M2MQCControlInstrument>()
                .GetAll()
                .Where(t => t.QCControlId == QCId)
                .Select(t => t.InstrumentId)
                .ToArray();
        }

        /// <summary>
        /// Count Instrument of QCControl
        /// </summary>
        public int GetQCInstrumentCount(int QCId)
        {
            // The count is computed in SQL without loading any rows.
            return _context.GetRepository<M2MQCControlInstrument>()
                .GetAll()
                .Where(t => t.QCControlId == QCId)
                .Count();
        }

        /// <summary>
        /// Update QCLot of each QC control
        /// </summary>
        public void UpdateQCLots(int QCId, IList<int> dtoLottIds)
        {
            // Actual Lots in qualitiControl
            var actualLotts = GetAll()
                                                    .Where(t => t.Id == QCId)
                                                    .SelectMany(t => t.QCLots)
                                                    .ToArray();
            // Lots in actualLotts
            var actualIds = actualLotts.Select(t => t.QCLotId)
                                            .ToArray();
            //Add Lots
            var lotsAdd = dtoLottIds.Except(actualIds).ToList();
            //Delete Lots
            var lotsDelete = actualIds.Except(dtoLottIds).ToList();

            // `Single` needs exactly one link row per lot for this control. Example: existing lots
            // {1,2} and requested {2,3} delete the link to 1 and insert one for 3.
            foreach (var id in lotsDelete)
            {
                var lots = actualLotts.Single(x => x.QCLotId == id && x.QCControlId == QCId);
                _context.Delete(lots);
            }
            foreach (var lottId in lotsAdd)
            {
                var lotQCControl = new M2MQCControlQCLot()
                {
                    QCControlId = QCId,
                    QCLotId = lottId
                };
                // The new link row carries only the two keys; the lot itself must already exist
                // for the commit to succeed.
                _context.Insert(lotQCControl);
            }

            // The whole lot reconciliation is saved by one `Commit`.
            _context.Commit();
        }

        /// <summary>
        /// Get QCLots of QCControl
        /// </summary>
        public IEnumerable<int> GetQCLotIds(int QCId)
        {
            // Returns the linked lot ids whatever the lot's Active state, unlike the grid
            // projections, which list only active lots.
            return _context.GetRepository<M2MQCControlQCLot>()
                .GetAll()
                .Where(t => t.QCControlId == QCId)
                .Select(t => t.QCLotId)
                .ToArray();
        }

        /// <summary>
        /// Count QCLots of QCControl
        /// </summary>
        public int GetQCLotCount(int QCId)
        {
            // Executed as a SQL COUNT over the link rows for this control.
            return _context.GetRepository<M2MQCControlQCLot>()
                .GetAll()
                .Where(t => t.QCControlId == QCId)
                .Count();
        }
        /// <summary>
        /// Get Control with new results
        /// </summary>
        public IEnumerable<QCControlResultDTO> GetControlWithNewResults(IEnumerable<int> ids)
        {

            // The result DAO shares this `_context`, so its queries run on the same unit of work.
            var repo = new DAOQCResult(_context);
            var entities = GetActives().Where(t => ids.Contains(t.Id));
            // Same shape as `GridProjection`, but materialized here with `ToList` so Results can
            // be assigned to each DTO afterwards.
            var grdResults = entities.Select(l => new QCControlResultDTO
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                ShortName = l.ShortName,
                Level = l.Level,
                Type = l.Type,
                Instruments = l.Instruments.Select(i => new QCControlInstrumentDTO()
                {
                    Id = i.InstrumentId,
                    Code = i.Instrument.Code,
                    Name = i.Instrument.Name
                }).ToList(),
                QCLots = l.QCLots.Where(c => c.QCLot.Active)
                    .Select(m => m.QCLot.LotNumber).ToList(),
                ActiveFormatted = l.Active ? "Active" : "Inactive",
                Tests = l.Tests.Select(x => x.Test.ShortName).ToList()
            }).ToList();

            foreach (var l in grdResults)
            {
                // One further query per control, so the number of round trips grows with the
                // number of ids.
                l.Results = repo.GetResultByControl(l.Id);
            }
            return grdResults;
        }

        /// <summary>
        /// Get QC Control info and results for all tests.
        /// </summary>
        /// <param name="ids">Ids of QCControls to return.</param>
        /// <param name="resultIds">Ids of QCResult to return. Pass an empty list for all results.</param>
        public IEnumerable<QCControlResultDTO> GetControlWithResults(IEnumerable<int> ids, IEnumerable<int> resultIds)
        {

            // Controls come from `GetAll()`, so inactive ones are included. After `ToList` the
            // mapping below runs in memory, which lets the null check on `QCLot` and `?.` on
            // `MeasuringUnit` act as plain C#.
            return ids.Split(1000)
                .SelectMany(chunkIds => GetAll()
                                        .Where(t => chunkIds.Contains(t.Id)))
                .ToList()
                .Select(l => new QCControlResultDTO
                {
                    Id = l.Id,
                    Active = l.Active,
                    Code = l.Code,
                    ShortName = l.ShortName,
                    Level = l.Level,
                    Type = l.Type,
                    Instruments = l.Instruments.Select(i => new QCControlInstrumentDTO()
                    {
                        Id = i.InstrumentId,
                        Code = i.Instrument.Code,
                        Name = i.Instrument.Name
                    }).ToList(),
                    QCLots = l.QCLots.Where(c => c.QCLot.Active)
                        .Select(m => m.QCLot.LotNumber).ToList(),
                    ActiveFormatted = l.Active ? "Active" : "Inactive",
                    Tests = l.Tests.Select(x => x.Test.ShortName).ToList(),

                    Results = l.QCResults
                        .Where(r => !resultIds.Any() || resultIds.Contains(r.Id))
                        .Select(r => new QCResultDTO
                        {
                            Id = r.Id,
                            ControlId = r.QCControlId,
                            ControlName = r.QCControl.ShortName,
                            TestId = r.TestId,
                            Run = r.Run,
                            TestName = r.Test.ShortName,
                            Instrument = r.InstrumentId,
                            InstrumentName = r.Instrument.Name,
                            Result = r.Result,
                            Flag = r.Flag,
                            QcControlMeasuringUnitId = r.QCControl.MeasuringUnitId,
                            QcControlMeasuringUnit = r.QCControl.MeasuringUnit?.ShortName,
                            QcLotDto = r.QCLot == null ? null : new QCLotDTO
                            {
                                Id = r.QCLot.Id,
                                Code = r.QCLot.Code,
                                LotNumber = r.QCLot.LotNumber,
                                Name = r.QCLot.Name,
                                QCLotType = r.QCLot.QcLotType,
                                AlphaResults = r.QCLot.AlphaResults.Select(a => new AlphaResultDTO
                                {
                                    Active = a.Active,
                                    Result = a.Result,
                                    Flag = a.Flag,
                                    IsExpected = a.IsExpected,
                                }).ToList(),
                                NumericResults = r.QCLot.NumericResults.Select(n => new NumericResultDTO
                                {
                                    TestId = n.TestId,
                                    MinValue = n.MinValue,
                                    MaxValue = n.MaxValue,
                                    Active = n.Active,
                                    DecimalValues = n.DecimalValues,
                                    MeasuringUnitId = n.MeasuringUnitId,

                                    MeasuringUnitName = n.MeasuringUnitId.HasValue ? n.MeasuringUnit.ShortName : string.Empty,
                                }).ToList(),
                            },
                            EntryDate = r.EntryDate
                        }).ToList()
                });
        }

        /// <summary>
        /// Get Control With Out Results
        /// </summary>
        public IEnumerable<QCControlResultDTO> GetControlWithOutResults(IEnumerable<int> ids)
        {
           // Uses `GetAll()` in a single query without batching, so inactive controls are returned
           // and every id goes into one IN list.
           var entities = GetAll()
                .Where(t => ids.Contains(t.Id)) ;
            var grdResults = entities.Select(l => new QCControlResultDTO
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                ShortName = l.ShortName,
                Level = l.Level,
                Type = l.Type,
                Instruments = l.Instruments.Select(i => new QCControlInstrumentDTO()
                {
                    Id = i.InstrumentId,
                    Code = i.Instrument.Code,
                    Name = i.Instrument.Name
                }).ToList(),
                QCLots = l.QCLots.Where(c => c.QCLot.Active)
                    .Select(m => m.QCLot.LotNumber).ToList(),
                ActiveFormatted = l.Active ? "Active" : "Inactive",
                Tests = l.Tests.Select(x => x.Test.ShortName).ToList()
            }).ToList();

            // The list is already materialized, and Results is left unset on each DTO.
            return grdResults;
        }

        /// <summary>
        /// Get Comment of QCControl
        /// </summary>
        public string GetCommentById(int id)
        {
            // Returns null when no control has this id.
            return GetAll()
                .Where(t => t.Id == id)
                .Select(t => t.Comment)
                .SingleOrDefault();
        }

        /// <summary>
        /// Update Comment
        /// </summary>
        public void UpdateComments(int id, string comment)
        {
            // The change goes through the base `Update` and not `_context.Update`, so whether it
            // is saved immediately depends on that method.
            var control = GetById(id);
            control.Comment = comment;
            Update(control);
        }


        /// <summary>
        /// Returns the tests count for the given control
        /// </summary>
        /// <param name="id">Control id</param>
        /// <returns>Tests count</returns>
        public int GetTestCount(int id)
        {
            // Runs the same SQL count as `GetQCTestCount`.
            return _context.GetRepository<M2MQCControlTest>()
                .GetAll()
                .Where(t => t.QCControlId == id)
                .Count();
        }

        /// <summary>
        /// Update DTO tests of QcControl
        /// </summary>
        public void UpdateQCTest(int QCId, IList<int> dtoTestIds)
        {
            // Actual Tests in qualitiControl
            var actualTests = GetAll()
                .Where(t => t.Id == QCId)
                .SelectMany(t => t.Tests)
                .ToArray();
            // Test in actualTests
            var actualIds = actualTests.Select(t => t.TestId)
                .ToArray();
            //Add Tests
            var testsAdd = dtoTestIds.Except(actualIds).ToList();
            //Delete Tests
            var testsDelete = actualIds.Except(dtoTestIds).ToList();

            // Example: existing tests {7,8} and requested {8,9} delete the link to 7 and add 9;
            // `Single` needs exactly one link row per test for this control.
            foreach (var id in testsDelete.ToList())
            {
                var test = actualTests.Single(x => x.TestId == id && x.QCControlId == QCId);
                _context.Delete(test);
            }
            foreach (var testId in testsAdd)
            {
                // The join row carries only the two keys and is staged for insert.
                var testQualitiControl = new M2MQCControlTest()
                {
                    QCControlId = QCId,
                    TestId = testId
                };
                _context.Insert(testQualitiControl);
            }

            // Test link deletes and inserts are saved together by one `Commit`.
            _context.Commit();
        }

        /// <summary>
        /// Get Identifier test of QcControl
        /// </summary>
        public IEnumerable<int> GetQCTestIds(int QCId)
        {
            // The ids are materialized as an array, so the result no longer depends on the
            // context.
            return _context.GetRepository<M2MQCControlTest>()
                .GetAll()
                .Where(t => t.QCControlId == QCId)
                .Select(t => t.TestId)
                .ToArray();
        }
        /// <summary>
        /// Count test of QcControl
        /// </summary>
        public int GetQCTestCount(int QCId)
        {
            // Counts the rows in the test link table for this control in SQL.
            return _context.GetRepository<M2MQCControlTest>()
                .GetAll()
                .Where(t => t.QCControlId == QCId)
                .Count();
        }
    }
}
