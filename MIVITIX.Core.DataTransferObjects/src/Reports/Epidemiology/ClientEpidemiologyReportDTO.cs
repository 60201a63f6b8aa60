/*
 * Holds a client's choice of which epidemiology reports apply, as one boolean flag per report. The
 * constructor that takes a Client copies the client's id and all eleven flags one to one. The
 * parameterless constructor leaves every flag false. AllSelected is computed on each read and is
 * true only when all eleven flags are set.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class ClientEpidemiologyReportDTO : LISDTO
    {
       
        public bool MicrobiologySummary { get; set; }
        public bool EpidemiologyByCultureTypeSummary { get; set; }
        public bool BacterialIncidenceByOrganism { get; set; }
        public bool BacterialIncidenceSummary { get; set; }
        public bool BacterialIncidence { get; set; }
        public bool EpidemiologyByCultureType { get; set; }
        public bool MultiDrugResistantOrganisms { get; set; }
        public bool IncidenceOfInfectionByOrganism { get; set; }
        public bool InfectionRate { get; set; }
        public bool OrganismsResistantToAntibiotics { get; set; }
        public bool OrganismsSensitiveToAntibiotics { get; set; }
        public ClientEpidemiologyReportDTO()
        {

        }
        /// <summary>
        /// The client must not be null, because reading c.Id on null throws. A flag added to this
        /// class has to be copied here and added to AllSelected; otherwise it stays false after
        /// construction and has no effect on AllSelected.
        /// </summary>
        public ClientEpidemiologyReportDTO(Client c)
        {
            Id = c.Id;
            EpidemiologyByCultureType = c.EpidemiologyByCultureType;
            BacterialIncidenceSummary = c.BacterialIncidenceSummary;
            BacterialIncidence = c.BacterialIncidence;
            MicrobiologySummary = c.MicrobiologySummary;
            IncidenceOfInfectionByOrganism = c.IncidenceOfInfectionByOrganism;
            MultiDrugResistantOrganisms = c.MultiDrugResistantOrganisms;
            OrganismsResistantToAntibiotics = c.OrganismsResistantToAntibiotics;
            OrganismsSensitiveToAntibiotics = c.OrganismsSensitiveToAntibiotics;
            EpidemiologyByCultureTypeSummary = c.EpidemiologyByCultureTypeSummary;
            BacterialIncidenceByOrganism = c.BacterialIncidenceByOrganism;
            InfectionRate = c.InfectionRate;

        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first false flag. On an instance built with the
        /// parameterless constructor it stays false until every one of the eleven flags is set.
        /// </summary>
        public bool AllSelected { get { return this.EpidemiologyByCultureType && this.BacterialIncidenceSummary && this.BacterialIncidence && this.MicrobiologySummary && this.IncidenceOfInfectionByOrganism && this.MultiDrugResistantOrganisms && this.OrganismsResistantToAntibiotics && this.OrganismsSensitiveToAntibiotics && this.EpidemiologyByCultureTypeSummary && this.BacterialIncidenceByOrganism && this.InfectionRate; } }
    }
}
