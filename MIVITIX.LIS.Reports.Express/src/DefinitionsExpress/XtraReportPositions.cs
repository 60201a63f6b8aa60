namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The report parameter that carries the logo position and the values that put the logo on the left or the right
    /// (LaboratoryResults2.SetLogo); the names are those InvoicePatient-Express reads ("LogoPosition", "Left").
    /// </summary>
    public static class XtraReportPositions
    {
        public const string LogoPositionParameterName = "LogoPosition";
        public const string LogoPositionLeft = "Left";
        public const string LogoPositionRight = "Right";
    }
}
