namespace MIVITIX.Core.Domain.Data.Entities.Abstractions
{
    /// <summary>
    /// Whether a zip code delivers to street addresses or only to PO boxes. The zip code form lists
    /// the values by index, so they run 0, 1 without gaps.
    /// </summary>
    public enum ZipCodeType
    {
        NonPOBox = 0,
        POBox = 1
    }
}
