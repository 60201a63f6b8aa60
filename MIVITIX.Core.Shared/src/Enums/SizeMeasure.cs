namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Units a byte count is shown in. Each value is the number of bytes in one unit, ascending, as
    /// the bytes formatter picks the largest unit not above the length.
    /// </summary>
    public enum SizeMeasure
    {
        B = 1,
        KB = 1024,
        MB = 1048576,
        GB = 1073741824
    }
}
