namespace LIS.Express.Helpers
{
    /// <summary>
    /// Names and captions of the shared grid toolbar items (BillingPermittedDiagnosisForm's C.LIS_Express_*). Its
    /// callers name it LIS.Express.Resources.Language.Constants, but a namespace LIS.Express.Resources would hide
    /// LIS.Properties.Resources from every LIS.Express file that says Resources.X, so it stands here. Its .resx is
    /// not in the tree: each entry reads as its own name.
    /// </summary>
    internal static class LanguageConstants
    {
        internal const string LIS_Express_Tools = nameof(LIS_Express_Tools);
        internal const string LIS_Express_Refresh = nameof(LIS_Express_Refresh);
        internal const string Id = nameof(Id);
        internal const string CreationDateTime = nameof(CreationDateTime);
    }
}
