/*
 * Holds one patient-level epidemiology row: the inherited client plus patient, order and test, and
 * a single organism given by id and name, with its sources kept as one string.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Common;

namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class BacterieIncidencePatientDTO : EpidemiologyBaseDTO
    {
        public PatientDTO Patient { get; set; }
        public OrderDTO Order { get; set; }
        public int TestId { get; set; }
        public string TestName { get; set; }
        public int OrganismId { get; set; }
        public string OrganimName { get; set; }
        public string Sources { get; set; }

    }
}
