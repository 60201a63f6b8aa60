namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Questions
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.ReferenceLab;

    /// <summary>
    /// Question DTO.
    /// </summary>
    public class QuestionDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets the question code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the question name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the question text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this Question is required or not.
        /// </summary>
        public bool Required { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="AnswerType"/>.
        /// </summary>
        public AnswerType AnswerType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this question supports multiple answers
        /// </summary>
        public bool Multiple { get; set; }

        /// <summary>
        /// Gets or sets available answers for this question, this is only required if AnswerType is
        /// <see cref="AnswerType.Selection"/>
        /// </summary>
        public string AnswerList { get; set; }

        /// <summary>
        /// The answer picked from AnswerList; AnswerText and AnswerYesNo hold the other answer
        /// kinds.
        /// </summary>
        public string AnswerSelectedFromList { get; set; }

        /// <summary>
        /// Gets or sets question's answer in text format
        /// </summary>
        public string AnswerText { get; set; }

        /// <summary>
        /// Gets or sets question's answer as a boolean value
        /// </summary>
        public bool AnswerYesNo { get; set; }

        /// <summary>
        /// Gets or sets some additional comments
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Gets or sets the test type
        /// </summary>
        public TestType? TestType { get; set; }

        /// <summary>
        /// A <see cref="QuestionDTO"/> can have at most two levels: Requisition or Test.
        /// If Requisition, <see cref="OrderQuestionDTO" /> answers
        /// Else <see cref="OrderQuestionExtendedDTO" /> will have the answers.
        /// </summary>
        public QuestionLevel Level { get; set; }

        /// <summary>
        /// May be null; TestCodes copes with that.
        /// </summary>
        public IEnumerable<TestDTO> Tests { get; set; }

        /// <summary>
        /// Joins test codes with "; ", e.g. codes A and B give "A; B"; a null Tests list gives an
        /// empty string.
        /// </summary>
        public string TestCodes => string.Join("; ", this.Tests?.Select(x => x.Code) ?? Enumerable.Empty<string>());

        /// <summary>
        /// Display text for the Required flag.
        /// </summary>
        public string RequiredText => this.Required ? "Yes" : "No";
    }
}
