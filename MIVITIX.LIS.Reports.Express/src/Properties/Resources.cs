namespace MIVITIX.LIS.Reports.Express.Properties
{
    /// <summary>
    /// The part's resource strings (AbnormalResultManager's critical flags, LaboratoryResultsFax's watermark). The
    /// resource file is not in the tree; as for 010's LIS.Properties.Resources, each string's value is its own name.
    /// </summary>
    internal static class Resources
    {
        internal static string Flag_EU => nameof(Flag_EU);
        internal static string Flag_AA => nameof(Flag_AA);
        internal static string Flag_XX => nameof(Flag_XX);
        internal static string Flag_Crit => nameof(Flag_Crit);
        internal static string LitBlue => nameof(LitBlue);
    }
}
