namespace LIS.Express.Core.FormRelations.Enum
{
    /// <summary>
    /// Represent the direction scrolled
    /// </summary>
    public enum ScrollDirection
    {
        /// <summary>
        /// Unscrolled is the first member, so it is the default value of 0.
        /// </summary>
        None,
        Up,
        Down
    }
}
