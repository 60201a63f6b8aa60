namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// How a repeat of a result is requested.
    /// </summary>
    public enum RepeatType
    {
        Automatically
    }
}
