namespace MIVITIX.Core.Shared.Enums.Billing
{
    /// <summary>
    /// Labels of the billing screens. Each text reads as its own name, as the program's resources do while their translations are absent.
    /// </summary>
    public static class ApplicationLabels
    {
        public static string Opening => nameof(Opening);
        public static string Loading => nameof(Loading);
        public static string MarkAsNoCharge => nameof(MarkAsNoCharge);
        public static string CancelMarkAsNoCharge => nameof(CancelMarkAsNoCharge);
        public static string ViewService => nameof(ViewService);
        public static string ViewCPTCode => nameof(ViewCPTCode);
        public static string ViewBillingRule => nameof(ViewBillingRule);
        public static string AddDiagnosis => nameof(AddDiagnosis);
        public static string AddModifiers => nameof(AddModifiers);
    }
}
