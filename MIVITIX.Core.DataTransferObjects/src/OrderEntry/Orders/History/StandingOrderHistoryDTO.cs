/*
 * Describes a standing order for history views. Test, schedule and physician details are copied
 * out of a StandingOrder entity, and a readable recurrence Description is derived from the stored
 * SeriesInfo.
 */
using System;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History
{
    public class StandingOrderHistoryDTO : LISDTO
    {
        public int? TestId { get; set; }
        public string TestName { get; set; }
        public StandingOrderStatus Status { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string SeriesInfo { get; set; }
        public string PhysicianFirstName { get; set; }
        public string PhysicianLastName { get; set; }
        public int PatientId { get; set; }

        public string Description
        {
            // Recomputed on every read by parsing SeriesInfo through RecurrenceHelper. A null or
            // empty SeriesInfo returns an empty string without calling the helper.
            get { return string.IsNullOrEmpty(SeriesInfo) ? string.Empty : RecurrenceHelper.GetRecurrenceValues(SeriesInfo).Description; }
        }

        public StandingOrderHistoryDTO()
        {
        }


        /// <summary>
        /// Each navigation (Test, Schedule, Physician) is read with ?., so a missing one leaves its
        /// fields null. PatientId is not set here and stays 0.
        /// </summary>
        public StandingOrderHistoryDTO(StandingOrder so)
        {
            Id = so.Id;
            TestId = so.TestId;
            TestName = so.Test?.Name;
            Status = so.Status;
            StartDate = so.Schedule?.StartDate;
            SeriesInfo = so.Schedule?.SeriesInfo;
            EndDate = so.Schedule?.EndDate;
            PhysicianFirstName = so.Physician?.FirstName;
            PhysicianLastName = so.Physician?.LastName;
            Active = so.Active;
        }
    }
}
