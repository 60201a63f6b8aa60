/*
 * Turns raw result lines into an InstrumentResults for the instrument whose code ABSciexParser
 * exposes. LoadResults first finds that instrument through the unit of work and builds an
 * InstrumentMapping from its test links, pairing each instrument test code with the lab test code.
 * That mapping configures the parser, and only parsed results that carry a Run are kept. When no
 * instrument has the code, nothing is parsed and null is returned.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.LIS.Interfaces;
using MIVITIX.LIS.Interfaces.ABSciex;

namespace App.Billing
{
    internal class AbSciexResultImporter
    {
        private readonly string[] lines;
        internal AbSciexResultImporter(string[] lines)
        {
            // The array reference is kept as given and read only when LoadResults runs.
            this.lines = lines;
        }

        internal InstrumentResults LoadResults(IUnitOfWork unitOfWork)
        {
            var instrumentMapping = GetInstrumentMapping(unitOfWork, ABSciexParser.InstrumentCode);
            if (instrumentMapping == null)
            {
                // Callers must handle null, which means the instrument is not set up rather than
                // that no results were found.
                return null;
            }
            var parser = new ABSciexParser(instrumentMapping);

            var toReturn = new InstrumentResults
            {
                InstrumentCode = ABSciexParser.InstrumentCode,
                OrderResults = parser.Parse(lines).Where(result => result.Run  != null).ToList()
            };
            return toReturn;
        }

        private InstrumentMapping GetInstrumentMapping(IUnitOfWork unitOfWork, string instrumentCode)
        {
            if (instrumentCode == null)
            {
                throw new ArgumentNullException(nameof(instrumentCode));
            }

            var ma = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments.Instrument>()
                .GetAll(false)
                .FirstOrDefault(instrument => instrument.Code == instrumentCode);

            if (ma == null)
            {
                return null;
            }

            var pairs = ma.Tests.Select(testInstrument => new { testInstrument.Test.Code, testInstrument.InstrumentTestCode });
            var mapping = new InstrumentMapping();
            foreach (var pair in pairs)
            {
                // Tests with no instrument code are left out of the mapping.
                if (pair.InstrumentTestCode != null)
                {
                    mapping.AddMapping(pair.InstrumentTestCode, pair.Code);
                }
            }
            return mapping;
        }
    }
}
