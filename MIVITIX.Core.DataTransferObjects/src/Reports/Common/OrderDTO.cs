/*
 * Carries an order's code and dates and formats them for reports. Date uses the collection date
 * when present and the order date otherwise.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Reports.Common
{
    public class OrderDTO
    {
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime? ReportedDate { get; set; }
        public DateTime Date => CollectionDate ?? OrderDate;
        public string DateFormatted => Date.ToShortDateString();
        public string OrderDateFormatted => OrderDate.ToShortDateString();
        /// <summary>
        /// In the custom format "/" is the culture's date separator, so the output can differ from
        /// MM/dd/yyyy on some cultures.
        /// </summary>
        public string CollectionDateFormatted => CollectionDate?.ToString("MM/dd/yyyy") ?? string.Empty;
        public string collectionDateTimeFormatted => CollectionDate?.ToShortTimeString() ?? string.Empty;

        /// <summary>
        /// ReportedDate is converted to local time before formatting, while the collection-date
        /// strings are formatted as stored.
        /// </summary>
        public string ReportedDateFormatted => ReportedDate?.ToLocalTime().ToString("MM/dd/yyyy") ?? string.Empty;

        public string ReportedDateTimeFormatted => ReportedDate?.ToLocalTime().ToShortTimeString() ?? string.Empty;
    }
}
