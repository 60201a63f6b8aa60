namespace MIVITIX.LIS.Reports.Express
{
    // Names the builders and layouts share (written from their callers): report parameters, settings and data sources
    // are keyed by these names, each named as itself, as 024's ReportParamKeys does.

    public static class ClientSettings
    {
        public const string ClientName = nameof(ClientName);
        public const string LogoPath = nameof(LogoPath);
        public const string CopyRightOwner = nameof(CopyRightOwner);
        public const string ShowMedicaidExpress = nameof(ShowMedicaidExpress);
        public const string TaskResultLine = nameof(TaskResultLine);
    }

    public static class ReportsSqlIniKey
    {
        public const string Address = nameof(Address);
        public const string ClientAcronym = nameof(ClientAcronym);
        public const string ClientCode = nameof(ClientCode);
        public const string ClientIdentifier = nameof(ClientIdentifier);
        public const string MivitixInfoTransDate = nameof(MivitixInfoTransDate);
        public const string MivitixInfoTransDateEnd = nameof(MivitixInfoTransDateEnd);
        public const string SalesRepName = nameof(SalesRepName);
        public const string SalesRepPhone = nameof(SalesRepPhone);
        public const string TollFree = nameof(TollFree);
        public const string Tollfree = TollFree;
    }

    public static class ReportParameterName
    {
        public const string ReportTitle = nameof(ReportTitle);
        public const string HelpMessage = nameof(HelpMessage);
        public const string PhoneNumber = nameof(PhoneNumber);
        public const string FaxNumber = nameof(FaxNumber);
        public const string UniformResourceLocator = nameof(UniformResourceLocator);
        public const string WhitePaymentAdress = nameof(WhitePaymentAdress);
    }

    public static class ReportParameterExpress
    {
        public const string ReportLogoLocation = nameof(ReportLogoLocation);
    }

    public static class SettingsConstants
    {
        public const string FlagEquals = nameof(FlagEquals);
        public new const string Equals = nameof(Equals);
    }

    public static class ParameterHelper
    {
        public const string InnovaLogoDisplay = nameof(InnovaLogoDisplay);
    }

    public static class ApplicationConstantReports
    {
        public const string HeaderAddressAlign = nameof(HeaderAddressAlign);
    }

    public static class DataSets
    {
        public const string Logo = nameof(Logo);
        public const string LogoName = nameof(LogoName);
        public const string CReport = nameof(CReport);
        public const string M2MInvoice = nameof(M2MInvoice);
        public const string EpidemiologyReport = nameof(EpidemiologyReport);
    }

    public static class DomainNames
    {
        public const string SENDOUT_REPORT = nameof(SENDOUT_REPORT);
        public const string STATEMENT_REPORT = nameof(STATEMENT_REPORT);
    }

    public static class ReportDataSourceName
    {
        public const string DataSource = nameof(DataSource);
        public const string BlankRequisition = nameof(BlankRequisition);
        public const string ALaboratoryResult = nameof(ALaboratoryResult);
    }

    /// <summary>The date formats the report texts use (US dates, as the layouts print them).</summary>
    public static class ReportResources
    {
        public const string DateFormat = "MM/dd/yyyy";
        public const string LongDateTimeFormat = "MM/dd/yyyy hh:mm tt";
        public const string DateTimeLongFormat = LongDateTimeFormat;
    }

    /// <summary>The result flags that mark a standard result abnormal (StandardResultViewModel).</summary>
    public static class FlagConsts
    {
        public const string AFLAG = "A";
        public const string PFLAG = "P";
        public const string CFLAG = "C";
        public const string RFLAG = "R";
    }

    /// <summary>The kind of laboratory result a view model holds (its ReportType): the numbers LaboratoryResultBuilder2
    /// gives the standard (1), microbiology (2) and toxicology (3) sections.</summary>
    public static class ReportType
    {
        public const int RC = 1;
        public const int P = 2;
        public const int AllResult = 3;
    }

    /// <summary>Where a report prints the logo (RejectionReport's LogoPositions parameter).</summary>
    public enum LogoPositions
    {
        LeftTop,
        CenterTop,
        RightTop
    }
}
