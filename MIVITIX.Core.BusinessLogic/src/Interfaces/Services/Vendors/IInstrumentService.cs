/*
 * Extends the generic IService for InstrumentDTO with an entity query and with reading and writing
 * instrument comments. It also handles an instrument's tests: listing them as TestInstrumentDTOs,
 * giving their ids or count, and updating them in one batch.
 */
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors
{
    public interface IInstrumentService : IService<InstrumentDTO>, IDisposable
    {
        IQueryable<Instrument> GetAllEntities();
        IEnumerable<TestInstrumentDTO> GetTestInstruments(int instrumentId);

        void UpdateTestInstrument(int instrumentId, IEnumerable<TestInstrumentDTO> testInstruments);

        IEnumerable<int> GetTestIds(int instrumentId);

        string GetCommentById(int id);
        void UpdateComments(int id, string comment);

        int GetTestCount(int id);
    }
}
