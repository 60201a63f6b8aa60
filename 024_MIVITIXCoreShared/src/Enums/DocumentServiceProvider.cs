namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// None is 0, the default for an unset field.
    /// </summary>
    public enum DocumentServiceProvider
    {
        None = 0,
        SharedFolder = 1,
        GoogleFilestream = 2
    }
}
