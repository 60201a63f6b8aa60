namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// Keys of the report settings (<see cref="MIVITIX.LIS.Reports.Core.ReportParams"/>) the result builders read the
    /// laboratory's name, address, phone and logos under (each named as itself).
    /// </summary>
    public static class Settings
    {
        public const string lab_result_sigla_path = nameof(lab_result_sigla_path);
        public const string Lab_Logo = nameof(Lab_Logo);
        public const string Lab_headinglogo = nameof(Lab_headinglogo);

        public static class Keys
        {
            public const string LabName = "LabName";
            public const string LabAddress = "LabAddress";
            public const string LabPhone = "LabPhone";
        }
    }
}
