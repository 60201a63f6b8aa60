using System;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;

namespace MIVITIX.Core.Domain.Data.ComplexTypes
{
    /// <summary>
    /// The schedule of a standing order: the columns of a ComplexRecurrence plus how far ahead
    /// requisitions are generated (NotifyBeforeTime, in periods of the schedule's own kind) and up
    /// to when they were last generated.
    /// </summary>
    public class StandingOrderRecurrence
    {
        private RecurrenceValues _recurrence;

        public StandingOrderRecurrence()
        {
        }

        public StandingOrderRecurrence(RecurrenceValues recurrence)
        {
            _recurrence = recurrence;
            SeriesInfo = recurrence.SeriesInfo;
            StartDate = recurrence.StartDate;
            EndDate = recurrence.EndDate;
            NumberOfOccurrencies = recurrence.NumberOfOccurrences;
            Type = (RecurrenceType)recurrence.SeriesInfo[0];
        }

        public string SeriesInfo { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int? NumberOfOccurrencies { get; set; }
        public RecurrenceType Type { get; set; }

        public DateTime? LastGenerationDate { get; set; }
        public int? NotifyBeforeTime { get; set; }

        /// <summary>
        /// The recurrence read from SeriesInfo; null when there is none.
        /// </summary>
        public RecurrenceValues Recurrence => ComplexRecurrence.GetRecurrence(SeriesInfo, ref _recurrence);

        /// <summary>
        /// The next occurrence from now on, or null when the schedule has ended or there is none.
        /// </summary>
        public DateTime? Next => Recurrence?.GetRecurrenceClone().JumpTo(DateTime.Now).NextDate();

        /// <summary>
        /// <paramref name="date"/> plus NotifyBeforeTime periods of the schedule's kind (minutes,
        /// hours, days, weeks or months).
        /// </summary>
        public DateTime AddBeforeTime(DateTime date)
        {
            var count = NotifyBeforeTime ?? 0;
            switch (Type)
            {
                case RecurrenceType.Minutely:
                    return date.AddMinutes(count);
                case RecurrenceType.Hourly:
                    return date.AddHours(count);
                case RecurrenceType.Daily:
                    return date.AddDays(count);
                case RecurrenceType.Weekly:
                    return date.AddDays(7 * count);
                case RecurrenceType.Monthly:
                    return date.AddMonths(count);
                default:
                    return date;
            }
        }
    }
}
