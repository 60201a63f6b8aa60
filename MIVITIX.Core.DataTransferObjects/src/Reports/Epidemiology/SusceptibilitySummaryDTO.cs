/*
 * Ties one patient's order to a culture test, source and organism, with the sensitive, resistant
 * and intermediate antibiotics stored as strings.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Common;

namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class SusceptibilitySummaryDTO : EpidemiologyBaseDTO
    {
        public PatientDTO Patient { get; set; }
        public OrderDTO Order { get; set; }
        public int TestId { get; set; }
        public string TestName { get; set; }
        public string Source { get; set; }
        public int OrganismId { get; set; }
        public string OrganimName { get; set; }
        public string AntibioticSensitive { get; set; }
        public string AntibioticResistant { get; set; }

        public string AntibioticIntermediate { get; set; }
        public string Flag { get; set; }
    }
}
