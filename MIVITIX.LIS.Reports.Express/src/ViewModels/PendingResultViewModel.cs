/*
 * Holds client, patient and order details plus one string per result category for pending results,
 * with each category stored as a single string rather than a list of entries.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels
{
    using MIVITIX.LIS.Reports.Express.ViewModels.Base;

    public class PendingResultViewModel
    {
        public ClientInfoViewModel Client { get; set; }

        public PatientInfoViewModel Patient { get; set; }

        public OrderInfoViewModel Order { get; set; }

        public string PendingAlphaResults { get; set; }

        public string PendingStandardResults { get; set; }

        public string PendingMicroResults { get; set; }

        public string PendingPathologyResults { get; set; }

        public string PendingToxicologyResults { get; set; }
    }
}
