namespace MIVITIX.LIS.Reports.Express.ViewModels
{
    /// <summary>
    /// Holds one order-entry question for a test code, along with the answer given and any
    /// free-text comments about it.
    /// </summary>
    public class AOEViewModel
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the TestCode. 
        /// </summary>
        public string TestCode { get; set; }

        /// <summary>
        /// Gets or sets the Question.
        /// </summary>
        public string Question { get; set; }

        /// <summary>
        /// Gets or sets the Answer.
        /// </summary>
        public string Answer { get; set; }

        /// <summary>
        /// Gets or sets the Comments.
        /// </summary>
        public string Comments { get; set; }
    }
}
