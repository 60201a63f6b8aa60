/*
 * Produces a Sciex export file that lists orders to run and records that export in the database.
 * Write creates an InstrumentFile record. For each order id it increments the order's run, links
 * the order and its new run to that record, and writes one line to the file. A single Commit at
 * the end saves the file record, the links and the run increments together. DefaultExportFilename
 * proposes a name numbered by how many export records exist for today.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;

namespace MIVITIX.LIS.Interfaces.ABSciex
{
    
    /// <summary>
    /// Class for creating instrument export files for Sciex instruments
    /// </summary>
    public class Writer : IExporter, System.IDisposable
    {
        private readonly string _instrumentCode;

        /// <summary>
        /// Shared by every method here; its changes stay pending until Write commits.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Creates a new <see cref="Writer" /> 
        /// </summary>
        /// <param name="context">A unit of work</param>
        /// <param name="instrumentCode">The instrument code this writer will generate a file for</param>
        public Writer(IUnitOfWork context, string instrumentCode)
        {
            _instrumentCode = instrumentCode;
            _unitOfWork = context ?? throw new System.ArgumentNullException("Unit of work cannot be null");
        }

        /// <inheritdoc />
        public string DefaultExportFilename()
        {
            var today = System.DateTime.Now.Date;
            // Counts every InstrumentFile created since midnight, for any instrument, and adds
            // one: with two such records, the name ends in -3.txt.
            var exportCountForDay = _unitOfWork.GetRepository<InstrumentFile>().GetAll().Count(a => a.CreationDate >= today);
            exportCountForDay++;
            return $"export-{today.ToString("yy-MM-dd")}-{exportCountForDay}.txt";
        }

        /// <inheritdoc />
        public void Write(IEnumerable<int> orderIds, string filePath, int? employeeId)
        {
            // An empty list returns before the file is created or any record is added.
            if (!orderIds.Any())
            {
                //Nothing to write.
                return;
            }

            // With append false, any existing file at this path is overwritten.
            var file = new StreamWriter(filePath, false);

            // Instrument is null when no instrument has this writer's code.
            var instrumentFile = new InstrumentFile
            {
                EmployeeId = employeeId,
                CreationDate = System.DateTime.Now,
                MachineName = System.Environment.MachineName,
                Path = filePath,
                Instrument = _unitOfWork.GetRepository<Instrument>().GetAll()
                    .FirstOrDefault(i => i.Code == _instrumentCode)
            };


            // Inserted before the loop so each link row can reference it.
            _unitOfWork.GetRepository<InstrumentFile>().Insert(instrumentFile);

            foreach (var orderId in orderIds)
            {
                UpdateOrderRun(orderId, file, instrumentFile);
            }

            // All inserts and run changes are saved in one commit after every line is written; the
            // file is closed only afterwards.
            var updateCount = _unitOfWork.Commit();

            file.Close();
        }

        private void UpdateOrderRun(int orderId, TextWriter file, InstrumentFile instrumentFile)
        {
            var order = _unitOfWork.GetRepository<Order>().GetById(orderId);

            // Each export starts a new run, so an order at run 2 is linked and written as run 3,
            // producing a line such as CODE-3.
            order.Run += 1;

            var m2MOrderInstrumentFile = new M2MOrderInstrumentFile
            {
                InstrumentFile = instrumentFile,
                OrderId = orderId,
                OrderRun = order.Run
            };
            
            _unitOfWork.GetRepository<M2MOrderInstrumentFile>().Insert(m2MOrderInstrumentFile);

            file.WriteLine($"{order.CodeValue}-{order.Run}");
        }

        /// <summary>
        /// Dispose method placeholder
        /// </summary>
        public void Dispose()
        {
        }
    }
}
