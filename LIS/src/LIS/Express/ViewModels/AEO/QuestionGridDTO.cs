/*
 * Flat question row for a grid: the same base fields as QuestionDetailsDTO without answer type,
 * test type or level, plus display strings that QuestionGridProfile derives from a QuestionDTO.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;

namespace LIS.Express.ViewModels.AEO
{
    public class QuestionGridDTO : LISDTO
    {
        public string Code { get; set; }
        
        public string Name { get; set; }

        public string Text { get; set; }

        public bool Required { get; set; }

        public bool Multiple { get; set; }

        public string AnswerList { get; set; }

        public string AnswerSelectedFromList { get; set; }

        public string AnswerText { get; set; }

        public bool AnswerYesNo { get; set; }

        public string Comments { get; set; }

        // Derived fields

        public string RequiredText { get; set; }
        
        public List<string> TestCodesRaw { get; set; }
        /// <summary>
        /// Joins the raw codes with a comma and a space, so [A, B] shows as "A, B"; a null list
        /// shows as an empty string.
        /// </summary>
        public string TestCodes => string.Join(", ", TestCodesRaw ?? new List<string>());
    }
}
