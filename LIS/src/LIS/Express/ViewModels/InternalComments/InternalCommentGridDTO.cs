/*
 * Grid row for an internal comment. CommentFormatted builds an HTML header naming the author and
 * timestamp, then joins it with the comment Text through ExpressDocumentHelper.
 */
using LIS.Express.Helpers;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Net;

namespace LIS.Express.ViewModels.InternalComments
{
    public class InternalCommentGridDTO : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        /// <summary>
        /// Author shown in the header. It is EmployeeName when EmployeeId is set, otherwise
        /// OtherUser, and a localized label looked up by resource code when OtherUser is null or
        /// empty.
        /// </summary>
        private string CommentOwner
        {
            get
            {
                if (EmployeeId == null)
                {
                    if (string.IsNullOrEmpty(OtherUser))
                        return "NURSE_USER_IS_LOCATION_USER".GetStringByResxLabelCode();
                    else
                        return OtherUser;
                }
                else
                {
                    return EmployeeName;

                }
            }
        }

        /// <summary>
        /// Short date, a localized word, then a 12-hour time with an AM/PM marker; for example,
        /// 14:05:09 renders as 02:05:09 PM in an English culture.
        /// </summary>
        private string CommentDateFormatted => "{0} {1} {2}".FormattedString(Date.ToString("d"),"AT_WORD".GetStringByResxLabelCode() ,Date.ToString("hh:mm:ss tt"));

        /// <summary>
        /// The owner name is HTML-encoded before going into the header markup. The header is passed
        /// as the first document and Text as the second.
        /// </summary>
        public string CommentFormatted => ExpressDocumentHelper.ConcatTwoHtmlDocument(("<div style='width: 100%;display: inline;'><span  style='margin-left: auto;margin-right: auto;'><strong>"
         +WebUtility.HtmlEncode(CommentOwner)
         + ": </strong><span/>"
         + "</BR>" + CommentDateFormatted), //FirstHtmlDocument
        Text);//secondHtmlDocument

        public string Text { get; set; }
        public DateTime Date { get; set; }
        public int? EmployeeId { get; set; }
        public string OtherUser { get; set; }
        public LocationType Origin { get; set; }
        public string EmployeeName { get; set; }

        public bool Added { get; set; }
    }
}
