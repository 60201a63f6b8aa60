/*
 * Flat record for one question-and-answer row on a requisition. It holds the test and order, the
 * question's code, text, required flag and answer type, the allowed answer list and
 * multiple-choice flag, and the entered text, comments and related ids. It holds data only.
 */
#region

using System;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

#endregion

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.LorreDorIntegr
{
    [Obsolete("This wont be used anymore.")]
    public class AnswerGridControlViewModel
    {
        public string Test { get; set; }
        public string Order { get; set; }
        public string QuestionCode { get; set; }
        public bool Required { get; set; }
        public string QuestionText { get; set; }
        public AnswerType AnswerType { get; set; }
        public string AnswerList { get; set; }
        public bool Multiple { get; set; }
        public string Text { get; set; }
        public string Comments { get; set; }
        public int TestId { get; set; }
        public int QuestionId { get; set; }
        public int OrderId { get; set; }
        public int RequisitionId { get; set; }
        public int AnswerId { get; set; }
    }
}
