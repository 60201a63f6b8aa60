/*
 * Holds one order's row in a batch export: client, patient, tests, instrument files and status,
 * plus two text properties derived from the lists.
 */
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Results.Toxicology
{
    public class BatchExportDTO : LISDTO
    {
        public string Code { get; set; }
        public string ClientName { get; set; }
        public string Unit { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string PatientCode { get; set; }
        public DateTime Date { get; set; }
        public List<BatchResultTestExportDTO> Tests { get; set; }
        public OrderStatus Status { get; set; }
        public List<BatchInstrumentExportDTO> InstrumentFiles { get; set; }
        public int Run { get; set; }
        public int Index { get; set; }

        public string TestNames
        {
            get
            {
                // Tests must be assigned; an empty list gives an empty string, otherwise names are
                // joined in list order, so tests A and B give "A; B".
                if (!Tests.Any())
                    return string.Empty;

                return string.Join("; ", Tests.Select(x => x.Name));
            }
        }

        public string FileName
        {
            get
            {
                // InstrumentFiles must be assigned; only the last file's path is used, reduced to
                // its file name, so a path ending in "run2.csv" yields "run2.csv".
                if (!InstrumentFiles.Any())
                    return string.Empty;

                return Path.GetFileName(InstrumentFiles.Select(x => x.Path).Last());
            }
        }
    }
}
