namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// Names of the laboratory parameters the result report layouts show (each named as itself).
    /// </summary>
    public static class ReportParameters
    {
        public const string LabName = "LabName";
        public const string LabAddress = "LabAddress";
        public const string LabPhone = "LabPhone";
    }
}
