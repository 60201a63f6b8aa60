/*
 * Holds one reference-lab question and its answer as a bindable record: ids for the test, order,
 * requisition and answer, plus text for display. Only AnswerText raises change notifications.
 * Setting it also notifies HasAnswer and HasChange, which are computed from it. HasChange compares
 * the trimmed current answer with AnswerTextSource, a baseline that CommitAnswerTextSource resets.
 * Equals and GetHashCode use only Level, QuestionId, AnswerId and TestId, so two instances with
 * different text can still compare equal.
 */
using System;
using System.ComponentModel;

using MIVITIX.Core.DataTransferObjects;

using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace App.Billing
{
    class ReferenceLabQuestion : LISDTO, INotifyPropertyChanged
    {
        public ReferenceLabQuestion()
        {

        }

        private string answerText;
        private string testName;
        private string code;
        private string questionCode;
        private bool required;
        private string questionText;
        private AnswerType answerType;
        private string answerList;
        private bool multiple;
        private string comments;

        /// <summary>
        /// The nullable testId and answerId take part in Equals and GetHashCode, where two nulls
        /// count as equal.
        /// </summary>
        private int? testId;
        private int questionId;
        private int? orderId;
        private int? requisitionId;
        private int? answerId;

        private TestType? testType;
        private QuestionLevel level;
        private string applyTo;
        private string applyToSource;
        /// <summary>
        /// This is the baseline that HasChange compares against. Assigning it raises no
        /// notification, so bindings on HasChange refresh only on the next real AnswerText change.
        /// </summary>
        private string answerTextSource;

        public string TestName
        {
            get
            {
                return testName;
            }
            set
            {
                testName = value;
            }
        }

        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        public string QuestionCode
        {
            get
            {
                return questionCode;
            }
            set
            {
                questionCode = value;
            }
        }

        public bool Required
        {
            get
            {
                return required;
            }
            set
            {
                required = value;
            }
        }

        public string QuestionText
        {
            get
            {
                return questionText;
            }
            set
            {
                questionText = value;
            }
        }

        public AnswerType AnswerType
        {
            get
            {
                return answerType;
            }
            set
            {
                answerType = value;
            }
        }

        public string AnswerList
        {
            get
            {
                return answerList;
            }
            set
            {
                answerList = value;
            }
        }

        public bool Multiple
        {
            get
            {
                return multiple;
            }
            set
            {
                multiple = value;
            }
        }

        public string AnswerText
        {
            get
            {
                return answerText;
            }
            set
            {
                // String != compares by value, so assigning an equal string raises nothing. A
                // value that differs only in whitespace still notifies, even though HasChange may
                // stay the same.
                if (answerText != value)
                {
                    answerText = value;

                    // HasAnswer and HasChange have no setters of their own, so listeners learn of
                    // their new values only through these extra notifications.
                    OnPropertyChanged(nameof(AnswerText));
                    OnPropertyChanged(nameof(HasAnswer));
                    OnPropertyChanged(nameof(HasChange));
                }
            }
        }

        public string Comments
        {
            get
            {
                return comments;
            }
            set
            {
                comments = value;
            }
        }

        public int? TestId
        {
            get
            {
                return testId;
            }
            set
            {
                testId = value;
            }
        }

        public int QuestionId
        {
            get
            {
                return questionId;
            }
            set
            {
                questionId = value;
            }
        }

        public int? OrderId
        {
            get
            {
                return orderId;
            }
            set
            {
                orderId = value;
            }
        }

        public int? RequisitionId
        {
            get
            {
                return requisitionId;
            }
            set
            {
                requisitionId = value;
            }
        }

        public int? AnswerId
        {
            get
            {
                return answerId;
            }
            set
            {
                answerId = value;
            }
        }

        public TestType? TestType
        {
            get
            {
                return testType;
            }
            set
            {
                testType = value;
            }
        }

        public QuestionLevel Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }

        public string ApplyTo
        {
            get
            {
                return applyTo;
            }
            set
            {
                applyTo = value;
            }
        }

        public string ApplyToSource
        {
            get
            {
                return applyToSource;
            }
            set
            {
                applyToSource = value;
            }
        }

        public string AnswerTextSource
        {
            get
            {
                return answerTextSource;
            }
            set
            {
                answerTextSource = value;
            }
        }

        public bool HasAnswer
        {
            get
            {
                // Whitespace-only answers count as unanswered. For example, "  " gives false, the
                // same as null.
                return !string.IsNullOrWhiteSpace(AnswerText);
            }
        }

        public string TestTypeFormatted
        {
            get
            {
                // Yields an empty string rather than null when no test type is set, which keeps
                // bound text non-null.
                return TestType?.ToString() ?? string.Empty;
            }
        }

        public string RequiredFormatted
        {
            get
            {
                // Returns a fixed marker string for required questions and an empty string
                // otherwise, for display.
                return Required ? "âš " : string.Empty;
            }
        }

        public bool HasChange
        {
            get
            {
                // Both sides are null-safe and trimmed before an ordinal compare. A null baseline
                // against "  " gives false, since both become empty, and so does " A" against "A".
                // However, "a" against "A" gives true.
                return !string.Equals(FormattedAnswer(AnswerText), FormattedAnswer(AnswerTextSource), StringComparison.Ordinal);
            }
        }

        public void CommitAnswerTextSource()
        {
            // Stores the trimmed answer, so HasChange reads false straight afterwards. No
            // PropertyChanged is raised here, so callers bound to HasChange are not told.
            AnswerTextSource = FormattedAnswer(AnswerText);
        }

        private static string FormattedAnswer(string pnAnswer)
        {
            // Null maps to empty so that Trim never runs on null, and null and empty answers
            // compare alike.
            string pcAnswer = pnAnswer ?? string.Empty;
            return pcAnswer.Trim();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string pcPropertyName)
        {
            // The null-conditional invoke makes raising with no subscribers do nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pcPropertyName));
        }

        public override bool Equals(object obj)
        {
            ReferenceLabQuestion poEquatable = obj as ReferenceLabQuestion;

            if (poEquatable != null)
            {
                // Text fields, OrderId and RequisitionId are ignored, so the same question on
                // different orders is equal if these four keys match. Nullable == is true when
                // both sides are null.
                return Level == poEquatable.Level && QuestionId == poEquatable.QuestionId && AnswerId == poEquatable.AnswerId && TestId == poEquatable.TestId;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiplications wrap on overflow instead of throwing when
            // overflow checking is on.
            unchecked
            {
                int hashCode = 17 * 31;
                hashCode = (hashCode + Level.GetHashCode()) * 31;
                hashCode = (hashCode + QuestionId.GetHashCode()) * 31;
                // A null id contributes 0, which agrees with Equals treating two nulls as equal,
                // so equal objects always hash alike.
                hashCode = (hashCode + (AnswerId?.GetHashCode() ?? 0)) * 31;
                // The last term is added without a final multiply, so every key after the seed is
                // folded in exactly once.
                hashCode = hashCode + (TestId?.GetHashCode() ?? 0);

                return hashCode;
            }
        }
    }
}
