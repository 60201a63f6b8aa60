namespace MIVITIX.Core.Shared.Constants
{
    /// <summary>
    /// Values shared by the layers.
    /// </summary>
    public static class BaseConstants
    {
        public const int ZERO = 0;
    }
}
