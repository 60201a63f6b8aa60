namespace LIS.Express.Helpers
{
    /// <summary>
    /// Captions shared by the Express forms (bar buttons, the grid filter's blanks item). Their .resx is not in
    /// the tree: as for LIS's strings, each entry reads as its own name.
    /// </summary>
    internal static class FormResources
    {
        internal static string SORT_BLANKS => nameof(SORT_BLANKS);
        internal static string barButtonItemApplyRulesCaption => nameof(barButtonItemApplyRulesCaption);
        internal static string barButtonItemEdit => nameof(barButtonItemEdit);
        internal static string barButtonMoreOptions => nameof(barButtonMoreOptions);
        internal static string barButtonItemPriceList => nameof(barButtonItemPriceList);
        internal static string barButtonBillingRuleApplied => nameof(barButtonBillingRuleApplied);
        internal static string barButtonItemDxRules => nameof(barButtonItemDxRules);
    }
}
