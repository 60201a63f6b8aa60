namespace LIS.Express.Core.ExpressFormRelation.Enum
{
    /// <summary>
    /// Represent the direction scrolled
    /// </summary>
    public enum ScrollDirection
    {
        /// <summary>
        /// Same members and order as the other ScrollDirection, so casting between the two keeps
        /// the meaning of each value.
        /// </summary>
        None,
        Up,
        Down
    }
}
