/*
 * Defines a question: code, name, text, a required flag and an answer type. It has separate fields
 * for a list of choices, a chosen value, free text and a yes/no value. Questions link to tests and
 * to the test-type answers on orders and requisitions.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs
{
    public class Question : LISEntity
    {
        [MaxLength(25)]
        public string Code { get; set; }
        [MaxLength(100)]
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

        public virtual ICollection<Test> Tests { get; set; }
        /// <summary>
        /// Nullable here, while both test-type answer entities require a TestType, so a question
        /// need not carry one.
        /// </summary>
        public TestType? TestType { get; set; }
        public QuestionLevel Level { get; set; }

        public virtual ICollection<OrderTestTypeAnswer> OrderTestTypeAnswers { get; set; }
        public virtual ICollection<RequisitionTestTypeAnswer> RequisitionTestTypeAnswers { get; set; }
    }
}
