/*
 * Holds one summary row linking a patient to a test. The row also carries a flag, an occurrence
 * count, collection and report dates, a start and end date, and a client id.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology
{
    public class MicrobiologySummaryViewModel
    {
        #region Propiedades

        public PatientInfoViewModel Patient { get; set; }
        public int TestId { get; set; }
        public string Flag { get; set; }
        public string TestName { get; set; }
        public int OcurrencesByTest { get; set; }
        public DateTime CollectedDate { get; set; }
        /// <summary>
        /// Only this date is nullable, so a row can have no value here; the other DateTime fields
        /// fall back to DateTime.MinValue when never set.
        /// </summary>
        public DateTime? ReportedDate { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int ClientId { get; set; }

        #endregion
    }
}
