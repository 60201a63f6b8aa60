namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Result reported for a specific cut-off.
    /// </summary>
    public enum SpecificCutResultType
    {
        Approximates,
        Conforms,
        Default,
        Detected,
        Negative,
        Positive
    }
}
