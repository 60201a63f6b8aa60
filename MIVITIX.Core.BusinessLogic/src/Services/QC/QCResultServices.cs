/*
 * Reads and writes QC results through a unit of work instead of a DAO. Reads map entities to DTOs
 * with the shared DataAccessMapper, either after loading or inside the query through ProjectTo.
 * GetResultByControl builds blank entry rows for a control's next run, one per active lot and
 * test. SaveAlphaResult inserts those rows once they are filled, and UpdateAlphaResults rewrites
 * existing rows matched by Id. Writes queue their entities and save them with one bulk commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Shared.Extensions;
using System.Linq.Expressions;
namespace MIVITIX.Core.BusinessLogic.Services.QC
{
    public class QCResultServices : IQCResultServices
    {
        private readonly IUnitOfWork _context;

        public QCResultServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Dispose also disposes the unit of work passed in here, so the caller should not use it
        /// after this service is disposed.
        /// </summary>
        public QCResultServices(IUnitOfWork context)
        {
            _context = context;
        }

        public QCResultDTO GetById(int id)
        {
            return DataAccessMapper.Instance.Mapper.Map<MIVITIX.Core.Domain.Data.Entities.QC.QCResult, QCResultDTO>(_context.GetRepository<MIVITIX.Core.Domain.Data.Entities.QC.QCResult>().GetById(id));
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IEnumerable<QCResultDTO> GetActives()
        {
            // ProjectTo folds the mapping into the query, so the query is deferred and selects
            // only the DTO's columns when it is enumerated.
            return _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.QC.QCResult>().GetActives().ProjectTo<QCResultDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void SaveResult(IEnumerable<QCResultDTO> results)
        {

            // Entities are built lazily from the DTOs, with Active set and both dates taken from
            // DateTime.UtcNow. QCLotId comes from r.QcLotDto.Id, so every DTO needs a lot DTO.
            _context.BulkInsertMultiple<MIVITIX.Core.Domain.Data.Entities.QC.QCResult>(results.Select(r => new MIVITIX.Core.Domain.Data.Entities.QC.QCResult()
            {
                Active = true,
                CreatedDate = DateTime.UtcNow,
                LastModifiedDate = DateTime.UtcNow,
                InstrumentId = r.Instrument,
                QCControlId = r.ControlId,
                QCLotId = r.QcLotDto.Id,
                TestId = r.TestId,
                Run = r.Run,
                EntryDate = r.EntryDate,
                Result = r.Result,
                Flag = r.Flag
            }));
        }

        public IQueryable<QCResultDTO> GetAll()
        {
            return _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.QC.QCResult>().GetAll(true).ProjectTo<QCResultDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        }

        public IList<QCAnalyticResultDTO> GetQCResultById(IEnumerable<int> ids)
        {
            var result = new List<QCAnalyticResultDTO>();
            foreach (var shunk in ids.Split(1000))
            {
                // Each chunk from Split(1000) gets its own query filtered by Contains on Id.
                // AddRange runs that query at once, so every row is loaded before the list is
                // returned.
                var chunkResult = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.QC.QCResult>().GetAll(false).Where(t => shunk.Contains(t.Id)).ProjectTo<QCAnalyticResultDTO>(DataAccessMapper.Instance.ConfigurationProvider);
                result.AddRange(chunkResult);
            }
            return result;

        }

        public IEnumerable<QCAlphaResultDTO> GetResultByControl(int controlId)
        {
            // The control's lots, tests and instruments used below are read through its navigation
            // properties.
            var control = _context.GetRepository<QCControl>().GetById(controlId);

            var result = new List<QCAlphaResultDTO>();

            // check if the control has assign lots and tests, if not then just return an dto lot is empty

            if (!control.QCLots.Any() || !control.Tests.Any())
            {
                var missingLot = !control.QCLots.Any();
                var missingTest = !control.Tests.Any();

                if (missingLot || missingTest)
                {
                    // The error row carries only the control's id and name plus the two flags, and
                    // it is returned alone. For example, a control with tests but no lots gives
                    // MissingLot true and MissingTest false.
                    var errorRow = new QCAlphaResultDTO
                    {
                        Id = control.Id,
                        ControlId = control.Id,
                        ControlName = control.ShortName,
                        MissingLot = missingLot,
                        MissingTest = missingTest
                    };
                    result.Add(errorRow);
                    return result;
                }
            }



            // All rows from one call share a run number. It is 1 for a control with no results,
            // otherwise the highest saved Run plus one, e.g. saved runs 1 to 3 give 4.
            var run = 1;

            var qryRun = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.QC.QCResult>().GetAll(false).Where(t => t.QCControlId == control.Id);
            if (qryRun.Any())
            {
                run = qryRun.Max(t => t.Run) + 1;
            }

            var instruments = control.Instruments.Select(i => i.Instrument).ToList();
            var tests = control.Tests.Select(t => t.Test).ToList();

            // Only active lots yield rows, so the row count is active lots times tests, e.g. 2
            // active lots and 3 tests give 6. If every linked lot is inactive, the list is empty.
            foreach (var lot in control.QCLots.Where(l => l.QCLot.Active))
            {
                foreach (var test in tests)
                {
                    // Id holds the control id, not a result id, and Result, Flag and Comment are
                    // left for entry. EntryDate uses local time, which SaveAlphaResult converts to
                    // UTC.
                    var qcAlphaResult = new QCAlphaResultDTO()
                    {
                        Id = control.Id,
                        ControlId = control.Id,
                        ControlName = control.ShortName,
                        TestId = test.Id,
                        Run = run,
                        TestName = test.ShortName,
                        QcLotDto = new QCLotDTO()
                        {
                            Id = lot.QCLot.Id,
                            Code = lot.QCLot.Code,
                            LotNumber = lot.QCLot.LotNumber,
                            Name = lot.QCLot.Name,
                            QCLotType = lot.QCLot.QcLotType,
                            AlphaResults = lot.QCLot.AlphaResults.Select(a => new AlphaResultDTO()
                            {
                                Active = a.Active,
                                Result = a.Result,
                                Flag = a.Flag,
                                IsExpected = a.IsExpected,
                                ReferenceRange = a.ReferenceRange
                            }).ToList()
                        },
                        DecimalValues = string.Empty,
                        EntryDate = DateTime.Now
                    };

                    // The instrument is prefilled only when the control has exactly one; with none
                    // or several it stays unset.
                    if (instruments.Count == 1)
                    {
                        qcAlphaResult.InstrumentName = instruments[0].Name;
                        qcAlphaResult.Instrument = instruments[0].Id;
                    }

                    result.Add(qcAlphaResult);
                }
            }

            return result;
        }

        public List<QCLotAlphaConfigDTO> GetLotAlphaConfigByControl(IEnumerable<int> ids)
        {            
            // Each lot link of each matching active control becomes one config, so a lot linked to
            // two requested controls appears twice. Lot activity is not checked here, and
            // ReferenceRange is not copied.
            return _context.GetRepository<QCControl>()
                .GetActives()
                .Where(t => ids.Contains(t.Id))
                .SelectMany(t => t.QCLots)
                .Select(t => new QCLotAlphaConfigDTO()
                {
                    LotId = t.QCLotId,
                    AlphaResults = t.QCLot.AlphaResults.Select(a => new AlphaResultDTO()
                    {
                        Active = a.Active,
                        Result = a.Result,
                        Flag = a.Flag,
                        IsExpected = a.IsExpected
                    }).ToList()
                }).ToList();
        }

        public void SaveAlphaResult(IEnumerable<QCAlphaResultDTO> resultDto)
        {
            foreach (var dto in resultDto)
            {
                // PreviewResultFlag must name a ResultFlagAlpha member, or Enum.Parse throws and
                // nothing is committed. Active and the created and modified dates are not set
                // here, unlike SaveResult.
                var entity = new QCResult()
                {
                    QCLotId = dto.QcLotDto.Id,
                    QCControlId = dto.ControlId,
                    TestId = dto.TestId,
                    EntryDate = dto.EntryDate.ToUniversalTime(),
                    Run = dto.Run,
                    Comment = dto.Comment,
                    Result = dto.Result,
                    Flag = (ResultFlagAlpha)Enum.Parse(typeof(ResultFlagAlpha), dto.PreviewResultFlag),
                    InstrumentId = dto.Instrument,
                    ExpectedResult = dto.PreviewExpectedResult
                };

                _context.Insert(entity);
            }
            // One BulkCommit saves all queued inserts, and it runs even for an empty input.
            _context.BulkCommit(true);
        }

        public void UpdateAlphaResults(IEnumerable<QCAlphaResultDTO> resultDto)
        {
            // Materializing once lets the loop below search the same DTOs without enumerating the
            // input again.
            var dtos = resultDto as QCAlphaResultDTO[] ?? resultDto.ToArray();
            var ids = dtos.Select(t => t.Id);
            // Only rows whose Id is among the DTO ids are loaded; DTOs with no matching row are
            // skipped.
            foreach (var item in _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.QC.QCResult>().GetAll(false).Where(t => ids.Contains(t.Id)).Select(t => t))
            {
                // Single throws if two DTOs share the same Id.
                var dto = dtos.Single(t => t.Id == item.Id);
                item.Result = dto.Result;
                item.InstrumentId = dto.Instrument;
                // The entry date is stored as given, without the UTC conversion that
                // SaveAlphaResult applies.
                item.EntryDate = dto.EntryDate;
                item.Flag = (ResultFlagAlpha)Enum.Parse(typeof(ResultFlagAlpha), dto.PreviewResultFlag);
                item.ExpectedResult = dto.PreviewExpectedResult;
            }
            _context.BulkCommit(true);
        }
    }
}
