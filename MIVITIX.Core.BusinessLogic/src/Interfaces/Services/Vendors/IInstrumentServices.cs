/*
 * Declares disposable reading of the active instruments and of one instrument's test mappings,
 * looked up by instrument code rather than by id.
 */
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using System;
using System.Collections.Generic;


namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors
{
    public interface IInstrumentServices : IDisposable
    {
        IEnumerable<InstrumentDTO> GetActives();

        IEnumerable<TestInstrumentDTO> GetTestInstruments(string instrumentCode);
    }
}
