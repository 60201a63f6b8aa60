namespace LIS.Expressions.Clients
{
    /// <summary>
    /// Captions of the client tab. Their .resx is not in the tree: as for LIS's strings, each entry
    /// reads as its own name.
    /// </summary>
    internal static class ClientTab
    {
        internal static string AddressValue => nameof(AddressValue);
    }
}
