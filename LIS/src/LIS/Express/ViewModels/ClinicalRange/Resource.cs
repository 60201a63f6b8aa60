namespace LIS.Express.ViewModels.ClinicalRange
{
    /// <summary>
    /// The clinical-range rows' captions and formats. Their .resx is not in the tree: as for LIS's
    /// strings, each entry reads as its own name.
    /// </summary>
    internal static class Resource
    {
        internal static string AddRangeLabel => nameof(AddRangeLabel);
        internal static string DescriptionRange => nameof(DescriptionRange);
        internal static string MaxAgeLabel => nameof(MaxAgeLabel);
        internal static string MinAgeLabel => nameof(MinAgeLabel);
        internal static string SpecificCutOffExpression => nameof(SpecificCutOffExpression);
    }
}
