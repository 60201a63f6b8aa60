/*
 * Collects the outcome of validating entered results: a flag plus a list of coded messages, each
 * pairing an error kind with its text.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class ResultEntryValidationResult
    {
        /// <summary>
        /// Errors starts as an empty list so callers can add to it directly; HasErrors is a
        /// separate setter and is not derived from the list.
        /// </summary>
        public ResultEntryValidationResult()
        {
            Errors = new List<(ResultEntryValidationError code, string message)>();
        }

        public bool HasErrors { get; set; }
        /// <summary>
        /// Tuple element names are not part of the type, so through this property the items read as
        /// Item1 and Item2.
        /// </summary>
        public List<(ResultEntryValidationError, string)> Errors { get; set; }

        public enum ResultEntryValidationError
        {
            TiterMask = 0,
            UnreportableResult = 1,
            CriticalResult = 2,
            ReleasedChanged = 3,
            Exception = 4,
            Other = 5,
            // Codes the result entry screens switch on; new members go last.
            AutoVerification,
            CommentsRequired,
            ConfirmationTestRequired,
            DependsOnOtherResult,
            Error,
            GreaterThanAllowed,
            Information,
            InvalidResult,
            InvalidValue,
            LowerThanAllowed,
            ManualValueOutOfRange,
            Max,
            Min,
            MultipleResults,
            NoError,
            None,
            Repetitions,
            ResultIsRequired,
            UnknownProfile,
            ValueOutOfRange,
            Warning
        }
    }
}
