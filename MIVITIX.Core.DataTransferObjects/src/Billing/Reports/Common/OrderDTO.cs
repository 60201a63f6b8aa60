/*
 * Carries an order's id, code and three dates, and turns each date into display strings after
 * converting it to local time. OrderDate is always set and uses the culture's short date format.
 * The two nullable dates return an empty string when they are absent, and otherwise give a fixed
 * month/day/year date and a short time.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.Common
{
    public class OrderDTO
    {
        public int OrderId { get; set; }

        public string OrderCode { get; set; }


        public DateTime OrderDate { get; set; }

        public string OrderDateFormatted
        {
            get
            {
                var _date = OrderDate;
                // ToLocalTime treats a value whose Kind is Unspecified as UTC and leaves a Local
                // value as it is, so only UTC or unspecified values shift.
                _date = _date.ToLocalTime();
                return _date.ToShortDateString();
            }
        }

        public DateTime? CollectionDate { get; set; }

        public string CollectionDateFormatted
        {
            get
            {
                if (!CollectionDate.HasValue)
                    return string.Empty;

                var _date = (DateTime) CollectionDate;
                _date = _date.ToLocalTime();

                // Unlike OrderDateFormatted, this fixed pattern keeps month before day whatever
                // the culture.
                return _date.ToString("MM/dd/yyyy");
            }
        }

        public string collectionDateTimeFormatted
        {
            get
            {
                if (!CollectionDate.HasValue)
                    return string.Empty;

                var _date = (DateTime)CollectionDate;
                _date = _date.ToLocalTime();

                return _date.ToShortTimeString();
            }
        }

        public DateTime? ReportedDate { get; set; }

        public string ReportedDateFormatted
        {
            get
            {
                if (!ReportedDate.HasValue)
                    return string.Empty;

                var _date = (DateTime)ReportedDate;
                _date = _date.ToLocalTime();
                return _date.ToString("MM/dd/yyyy");
            }
        }

        public string ReportedDateTimeFormatted
        {
            get
            {
                if (!ReportedDate.HasValue)
                    return string.Empty;

                var _date = (DateTime)ReportedDate;
                _date = _date.ToLocalTime();
                return _date.ToShortTimeString();
            }
        }
    }
}
