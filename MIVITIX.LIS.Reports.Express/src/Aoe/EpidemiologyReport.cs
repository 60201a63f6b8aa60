/*
 * Groups the inputs for one epidemiology report into settable properties: client info, a
 * microbiology summary, culture type rows and their details, bacterial rows by organism, culture
 * type and patient, resistant and sensitive antibiotic rows, two incidence sequences, and one
 * integer. Nothing is initialised here. Every sequence and the client reference stay null, and the
 * integer stays 0, until a caller assigns them.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology;
using System.Collections.Generic;

namespace Aoe
{
    internal class EpidemiologyReport
    {
        #region Propiedades

        public ClientInfoViewModel Client { get; set; }
        public IEnumerable<MicrobiologySummaryViewModel> MicrobiologySummary { get; set; }

        public IEnumerable<EpidemiologyCultureTypeViewModel> EpidemiologyCultureType { get; set; }
        public IEnumerable<EpidemiologyCultureTypeDetailsViewModel> EpidemiologyCultureTypeDetails { get; set; }

        public IEnumerable<BacterialOrganismViewModel> BacterialOrganism { get; set; }
        public IEnumerable<BacterialCultureTypeViewModel> BacterialCultureType { get; set; }
        public IEnumerable<BacterialPatientViewModel> BacterialPatient { get; set; }

        /// <summary>
        /// Both antibiotic sequences share one row type, so only the property a row sits in tells
        /// resistant rows from sensitive ones.
        /// </summary>
        public IEnumerable<OrganismsAntibioticsViewModel> OrganismsResistentAntibiotics { get; set; }
        public IEnumerable<OrganismsAntibioticsViewModel> OrganismsSensitiveAntibiotics { get; set; }
        public IEnumerable<BacterialCultureTypeViewModel> MultiDrugResistantOrganismsIncidence { get; set; }
        public IEnumerable<BacterialOrganismViewModel> IncidenceInfectionByOrganism { get; set; }

        public int OrganismByClient { get; set; }
        #endregion
    }
}
