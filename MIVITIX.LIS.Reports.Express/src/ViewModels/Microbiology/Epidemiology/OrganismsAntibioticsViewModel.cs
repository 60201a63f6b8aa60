/*
 * Holds one row that pairs an organism with an antibiotic by id and name. It also carries an
 * occurrence count, a client id and an interpretation.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology
{
    public class OrganismsAntibioticsViewModel
    {
        #region Propiedades

        public int OrganismId { get; set; }
        public string OrganismName { get; set; }
        public string AntibioticName { get; set; }
        public int AntibioticId { get; set; }
        public int OcurrencesByOrganism { get; set; }
        public int ClientId { get; set; }
        /// <summary>
        /// When never assigned, this holds the enum's value 0.
        /// </summary>
        public MicrobiologyInterpretationTypeEnum Interpretation { get; set; }

        #endregion
    }
}
