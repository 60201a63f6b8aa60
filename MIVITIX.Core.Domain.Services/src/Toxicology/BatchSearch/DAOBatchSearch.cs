/*
 * Looks up and records instrument batch export files. It can return stored file records, turn them
 * into search rows that show the linked orders, suggest a name for the next export, and record an
 * export. Recording an export inserts a file record, adds one to each exported order's run count
 * and links each order to the file.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Toxicology.BatchSearch
{
    using Instrument = MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments.Instrument;
    public class DAOBatchSearch : DAO<InstrumentFile>, IDAOBatchSearch
    {
        public DAOBatchSearch(EfUnitOfWork context) : base(context)
        { }

        public DAOBatchSearch(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        { }

        public IQueryable<InstrumentFile> GetAllEntities()
        {
            return GetAll(false);
        }

        /// <summary>
        /// Calling the returned function adds a Select to the query it is given. The projection
        /// then runs as part of that query, not on entities that were already loaded.
        /// </summary>
        public static Func<IQueryable<InstrumentFile>, IQueryable<BatchSearchDTO>> Projection()
        {
            return t =>
                from l in t
                select new BatchSearchDTO
                {
                    Id = l.Id,
                    Path = l.Path,
                    CreationDate = l.CreationDate,
                    Employee = l.Employee,
                    ExportedBy = l.Employee.LastName + " " + l.Employee.FirstName,
                    OrderIds = l.Orders.Select(x => x.OrderId),
                    OrdersCount = l.Orders.Count(),
                    Active = l.Active,
                };
        }

        public string GetDefaultFileName()
        {
            var today = DateTime.UtcNow.Date;
            // Counts the files created since midnight UTC to decide the next sequence number.
            var todayReports = GetAll(false).Count(m => m.CreationDate >= today);

            // {1:00} pads the number to at least two digits. For example, with two files already
            // created today, the name ends in _03.csv.
            return string.Format("BATCH_{0:MMddyy}_{1:00}.csv", DateTime.Now, todayReports + 1);
        }

        public void Export(string path, string instrumentCode, int? userId, IEnumerable<BatchExportDTO> dto)
        {
            // If no instrument has this code, instrument is null and the file is saved with no
            // InstrumentId.
            var instrument = _context.GetRepository<Instrument>().GetAll(false).FirstOrDefault(m => m.Code.Equals(instrumentCode));

            var insFile = new InstrumentFile
            {
                EmployeeId = userId,
                CreationDate = DateTime.UtcNow,
                MachineName = Environment.MachineName,
                Path = path,
                InstrumentId = instrument?.Id
            };
            _context.Insert(insFile);

            var ids = dto.Select(x => x.Id);
            _context.Update<Order>(x => ids.Contains(x.Id), x => new Order { Run = x.Run + 1 });

            // Each link stores the DTO's run plus one, alongside the run increment made above.
            var oifs = dto.Select(x => new M2MOrderInstrumentFile { InstrumentFileId = insFile.Id, OrderId = x.Id, OrderRun = x.Run + 1 });
            _context.Insert<M2MOrderInstrumentFile>(oifs);
            _context.BulkCommit(true);
        }
    }
}
