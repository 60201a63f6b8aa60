/*
 * Shared report text constants: an N/A code, status words, labels for comments and cancel reasons,
 * and an unassigned-phlebotomist placeholder.
 */
namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public static class GeneralConst
    {
        public const string NaCptCode = "N/A";
        public const string Pending = "PENDING";
        public const string Canceled = "CANCELED";
        public const string ReportComment = "Report Comment";
        public const string CancelationReason = "Cancelation Reason";
        public const string NotPhlebotomistAssigned = "Not Assigned";
    }
}
