/*
 * Projects the orders matching a set of LIS records into export rows, one for each matching order.
 * Each row carries the client, unit, patient, order date, status, run, top-level test names and
 * instrument file paths. Only the ids of the input records are read, and every other field comes
 * from the order and its related entities.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        #region Toxicology
        #region Exports
        /// <summary>
        /// Only the Id of each input record is used. A missing patient unit gives an empty Unit
        /// rather than null. Tests are limited to Level 0, so an order with tests at levels 0, 1
        /// and 1 exports a single test name.
        /// </summary>
        public IQueryable<BatchExportDTO> ExportBatchInfo(IEnumerable<LISDTO> data)
        {
            // GetById narrows the order set to the ids of data first, so the shape below applies
            // only to the matching orders.
            return GetById(data.Select(d => d.Id))
                .Select(x => new BatchExportDTO
                {
                    Id = x.Id,
                    Code = x.CodeValue,
                    ClientName = x.PatientClient.Name,
                    Unit = x.PatientUnit != null ? x.PatientUnit.Name : string.Empty,
                    LastName = x.PatientLastName,
                    FirstName = x.PatientFirstName,
                    BirthDate = x.Patient.BirthDate,
                    PatientCode = x.Patient.Code,
                    Date = x.OrderDate,
                    Tests = x.Tests.Where(y => y.Level == 0).Select(ot => new BatchResultTestExportDTO
                    {
                        Name = ot.Test.Name,
                    }).ToList(),
                    Status = x.Status,
                    InstrumentFiles = x.InstrumentFiles.Select(i => new BatchInstrumentExportDTO
                    {
                        Path = i.InstrumentFile.Path,
                    }).ToList(),
                    Run = x.Run

                });
        }
        #endregion
        #endregion
    }
}
