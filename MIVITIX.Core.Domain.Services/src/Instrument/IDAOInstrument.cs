/*
 * Declares data access for instruments: DTO queries of all or active instruments, raw entities,
 * per-instrument test links, comments and a test count. It extends System.IDisposable rather than
 * IDAO, so callers dispose it themselves.
 */
namespace MIVITIX.Core.Domain.Services.Instrument
{
    using System.Collections.Generic;
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
    using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;

    public interface IDAOInstrument : System.IDisposable
    {
        IQueryable<InstrumentDTO> GetActiveInstruments();

        IQueryable<InstrumentDTO> GetAllInstruments();

        IQueryable<Instrument> GetAllEntities();

        IEnumerable<TestInstrumentDTO> GetTestInstruments(int instrumentId);

        /// <summary>
        /// Takes the same TestInstrumentDTO sequence that GetTestInstruments returns for an
        /// instrument id, so that list can be read, edited and written back.
        /// </summary>
        void UpdateTestInstrument(int instrumentId, IEnumerable<TestInstrumentDTO> testInstruments);

        IEnumerable<int> GetTestIds(int instrumentId);

        void UpdateParsers(int id);

        string GetCommentById(int id);

        void UpdateComments(int id, string comment);

        int GetTestCount(int id);
    }
}
