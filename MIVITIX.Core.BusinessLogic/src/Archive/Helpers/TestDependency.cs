namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    /// <summary>
    /// Class TestDependency.
    /// </summary>
    internal class TestDependency
    {
        /// <summary>
        /// Gets or sets the test id.
        /// </summary>
        /// <value>The test id.</value>
        public int TestId { get; set; }
        /// <summary>
        /// Gets or sets the parent test id.
        /// </summary>
        /// <value>The parent test id.</value>
        public int? ParentTestId { get; set; }
        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        public int Level { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to include.
        /// </summary>
        /// <value><c>true</c> if include; otherwise, <c>false</c>.</value>
        public bool Include { get; set; }
    }
}
