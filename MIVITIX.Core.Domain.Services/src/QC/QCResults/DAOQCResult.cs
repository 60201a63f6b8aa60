/*
 * Reads and writes QC result entities: two projections turn stored results into display or report
 * DTOs, GetResultByControl builds unsaved entry rows for a control's next run,
 * GetResultByControlIds loads results for many controls, and SaveResult and UpdateResults write
 * DTO values back. GetResultByControl works on the shared _context and builds its helper DAOs on
 * that same unit of work. GetResultByControlIds instead opens its own DAOQCControl from the stored
 * connection string and configuration, which only the first constructor sets. SaveResult commits
 * once per row, while UpdateResults edits the loaded entities and saves them with a single
 * BulkCommit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Services.QC.QCControls;
using MIVITIX.Core.Domain.Services.Tests;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.DataTransferObjects.Reports;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.QC.QCResults
{
    public class DAOQCResult : DAO<Data.Entities.QC.QCResult>, IDAOQCResult
    {
        /// <summary>
        /// Kept only so GetResultByControlIds can open a separate DAOQCControl; with the
        /// EfUnitOfWork constructor both fields stay null.
        /// </summary>
        private readonly string _connectionString;
        private readonly SqlConfiguration _sqlConfiguration;

        public DAOQCResult(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            _connectionString = connectionString;
            _sqlConfiguration = configuration;
        }

        public DAOQCResult(EfUnitOfWork context) : base(context)
        {
        }

        #region Projection
        /// <summary>
        /// Returns a function that appends a Select to any result query, so the mapping is composed
        /// into the query instead of running over loaded objects. Lot details are filled only when
        /// QCLot is not null, and MeasuringUnitName falls back to an empty string when
        /// MeasuringUnitId is null. Instrument id and Flag are not mapped here.
        /// </summary>
        public static Func<IQueryable<Data.Entities.QC.QCResult>, IQueryable<QCResultDTO>> Projection()
        {
            return e => e.Select(l => new QCResultDTO
                {
                    Id = l.Id,
                    Active = l.Active,
                    ControlId = l.QCControlId,
                    ControlName = l.QCControl.ShortName,
                    Run = l.Run,
                    TestId = l.TestId,
                    TestName = l.Test.ShortName,
                    InstrumentName = l.Instrument.Name,
                    Result = l.Result,
                    QcLotDto = l.QCLot != null ? new QCLotDTO
                    {
                        Id = l.QCLot.Id,
                        Code = l.QCLot.Code,
                        LotNumber = l.QCLot.LotNumber,
                        Name = l.QCLot.Name,
                        QCLotType = l.QCLot.QcLotType,
                        AlphaResults = l.QCLot.AlphaResults.Select(a =>
                            new AlphaResultDTO
                            {
                                Result = a.Result,
                                Flag = a.Flag,
                                Active = a.Active,
                                IsExpected = a.IsExpected
                            }).ToList(),
                        NumericResults = (l.QCLot.NumericResults.Select(n => new NumericResultDTO
                        {
                            TestId = n.TestId,
                            MinValue = n.MinValue,
                            MaxValue = n.MaxValue,
                            Active = n.Active,
                            DecimalValues = n.DecimalValues,
                            MeasuringUnitId = n.MeasuringUnitId,
                            MeasuringUnitName = n.MeasuringUnitId != null ? n.MeasuringUnit.ShortName : string.Empty
                        }).ToList()),
                        QCControls = l.QCLot.QCControls.Select(q => q.QCControl.Code).ToList()
                    } : null,
                    EntryDate = l.EntryDate,
                }
            );
        }

        /// <summary>
        /// Flat report shape: the stored Result and Flag go to ResultDb and FlagDb, and the lot is
        /// reduced to its LotNumber.
        /// </summary>
        public static Func<IQueryable<Data.Entities.QC.QCResult>, IQueryable<QCReportResultDTO>> ReportProjection()
        {
            return e => e.Select(l => new QCReportResultDTO
                {
                   Id = l.Id,
                   Active = l.Active,
                   ControlName = l.QCControl.ShortName,
                   Run = l.Run,
                   TestName = l.Test.ShortName,
                   InstrumentName = l.Instrument.Name,
                   ResultDb = l.Result,
                   EntryDate = l.EntryDate,
                   LotNumber = l.QCLot.LotNumber,
                   FlagDb = l.Flag,
                }
            );
        }
        #endregion

        #region Interface impl
        public IQueryable<Data.Entities.QC.QCResult> GetEntitiesByIds(IEnumerable<int> ids)
        {
            // Deferred query, so it runs only when the caller enumerates it.
            return GetAll().Where(t => ids.Contains(t.Id));
        }

        /// <summary>
        /// Builds blank result rows for a control's next run: one row per test for each active
        /// NUMERIC lot, plus a marker row per lot naming the tests that lot has no active numeric
        /// range for. A control with no lots or no tests yields a single marker row with MissingLot
        /// and/or MissingTest set. Rows are not saved here.
        /// </summary>
        public IEnumerable<QCResultDTO> GetResultByControl(int controlId)
        {
            var daoTests = new DAOTest(_context);
            var daoControl = new DAOQCControl(_context);
            var control = _context.GetRepository<Data.Entities.QC.QCControl>().GetById(controlId);
            var resultDto = new List<QCResultDTO>();

            if (!control.QCLots.Any() || !control.Tests.Any())
            {
                var missingLot = (!control.QCLots.Any());
                var missingTest = (!control.Tests.Any());
                if (missingLot || missingTest)
                {
                    var dto = new QCResultDTO
                    {
                        Id = control.Id,
                        ControlId = control.Id,
                        ControlName = control.ShortName,
                        MissingLot = missingLot,
                        MissingTest = missingTest,
                    };
                    resultDto.Add(dto);
                    // Returns early because without lots or tests there is nothing to build rows
                    // from.
                    return resultDto;
                }
            }

            // The next run number is the highest stored Run for this control plus one, or 1 if the
            // control has no results yet; with runs 1, 2 and 3 stored, new rows get Run 4.
            var nextoNumToTestFormmattedResult = 1;
            var qcresultsOfControl = GetAll().Where(t => t.QCControlId == control.Id);
            if (qcresultsOfControl.Any())
            {
                nextoNumToTestFormmattedResult = qcresultsOfControl.Max(t => t.Run) + 1;
            }

            // The instrument list is used only to preset the instrument when the control has
            // exactly one.
            var instruments = control.Instruments.Select(i => i.Instrument).ToList();
            var testIds = daoControl.GetQCTestIds(controlId).ToList();

            foreach (var qcLotControl in control.QCLots.Where(l => l.QCLot.Active))
            {
                // Reloaded for every lot because the narrowing near the end of this block replaces
                // qcTestDtos for the current lot only, and the next lot must start from the full
                // test list again.
                var qcTestDtos = daoTests.GetQcTestByIds(testIds).ToList();

                // Lots of any other type produce no rows.
                if (qcLotControl.QCLot.QcLotType == Shared.Enums.QCLotType.NUMERIC)
                {
                    // Tests with an active numeric range in this lot; e.g. control tests A, B and
                    // C with active ranges for A and C give one marker row listing "B" and entry
                    // rows for A and C only.
                    var testXLot = qcLotControl.QCLot.NumericResults.Where(nr => nr.Active).Select(nr => nr.TestId).ToList();
                    var testMissingLot = qcTestDtos.Where(t => testXLot.Contains(t.Id)).ToList();
                    if (qcTestDtos.Count > testMissingLot.Count)
                    {
                        var testMissing = qcTestDtos.Where(t => !testXLot.Contains(t.Id)).ToList();
                        // Names are joined with "; " into one string for MissingLotTests.
                        var testMissingNames = string.Join("; ", testMissing.Select(t => t.ShortName));
                        var emptyResultDto = new QCResultDTO
                        {
                            Id = control.Id,
                            ControlId = control.Id,
                            ControlName = control.ShortName,
                            QcLotDto = new QCLotDTO
                            {
                                Id = qcLotControl.QCLotId,
                                LotNumber = qcLotControl.QCLot.LotNumber
                            },
                            MissingLotTests = testMissingNames,
                            MissingLotTest = true,
                        };
                        resultDto.Add(emptyResultDto);

                        // Drops the tests without a range so no entry row is built for them.
                        qcTestDtos = testMissingLot;
                    }

                    foreach (var test in qcTestDtos)
                    {
                        // Id is the control's id, not a result id, since the row is not stored
                        // yet. EntryDate is the local current time. DecimalValues comes from the
                        // first numeric result of the lot whose TestId matches, whether active or
                        // not.
                        var dto = new QCResultDTO
                        {
                            Id = control.Id,
                            ControlId = control.Id,
                            ControlName = control.ShortName,
                            TestId = test.Id,
                            Run = nextoNumToTestFormmattedResult,
                            TestName = test.ShortName,
                            QcLotDto = new QCLotDTO
                            {
                                Id = qcLotControl.QCLot.Id,
                                Code = qcLotControl.QCLot.Code,
                                LotNumber = qcLotControl.QCLot.LotNumber,
                                Name = qcLotControl.QCLot.Name,
                                QCLotType = qcLotControl.QCLot.QcLotType,
                                NumericResults = qcLotControl.QCLot.NumericResults.Select(n => new NumericResultDTO
                                {
                                    TestId = n.TestId,
                                    MinValue = n.MinValue,
                                    MaxValue = n.MaxValue,
                                    Active = n.Active,
                                    DecimalValues = n.DecimalValues,
                                    MeasuringUnitId = n.MeasuringUnitId,
                                    MeasuringUnitName = n.MeasuringUnitId != null ? n.MeasuringUnit.ShortName : string.Empty
                                }).ToList()
                            },
                            DecimalValues = qcLotControl.QCLot.NumericResults.FirstOrDefault(x => x.TestId == test.Id)?.DecimalValues,
                            EntryDate = DateTime.Now
                        };

                        // With zero or several instruments the instrument is left unset for the
                        // caller to choose.
                        if (instruments.Count == 1)
                        {
                            dto.InstrumentName = instruments[0].Name;
                            dto.Instrument = instruments[0].Id;
                        }

                        resultDto.Add(dto);
                    }
                }
            }

            return resultDto;
        }

        public IEnumerable<QCReportResultDTO> GetReportResultDto(int lotId)
        {
            // All results of one lot, mapped through ReportProjection; the query stays deferred
            // until the caller enumerates it.
            return ReportProjection().Invoke(GetAll().Where(t => t.QCLotId == lotId));
        }

        public IEnumerable<QCResultDTO> GetResultByControlIds(IEnumerable<int> controlIds)
        {
            // A separate DAOQCControl built from the stored connection string, disposed at the end
            // of the using block.
            using (var controlResults = new DAOQCControl(_connectionString, _sqlConfiguration))
            {
                var ids = controlIds.ToList();
                // Split(1000) breaks the ids into groups that are passed to GetById one group at a
                // time. Both ToList calls run inside the using block, so all controls and their
                // results are loaded and mapped before controlResults is disposed. Unlike
                // Projection, this mapping also fills Instrument and Flag.
                return ids.Split(1000).SelectMany(chunkIds => controlResults.GetById(chunkIds)).ToList().SelectMany(t => t.QCResults.Select(r => new QCResultDTO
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
                    QcLotDto = r.QCLot != null ? new QCLotDTO
                    {
                        Id = r.QCLot.Id,
                        Code = r.QCLot.Code,
                        LotNumber = r.QCLot.LotNumber,
                        Name = r.QCLot.Name,
                        QCLotType = r.QCLot.QcLotType,
                        AlphaResults = r.QCLot.AlphaResults.Select(a => new AlphaResultDTO
                        {
                            Result = a.Result,
                            Flag = a.Flag,
                            Active = a.Active,
                            IsExpected = a.IsExpected
                        }).ToList(),
                        NumericResults = r.QCLot.NumericResults.Select(n => new NumericResultDTO
                        {
                            TestId = n.TestId,
                            MinValue = n.MinValue,
                            MaxValue = n.MaxValue,
                            Active = n.Active,
                            DecimalValues = n.DecimalValues,
                            MeasuringUnitId = n.MeasuringUnitId,
                            MeasuringUnitName = n.MeasuringUnitId != null ? n.MeasuringUnit.ShortName : string.Empty
                        }).ToList(),
                    } : null,
                    EntryDate = r.EntryDate
                })).ToList();
            }
        }

        /// <summary>
        /// Each DTO becomes a new entity that is inserted and committed on its own, so rows
        /// committed before a failing one stay saved. Every DTO needs a non-null QcLotDto.
        /// </summary>
        public void SaveResult(IEnumerable<QCResultDTO> resultDto)
        {
            foreach (var r in resultDto)
            {
                var result = new Data.Entities.QC.QCResult()
                {
                    QCLotId = r.QcLotDto.Id,
                    QCControlId = r.ControlId,
                    TestId = r.TestId,
                    EntryDate = r.EntryDate.ToUniversalTime(),
                    Run = r.Run,
                    Comment = r.Comment,
                    Result = r.ResultFormatted,
                    Flag = (Shared.Enums.ResultFlagAlpha)Enum.Parse(typeof(Shared.Enums.ResultFlagAlpha), r.PreviewResultFlag),
                    InstrumentId = r.Instrument,
                    ExpectedResult = r.PreviewExpectedResult,
                    MeasuringUnitId = r.MeasuringUnitId,
                };

                _context.Insert(result);
                _context.Commit();
            }
        }

        public void UpdateResults(IEnumerable<QCResultDTO> resultDto)
        {

            // Reuses the input if it is already an array, otherwise copies it once so the id list
            // and later lookups do not enumerate the source again.
            var resultsToUpdate = resultDto as QCResultDTO[] ?? resultDto.ToArray();
            var ids = resultsToUpdate.Select(t => t.Id);
            // Loads only the stored results whose ids appear in the input; input ids with no
            // stored match are skipped without error.
            var qcResults = GetAll().Where(t => ids.Contains(t.Id)).Select(t => t);

            foreach (var item in qcResults)
            {
                //Got the qcresult to update, now we change properties
                var qcResult = resultsToUpdate.Single(t => t.Id == item.Id);
                item.Result = qcResult.ResultFormatted;
                item.InstrumentId = qcResult.Instrument;
                // EntryDate is copied as given, with no UTC conversion.
                item.EntryDate = qcResult.EntryDate;
                // Same enum-by-name parsing as SaveResult, with the same exception on a null or
                // unknown flag name.
                item.Flag = (Shared.Enums.ResultFlagAlpha)Enum.Parse(typeof(Shared.Enums.ResultFlagAlpha), qcResult.PreviewResultFlag);
                item.ExpectedResult = qcResult.PreviewExpectedResult;
                item.MeasuringUnitId = qcResult.MeasuringUnitId;
            }

            // All edits made in the loop are saved together by one BulkCommit.
            _context.BulkCommit();
        }
        #endregion
    }
}
