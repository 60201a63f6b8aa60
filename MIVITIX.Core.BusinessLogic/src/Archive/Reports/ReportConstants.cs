/*
 * String names used as report parameter keys: the title, description and type names, followed by a
 * block of keys whose values equal their own names.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.Reports
{
    [Obsolete("This wont be used anymore.", false)]
    public static class ReportConstants
    {
        /// <summary>
        /// Changing a value here changes the key that senders and readers use together, so both
        /// sides follow.
        /// </summary>
        public const string TitleParameterName = "ReportTitle";

        public const string DescriptionParameterName = "ReportDescription";

        public const string TypeParameterName = "Type";

        // Report parameter and setting names the report builders pass and read, each named as itself.
        public const string FOOTER_TEXT = "FOOTER_TEXT";
        public const string FOOTER_TEXT_LINE_2 = "FOOTER_TEXT_LINE_2";
        public const string GENERIC_MESSAGE = "GENERIC_MESSAGE";
        public const string GENERIC_MESSAGE_SINGLE_LINE1 = "GENERIC_MESSAGE_SINGLE_LINE1";
        public const string GENERIC_MESSAGE_SINGLE_LINE2 = "GENERIC_MESSAGE_SINGLE_LINE2";
        public const string INVOICEMANAGER_PARAMETERNAME = "INVOICEMANAGER_PARAMETERNAME";
        public const string PATIENT_GROUPED_TESTS = "PATIENT_GROUPED_TESTS";
        public const string PHYSICIAN_ORDERLIMIT = "PHYSICIAN_ORDERLIMIT";
        public const string REPORTING_BANNER = "REPORTING_BANNER";
        public const string REPORTING_BANNER_RIGHT = "REPORTING_BANNER_RIGHT";
        public const string SHOW_SELECTED_TEST_ONLY = "SHOW_SELECTED_TEST_ONLY";
    }
}
