
/*
 * Holds one question with its code, answer text and answered flag for display in the tree.
 */
namespace LIS.Express.Controls.ExpressTestsTree.ViewModels
{
    public class TreeAOEInfo
    {       
        public int Id { get; set; }
        public string Code { get; set; }
        public string QuestionText { get; set; }
        public string AnswerText { get; set; }
        public bool HasAnswer { get; set; }
        /// <summary>
        /// HasAnswer is set apart from AnswerText, and the display text never includes the answer,
        /// for example "X1 - Age? - No answer".
        /// </summary>
        public override string ToString()
            => $"{Code} - {QuestionText} - {(!HasAnswer ? "No answer" : "Answered")}";
    }
}
