/*
 * Groups all sections of an epidemiology report for one client and date range. Each section is a
 * separate sequence of summary rows, and Reports holds the choice of which sections to print.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using MIVITIX.Core.DataTransferObjects.Reports.Microbiology;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class EpidemiologyReportDTO : LISDTO
    {
        public ClientDTO Client { get; set; }

        /// <summary>
        /// StartDate and EndDate give the reporting period shown with the client.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Each IEnumerable can be null when unassigned.
        /// </summary>
        public IEnumerable<MicrobiologySummaryDTO> MicrobiologySummary { get; set; }
        public IEnumerable<EpidemiologyCultureTypeSummaryDTO> EpidemiologyCultureTypeSummary { get; set; }

        public IEnumerable<SusceptibilitySummaryDTO> SusceptibilitySummary { get; set; }

        public IEnumerable<BacterieIncidenceCultureTypeDTO> BacterieIncidenceCultureType { get; set; }
        public IEnumerable<BacterieIncidenceOrganismDTO> BacterieIncidenceOrganism { get; set; }
        public IEnumerable<BacterieIncidencePatientDTO> BacterieIncidencePatient { get; set; }
        public IEnumerable<MultiDrugOrganismIncidenceDTO> MultiDrugOrganismIncidence { get; set; }
        public IEnumerable<IncidenceOfInfectionByOrganismDTO> IncidenceOfInfectionByOrganism { get; set; }
        public IEnumerable<InfectionRateDTO> InfectionRate { get; set; }
        public EpidemilogyReportsToPrintDTO Reports { get; set; }
    }
}
