namespace MIVITIX.Core.Shared.Enums.ExcelExport
{
    /// <summary>
    /// How tests are laid out in an Excel export.
    /// </summary>
    public enum TestMode
    {
        ALL,
        CompletedOnly,
        Root,
        Test
    }
}
