namespace MIVITIX.LIS.Reports
{
    /// <summary>
    /// Names of the report parameters, settings and data sources that the billing builders use (PastDueReportBuilder,
    /// OrderMissingInformationReportBuilder); each name is its own value, as in ReportKeys.
    /// </summary>
    public static class Billing
    {
        public static class PastDue
        {
            public static class Footer
            {
                public const string StaticLabeln = nameof(StaticLabeln);
                public const string StaticLabTextd = nameof(StaticLabTextd);
            }
        }

        public static class MissingInformation
        {
            public static class Foot
            {
                public const string StaticTextResult = nameof(StaticTextResult);
                public const string StaticDemographicInfoOthers = nameof(StaticDemographicInfoOthers);
            }
        }
    }

    /// <summary>Names of the parameters and data sources the layouts bind to (OrderLogReportBuilder, PastDueReportBuilder).</summary>
    public static class DefinitionsExpressReport
    {
        public static class OrderLog
        {
            public static class Foot
            {
                public const string ParameterFrom = nameof(ParameterFrom);
                public const string ParameterTo = nameof(ParameterTo);
            }
        }

        public static class PastDueInsurance
        {
            public const string Balance = nameof(Balance);
        }
    }
}
