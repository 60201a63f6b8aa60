/*
 * Holds one microbiology test result row: client, patient, order, test, flag, the organisms found
 * and their sources, plus the report-selection flags that travel with it.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Reports.Microbiology
{
    public class MicrobiologyResultDTO : LISDTO
    {
        public ClientDTO Client { get; set; }
        public PatientDTO Patient { get; set; }
        public OrderDTO Order { get; set; }
        public int TestId { get; set; }
        public string TestName { get; set; }
        public string Flag { get; set; }
        public IEnumerable<OrganismResultDTO> Organims { get; set; }
        public IEnumerable<string> Sources { get; set; }
        /// <summary>
        /// Joins the sources with semicolons, so ["Urine","Blood"] becomes "Urine;Blood". A null
        /// Sources makes String.Join throw ArgumentNullException when this property is read.
        /// </summary>
        public string SourceFormatted => String.Join(";", Sources);
        public EpidemilogyReportsToPrintDTO Reports { get; set; }
    }
}
