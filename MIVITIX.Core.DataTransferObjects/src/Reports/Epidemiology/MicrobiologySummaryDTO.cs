/*
 * Ties one patient's order to a microbiology test and its flag for the summary section.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Common;

namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class MicrobiologySummaryDTO : EpidemiologyBaseDTO
    {
        public PatientDTO Patient { get; set; }
        public OrderDTO Order { get; set; }
        public int TestId { get; set; }
        public string TestName { get; set; }
        public string Flag { get; set; }
    }
}
