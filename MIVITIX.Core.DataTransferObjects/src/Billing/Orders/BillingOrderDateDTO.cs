/*
 * Carries a per-diem billing request for one client: a start and end date, a rate, a selected
 * total, a month length, and a list pairing each patient ID with a list of integer days.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Orders
{
    public class BillingOrderDateDTO
    {
        public DateTime StartDate { get; set; }
        public int ClientId { get; set; }
        public DateTime EndDate { get; set; }
        public int SelectedTotal { get; set; }
        public float PerdiemRate { get; set; }
        public int MonthLength { get; set; }
        public List<PatientDayConfigDTO> PatientDays { get; set; }
    }

    public class PatientDayConfigDTO
    {
        public int PatientId { get; set; }
        public List<int> Days { get; set; }
    }
}
