/*
 * Carries one order-entry question's definition (code, text, whether it is required, answer type
 * and list) alongside its answer fields and comments; QuestionDetailsProfile fills it from a
 * QuestionDTO.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.AEO
{
    public class QuestionDetailsDTO : LISDTO
    {
        public string Code { get; set; }
        
        public string Name { get; set; }

        public string Text { get; set; }

        public bool Required { get; set; }

        public AnswerType AnswerType { get; set; }

        public bool Multiple { get; set; }

        public string AnswerList { get; set; }

        public string AnswerSelectedFromList { get; set; }

        public string AnswerText { get; set; }

        public bool AnswerYesNo { get; set; }

        public string Comments { get; set; }

        /// <summary>
        /// Nullable, so a question need not carry a test type.
        /// </summary>
        public TestType? TestType { get; set; }

        public QuestionLevel Level { get; set; }
    }
}
