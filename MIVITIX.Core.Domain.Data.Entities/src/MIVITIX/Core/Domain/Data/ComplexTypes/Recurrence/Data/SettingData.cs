/*
 * Holds the start date, end date, occurrence count and end type that each subclass turns into its
 * own RecurrenceSettings through GetSettings.
 */
using System;

namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Data
{
    public abstract class SettingData
    {
        public abstract RecurrenceSettings GetSettings();

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public int? NumberOfOcurrence { get; set; }

        public EndDateType EndDateType { get; set; }
    }
}
