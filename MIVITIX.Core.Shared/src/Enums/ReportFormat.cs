namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Output format of a report.
    /// </summary>
    public enum ReportFormat
    {
        None = 0,
        CrystalReport_PDF = 1,
        Default = 2,
        Detailed = 3,
        DevXReport = 4,
        Doc = 5,
        Document = 6,
        EXCEL = Excel,
        Excel = 7,
        excel = Excel,
        Express = 8,
        Fax = 9,
        Grid = 10,
        HTML = Html,
        Html = 11,
        Image = 12,
        Landscape = 13,
        none = None,
        NotSet = 14,
        Odf = 15,
        OnScreen = 16,
        PDF = Pdf,
        Pdf = 17,
        PdfFile = 18,
        Portrait = 19,
        Preview = 20,
        Print = 21,
        Regular = 22,
        Report = 23,
        ReportExpress = 24,
        SingleFile = 25,
        SpROpenSetting = 26,
        Standard = 27,
        Summary = 28,
        Table = 29,
        Toxicology = 30,
        Undefined = 31,
        XLSX = xlsx,
        xlsx = 32,
        Zpl = 33,
        Email = 34,
        EMail = Email
    }
}
