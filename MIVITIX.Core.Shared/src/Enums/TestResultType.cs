namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Kind of result of a test.
    /// </summary>
    public enum TestResultType
    {
        Alpha,
        Antibiotic,
        Text
    }
}
