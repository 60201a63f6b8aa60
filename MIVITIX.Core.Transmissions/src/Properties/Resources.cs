namespace MIVITIX.Core.Transmissions.Properties
{
    /// <summary>
    /// The part's texts; each reads as its own name.
    /// </summary>
    internal static class Resources
    {
        internal static string email_unattendMsg => nameof(email_unattendMsg);
    }
}
