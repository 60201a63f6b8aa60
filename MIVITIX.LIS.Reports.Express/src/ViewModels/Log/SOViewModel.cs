/*
 * Carries one standing order for display, grouping client and patient details into their own view
 * models beside test, diagnosis and schedule text. Start and end dates appear twice, once as
 * preformatted strings and once as nullable DateTime values.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Log
{
    public class SOViewModel
    {
        public SOViewModel()
        {

        }

        public ClientInfoViewModel Client { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public string TestName { get; set; }
        public string Diagnosis { get; set; }
        public string CptCodes { get; set; }
        public string SchedulerDisplayFrecuency { get; set; }
        public string SchedulerStartDate { get; set; }
        public DateTime? SchedulerStarDateTime { get; set; }
        public string SchedulerEndDate { get; set; }
        public DateTime? SchedulerEndDateTime { get; set; }
        public string SchedulerFrecuencyType { get; set; }
    }
}
