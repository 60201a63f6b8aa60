namespace MIVITIX.LIS.Interfaces.ABSciex.Internal
{
    /// <summary>
    /// The comparison signs a result value may carry, and the qualitative results the laboratory stores for
    /// positive and negative findings.
    /// </summary>
    internal static class LigatureConstant
    {
        public const string LESS = "<";
        public const string MORE = ">";
        public const string EQUALS = "=";
        public const string LESS_OR_EQUALS = "<=";
        public const string MORE_OR_EQUALS = ">=";
        public const string POSITIVE = "POSITIVE";
        public const string NEGATIVE = "NEGATIVE";
    }
}
