/*
 * Holds an order's dates and derives TatTimeInterval, the time between a chosen reference date and
 * either release or now.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class ResultTATViolationHistoryDTO : LISDTO
    {
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public int OrderId { get; set; }
        public string ReferenceDate { get; set; }
        public DateTime? ReleasedDate { get; set; }

        public string TatTimeInterval
        {
            get
            {
                // An unreleased result is measured against the current local time, so the value
                // changes between reads.
                var currentDateTime = ReleasedDate ?? DateTime.Now;
                double totalMinutes;

                // "Received" or "Collected" picks that date only when it is set; any other text,
                // or a missing date, falls back to OrderDate.
                switch (ReferenceDate)
                {
                    case "Received" when ReceivedDate != null:
                        totalMinutes = (ReceivedDate.Value - currentDateTime).TotalMinutes;
                        break;
                    case "Collected" when CollectionDate != null:
                        totalMinutes = (CollectionDate.Value - currentDateTime).TotalMinutes;
                        break;
                    default:
                        totalMinutes = (OrderDate - currentDateTime).TotalMinutes;
                        break;
                }

                // The difference is reference minus end, so it is usually negative; the custom
                // format writes no sign, only days, hours and minutes, so 1 day 2 hours 5 minutes
                // reads "01:02:05" and seconds are dropped.
                var ts = TimeSpan.FromMinutes(totalMinutes);
                return ts.ToString("dd\\:hh\\:mm");
            }
        }
    }
}
