/*
 * Holds one detail row as a flat set of properties with no logic. The row carries test and
 * organism ids and names, a patient, sources, a flag, three separate antibiotic strings and a
 * client id. Patient stays null unless it is assigned.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology
{
    public class EpidemiologyCultureTypeDetailsViewModel
    {
        #region Propiedades

        public int TestId { get; set; }
        public string TestName { get; set; }
        public int OrganismId { get; set; }
        public string OrganismName { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public string Sources { get; set; }
        public string Flag { get; set; }
        public string AntibioticSensitive { get; set; }
        public string AntibioticIntermediate { get; set; }
        public string AntibioticResistant { get; set; }
        public int ClientId { get; set; }

        #endregion
    }
}
