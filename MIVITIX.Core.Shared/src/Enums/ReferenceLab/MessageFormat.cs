namespace MIVITIX.Core.Shared.Enums.ReferenceLab
{
    /// <summary>
    /// Format of reference lab messages.
    /// </summary>
    public enum MessageFormat
    {
    }
}
