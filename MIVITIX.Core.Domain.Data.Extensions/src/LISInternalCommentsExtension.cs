/*
 * Extension methods that fill an internal comment entity and format its author and timestamp for
 * display. FillWith writes the normalized text, date, employee id and other-user name onto the
 * entity, and changes its origin only when one is given. DateRoundedBack passes the comment date
 * to RoundBack, which turns the time since that date into a coarse "N units ago" phrase measured
 * against local DateTime.Now.
 */
using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;


namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class LISInternalCommentsExtension
    {
        public static void FillWith(this LISInternalComments InternalComment, String comment, 
            DateTime date,                                                     
            int? userId,
            Boolean isMaster,
            int standingOrderId,                                                    
            LocationType? formType = null,
            string otherUser = "")
        {            
            // Text is stored trimmed and in upper case, so "  urgent " becomes "URGENT"; a null
            // comment throws here before any field is assigned.
            InternalComment.Text = comment.Trim().ToUpper();
            InternalComment.Date = date;
            InternalComment.EmployeeId = userId;
            InternalComment.OtherUser = otherUser;            
            // Without a formType the entity keeps whatever Origin it already had.
            if (formType.HasValue) 
                InternalComment.Origin = formType.Value;
        }

        public static String UserFullName(this LISInternalComments InternalComment)
        {
            // With no Employee loaded the caller gets an empty string instead of an exception.
            if (InternalComment.Employee == null)
                return string.Empty;
            return InternalComment.Employee.GetFullName();
        }

        public static String DateRoundedBack(this LISInternalComments InternalComment)
        {
            return RoundBack(InternalComment.Date);
        }

        public static String DateAndTime(this LISInternalComments InternalComment)
        {
            // Both parts use the current culture's long date and long time patterns.
            return "on " + InternalComment.Date.ToLongDateString() + " at " + InternalComment.Date.ToLongTimeString();
        }

        /// <summary>
        /// The largest fitting unit wins and smaller units are dropped, e.g. 400 days gives 400/365
        /// = 1, "1 year ago", and 59 days gives 59/30 = 1, "1 month ago".
        /// </summary>
        public static String RoundBack(System.DateTime dateTime)
        {
            System.TimeSpan span = System.DateTime.Now - dateTime;
            if (span.Days >= 365)
            {
                return string.Format("{0} {1} ago", (span.Days / 365), (span.Days / 365 > 1 ? "years" : "year"));
            }
            if (span.Days >= 30)
            {
                return string.Format("{0} {1} ago", (span.Days / 30), (span.Days / 30 > 1 ? "months" : "month"));
            }
            if (span.Days >= 1)
            {
                return string.Format("{0} {1} ago", span.Days, (span.Days > 1 ? "days" : "day"));
            }
            if (span.Hours >= 1)
            {
                return string.Format("{0} {1} ago", span.Hours, (span.Hours > 1 ? "hours" : "hour"));
            }
            if (span.Minutes >= 1)
            {
                return string.Format("{0} {1} ago", span.Minutes, (span.Minutes > 1 ? "minutes" : "minute"));
            }
            // Spans under one second, and future dates whose span is negative, fall through to an
            // empty string.
            if (span.Seconds >= 1)
            {
                return "seconds ago";
            }
            return string.Empty;
        }
    }
}
