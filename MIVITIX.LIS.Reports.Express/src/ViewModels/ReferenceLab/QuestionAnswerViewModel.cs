namespace MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab 
{
    /// <summary>
    /// View model containing test questions and answers for the reference lab requisition report
    /// </summary>
    public class QuestionAnswerViewModel
    {
        /// <summary>
        /// Parameterless so rows can be built by object initializers; TestId links each answer back
        /// to its test.
        /// </summary>
        public QuestionAnswerViewModel()
        {

        }

        /// <summary>
        /// Test identifier
        /// </summary>
        public int TestId { get; set; }
        /// <summary>
        /// Question
        /// </summary>
        public string Question { get; set; }

        /// <summary>
        /// Answer
        /// </summary>
        public string Answer { get; set; }
    }
}
