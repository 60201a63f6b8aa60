/*
 * Selects which epidemiology reports to print, with one boolean per report. It has nine flags and
 * lacks the two antibiotic flags that the client settings carry. Unlike those settings, the
 * constructor turns every flag on, so a new instance prints everything and a report is left out
 * only when its flag is set false.
 */
namespace MIVITIX.Core.DataTransferObjects.Reports.Microbiology
{
    public class EpidemilogyReportsToPrintDTO
    {
        /// <summary>
        /// Sets all nine flags to true. A flag added to the class without a matching line here
        /// would start false, unlike the others.
        /// </summary>
        public EpidemilogyReportsToPrintDTO()
        {
            this.MicrobiologySummary = true;
            this.EpidemiologyByCultureType = true;
            this.BacterialIncidenceByOrganism = true;
            this.BacterialIncidence = true;
            this.BacterialIncidenceSummary = true;
            this.EpidemiologyByCultureTypeSummary = true;
            this.MultiDrugResistantOrganisms = true;
            this.IncidenceOfInfectionByOrganism = true;
            this.InfectionRate = true;
        }

        public bool MicrobiologySummary { get; set; }
        public bool EpidemiologyByCultureType { get; set; }
        public bool BacterialIncidenceByOrganism { get; set; }
        public bool BacterialIncidence { get; set; }
        public bool BacterialIncidenceSummary { get; set; }
        public bool EpidemiologyByCultureTypeSummary { get; set; }
        public bool MultiDrugResistantOrganisms { get; set; }
        public bool IncidenceOfInfectionByOrganism { get; set; }
        public bool InfectionRate { get; set; }
    }
}
