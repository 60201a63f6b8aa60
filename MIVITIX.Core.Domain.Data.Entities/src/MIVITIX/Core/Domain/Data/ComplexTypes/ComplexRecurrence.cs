using System;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;

namespace MIVITIX.Core.Domain.Data.ComplexTypes
{
    /// <summary>
    /// A recurrence stored inline in its owner's row: the SeriesInfo text that describes it (see
    /// RecurrenceHelper) plus its start, end and kind as plain columns.
    /// </summary>
    public class ComplexRecurrence
    {
        private RecurrenceValues _recurrence;

        public ComplexRecurrence()
        {
        }

        public ComplexRecurrence(RecurrenceValues recurrence)
        {
            SetRecurrence(recurrence);
        }

        public string SeriesInfo { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int? NumberOfOccurrencies { get; set; }
        public RecurrenceType Type { get; set; }

        /// <summary>
        /// The recurrence read from SeriesInfo; null when there is none.
        /// </summary>
        public RecurrenceValues Recurrence => GetRecurrence(SeriesInfo, ref _recurrence);

        internal void SetRecurrence(RecurrenceValues recurrence)
        {
            _recurrence = recurrence;
            SeriesInfo = recurrence.SeriesInfo;
            StartDate = recurrence.StartDate;
            EndDate = recurrence.EndDate;
            NumberOfOccurrencies = recurrence.NumberOfOccurrences;
            Type = (RecurrenceType)recurrence.SeriesInfo[0];
        }

        internal static RecurrenceValues GetRecurrence(string seriesInfo, ref RecurrenceValues recurrence)
        {
            if (string.IsNullOrEmpty(seriesInfo))
                return null;
            if (recurrence == null || recurrence.SeriesInfo != seriesInfo)
                recurrence = RecurrenceHelper.GetRecurrenceValues(seriesInfo);
            return recurrence;
        }
    }
}
