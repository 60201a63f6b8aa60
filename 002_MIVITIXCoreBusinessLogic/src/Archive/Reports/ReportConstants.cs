using System;

namespace MIVITIX.Core.BusinessLogic.Archive.Reports
{
    [Obsolete("This wont be used anymore.", false)]
    public static class ReportConstants
    {
        /// <summary>
        /// These are parameter names passed to reports, so they must match the names the report
        /// definitions expect.
        /// </summary>
        public const string TitleParameterName = "ReportTitle";

        public const string DescriptionParameterName = "ReportDescription";

        public const string TypeParameterName = "Type";
    }
}
