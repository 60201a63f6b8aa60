/*
 * Data access for instruments, built on the DAO base. It reads instruments as entities or as
 * projected DTOs, and lists tests together with their per-instrument mapping rows. It also brings
 * an instrument's TestInstrument rows in line with a submitted list and refreshes its parser
 * configurations. Reads go through GetAll(false) and GetActives. Writes go through _context
 * Insert, Update and Delete and are then saved with Commit(true).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Domain.Services.Extensions;

namespace MIVITIX.Core.Domain.Services.Instrument
{
    public class DAOInstrument : DAO<MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments.Instrument>, MIVITIX.Core.Domain.Services.Instrument.IDAOInstrument, IDisposable
    {
        public DAOInstrument(EfUnitOfWork context) : base(context) { }
        public DAOInstrument(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public IQueryable<MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments.Instrument> GetAllEntities()
        {
            return GetAll(false);
        }

        public IQueryable<MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO> GetAllInstruments()
        {
            return Projection()(GetAll(false));
        }

        public IQueryable<MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO> GetActiveInstruments()
        {
            return Projection()(GetActives());
        }

        /// <summary>
        /// Performs a left outer join through GroupJoin and SelectMany with DefaultIfEmpty. Each
        /// active test that is not a Panel or Profile appears once per mapping row, or once with no
        /// mapping. For example, with tests 5 and 7 and a mapping only for 5, two DTOs come back,
        /// and test 7 gets Order and Result set to true. Id and TestId both hold the test id, which
        /// UpdateTestInstrument later matches on.
        /// </summary>
        public IEnumerable<TestInstrumentDTO> GetTestInstruments(int instrumentId)
        {
            var tests = _context.GetRepository<Test>().GetActives()
                .Where(t => t.Type != MIVITIX.Core.Shared.Enums.TestType.Panel &&
                            t.Type != MIVITIX.Core.Shared.Enums.TestType.Profile);

            var instrumentTest = _context.GetRepository<TestInstrument>().GetAll(false).Where(t => t.InstrumentId == instrumentId);

            return tests.GroupJoin(instrumentTest,
                    t => t.Id,
                    a => a.TestId,
                    (t, a) => new { t, a })
                .SelectMany(x => x.a.DefaultIfEmpty(), (t, a) => new TestInstrumentDTO()
                {
                    Id = t.t.Id,
                    TestId = t.t.Id,
                    TestCode = t.t.Code,
                    TestName = t.t.Name,
                    TestShortName = t.t.ShortName,
                    InstrumentCode = a.InstrumentTestCode,
                    Order = a == null || a.Order,
                    Result = a == null || a.Result,
                    Sort = a.Sort
                }).ToArray();
        }

        /// <summary>
        /// Returned as a function so the same Select can be applied to either GetAll or GetActives
        /// while the result stays IQueryable.
        /// </summary>
        public Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments.Instrument>, IQueryable<MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO>> Projection()
        {
            return t => t.Select(l => new MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                Name = l.Name,
                FileId = l.FileId
            });
        }

        /// <summary>
        /// Compares by test id: submitted items with Id &gt; 0 against the mappings already stored
        /// for this instrument. For example, stored {1,2} and submitted {2,3} removes 1, inserts 3
        /// and updates 2. A stored test missing from the submitted list is deleted, and items with
        /// Id &lt;= 0 are ignored.
        /// </summary>
        public void UpdateTestInstrument(int instrumentId, IEnumerable<TestInstrumentDTO> testInstruments)
        {
            // ToArray loads the rows through the instrument's Tests navigation, so the same entity
            // objects can be deleted or modified below.
            var existDb = GetAll(false)
                .Where(t => t.Id == instrumentId)
                .SelectMany(t => t.Tests).ToArray();

            var existsDbIds = existDb.Select(t => t.TestId).ToArray();

            var existsCollections = testInstruments.Where(x => x.Id > 0).Select(x => x.Id).ToList();

            var needInsert = existsCollections.Except(existsDbIds).ToList();
            var needRemove = existsDbIds.Except(existsCollections).ToList();
            var needUpdate = existsDbIds.Intersect(existsCollections).ToList();

            foreach (var id in needRemove)
            {
                // Single throws if no row or more than one row matches.
                var testInstrument = existDb.Single(x => x.TestId == id && x.InstrumentId == instrumentId);
                _context.Delete(testInstrument);
            }

            foreach (var id in needInsert)
            {
                var testInstrument = testInstruments.Single(x => x.Id == id);

                var instrumentMap = new TestInstrument
                {
                    InstrumentId = instrumentId,
                    TestId = id,
                    InstrumentTestCode = testInstrument.InstrumentCode,
                    Sort = testInstrument.Sort,
                    Order = testInstrument.Order,
                    Result = testInstrument.Result
                };

                _context.Insert(instrumentMap);
            }

            foreach (var id in needUpdate)
            {
                var instrumentDb = existDb.Single(x => x.TestId == id && x.InstrumentId == instrumentId);
                // Looks up the submitted item by TestId, while the insert loop looks it up by Id.
                var instrumentView = testInstruments.Single(x => x.TestId == id);

                instrumentDb.InstrumentTestCode = instrumentView.InstrumentCode;
                instrumentDb.Sort = instrumentView.Sort;
                instrumentDb.Order = instrumentView.Order;
                instrumentDb.Result = instrumentView.Result;

                _context.Update(instrumentDb);
            }

            // All deletes, inserts and updates are saved together in one commit at the end.
            _context.Commit(true);
        }

        public IEnumerable<int> GetTestIds(int instrumentId)
        {
            return _context.GetRepository<TestInstrument>().GetAll(false)
                .Where(t => t.InstrumentId == instrumentId)
                .Select(t => t.TestId).ToArray();
        }

        /// <summary>
        /// Replaces the instrument's parser collection only when active configurations exist;
        /// otherwise the current collection is kept. The instrument is still updated and committed
        /// in both cases.
        /// </summary>
        public void UpdateParsers(int id)
        {
            var FromDB = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments.Instrument>().GetById(id);

            var parser = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments.InstrumentParserConfiguration>().GetAll(false).Where(p => p.Active && p.Instrument.Id == id);

            if (parser.Any())
            {
                FromDB.InstrumentParserConfiguration = parser.ToList();
            }

            _context.Update(FromDB);

            _context.Commit(true);
        }

        public string GetCommentById(int id)
        {
            // SingleOrDefault gives null when no instrument has this id.
            return GetAll(false).Where(t => t.Id == id).Select(t => t.Description).SingleOrDefault();
        }

        /// <summary>
        /// Goes through the base Update and, unlike UpdateParsers, does not call Commit itself.
        /// </summary>
        public void UpdateComments(int id, string comment)
        {
            var fromDB = GetById(id);
            fromDB.Description = comment;
            Update(fromDB);
        }

        public int GetTestCount(int id)
        {
            // Counts every mapping row for the instrument, whether or not its test is active.
            return _context.GetRepository<TestInstrument>().GetAll(false).Count(t => t.InstrumentId == id);
        }
    }
}
