/*
 * Reads quality-control control records through an Entity Framework unit of work and shapes them
 * into transfer objects. One path fetches a single active control by code using an AutoMapper
 * projection. Another projects active controls by id and then fills each control's results through
 * a QCResultServices instance that shares the same unit of work. A third loads controls by id in
 * chunks through GetAll(false) and builds their results in memory, optionally narrowed to given
 * result ids. The unit of work is created in the constructor and released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.QC;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using LinqKit;

namespace MIVITIX.Core.BusinessLogic.Services.QC
{
    public class QCControlServices : IQCControlServices
    {
        /// <summary>
        /// The single unit of work behind every query here, also handed to QCResultServices, so
        /// both services read through one context.
        /// </summary>
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Opens a new EfUnitOfWork on the connection string; this instance owns it until Dispose
        /// is called.
        /// </summary>
        public QCControlServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public QcControlInterfaceDTO GetQcControlInterfaceDTO(string controlNumber)
        {
            // The filter and projection run as one store query, so only the DTO columns are
            // fetched. The result is null when no active control has that code; if several do, the
            // first row the store returns wins.
            var model = _context.GetRepository<QCControl>()
                .GetActives()
                .Where(x => x.Code == controlNumber)
                .ProjectTo<QcControlInterfaceDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .FirstOrDefault();

            return model;
        }

        /// <summary>
        /// Get the active controls with their results
        /// </summary>
        public IEnumerable<QCControlAlphaResultDTO> GetControlWithNewResults(IEnumerable<int> ids)
        {
            // The ids sequence is turned into an IN list in a single query; unlike
            // GetControlWithResults, it is not split into chunks.
            var query = _context.GetRepository<QCControl>()
                .GetActives()
                .Where(t => ids.Contains(t.Id));

            // Project
            var res = query.Select(l => new QCControlAlphaResultDTO
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                ShortName = l.ShortName,
                Level = l.Level,
                Type = l.Type,
                Instruments = l.Instruments.Select(i => new QCControlInstrumentDTO
                {
                    Id = i.InstrumentId,
                    Code = i.Instrument.Code,
                    Name = i.Instrument.Name
                }).ToList(),
                QCLots = l.QCLots.Where(c => c.QCLot.Active).Select(m => m.QCLot.LotNumber).ToList(),
                ActiveFormatted = l.Active ? "Active" : "Inactive",
                Tests = l.Tests.Select(x => x.Test.ShortName).ToList()
            }).ToList();

            // Results are fetched per control after the projection, so N controls cause N further
            // GetResultByControl calls, all on the shared unit of work.
            var service = new QCResultServices(_context);
            foreach (var control in res)
            {
                control.Results = service.GetResultByControl(control.Id);
            }

            return res;
        }

        /// <summary>
        /// Get the controls with their results.
        /// If resultIds is empty all results of the controls are returned
        /// </summary>
        public List<QCControlAlphaResultDTO> GetControlWithResults(IEnumerable<int> ids, IEnumerable<int> resultIds)
        {
            // Firstly we need to split ids, because if this is too big we will make the query fail
            var chunkSize = 1000;

            // Ids are split into chunks of up to 1000 and each chunk becomes its own query; for
            // 2500 ids that gives queries for 1000, 1000 and 500. ToList materialises the
            // entities, so the Select below runs in memory over navigation properties. That is why
            // the null-conditional on MeasuringUnit and the null check on QCLot work here. For
            // results, an empty resultIds keeps every result of a control; otherwise only results
            // whose Id is listed are kept.
            var response = ids.Split(chunkSize).SelectMany(chunkIds =>
                _context.GetRepository<QCControl>()
                    .GetAll(false)
                    .Where(t => chunkIds.Contains(t.Id)))
                .ToList()
                .Select(l => new QCControlAlphaResultDTO
                {
                    Id = l.Id,
                    Active = l.Active,
                    Code = l.Code,
                    ShortName = l.ShortName,
                    Level = l.Level,
                    Type = l.Type,
                    Instruments = l.Instruments.Select(i => new QCControlInstrumentDTO
                    {
                        Id = i.InstrumentId,
                        Code = i.Instrument.Code,
                        Name = i.Instrument.Name
                    }).ToList(),
                    QCLots = l.QCLots.Where(c => c.QCLot.Active).Select(m => m.QCLot.LotNumber).ToList(),
                    ActiveFormatted = l.Active ? "Active" : "Inactive",
                    Tests = l.Tests.Select(x => x.Test.ShortName).ToList(),
                    Results = l.QCResults.Where(r => !resultIds.Any() || resultIds.Contains(r.Id)).Select(r => new QCAlphaResultDTO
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
                                IsExpected = a.IsExpected
                            }).ToList()
                        },
                        EntryDate = r.EntryDate
                    }).ToList()
                }).ToList();
            // Controls come back in chunk order, each with its in-memory result list.
            return response;
        }
    }
}
