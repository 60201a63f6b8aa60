using System.Linq;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;

namespace App.Billing
{
    /// <summary>
    /// TestResultReleaseStandardFullRecord
    /// </summary>
    internal class ResultReleaseStandardModel : ResultReleaseModel
    {
        /// <summary>
        /// This is the marker shown whenever the valid run points to a delta check on the test.
        /// </summary>
        private const string DELTA = "DELTA";

        /// <summary>
        /// ClinicalRangeComment
        /// </summary>
        public string ClinicalRangeComment { get; set; }

        /// <summary>
        /// MeasuringUnit
        /// </summary>
        public string MeasuringUnit { get; set; }

        /// <summary>
        /// ReferenceRange
        /// </summary>
        public string ReferenceRange { get; set; }

        /// <summary>
        /// Valid run for SDMS Lot Number, Lot Expiration Date and Endpoint
        /// </summary>
        public TestRunDTO ValidRun { get; set; }

        /// <summary>
        /// Constructor ResultReleaseStandardFullRecord
        /// </summary>
        public ResultReleaseStandardModel()
            : base()
        {
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>The item as a string.</returns>
        public override string ToString()
        {
            // The parts are joined with commas. Result and Flag are empty, not null, when there is
            // no valid run.
            return TestCode + "," + TestName + "," + Result + "," + Flag;
        }

        /// <summary>
        /// Only numeric result types are reformatted. Any other type, or text that does not parse
        /// as a decimal, is returned unchanged.
        /// </summary>
        private string FormatResults(string result)
        {
            switch (ResultType)
            {
                case MIVITIX.Core.Shared.Enums.ResultType.Numeric:
                case MIVITIX.Core.Shared.Enums.ResultType.NumericIndicatePositiveNegative:
                case MIVITIX.Core.Shared.Enums.ResultType.NumericComment:
                case MIVITIX.Core.Shared.Enums.ResultType.NumericIndicatePositiveWithComment:
                case MIVITIX.Core.Shared.Enums.ResultType.NumericPlusMinus:
                case MIVITIX.Core.Shared.Enums.ResultType.NumericRange:

                    var resultToWorkOn = result;

                    // TryParse follows the current culture, so the decimal separator it accepts
                    // depends on the running thread.
                    if (decimal.TryParse(resultToWorkOn, out decimal resultDecimalToBeFormatted))
                    {
                        var formattedResult = resultDecimalToBeFormatted.ToString(GetFormatString());
                        result = formattedResult;
                    }
                    break;
            }

            return result;
        }

        private string GetFormatString()
        {
            // A negative ResultScale is treated as 9 digits.
            var resultDigits = ResultScale < 0 ? 9 : ResultScale;
            return "#,0." + new string('0', resultDigits);
        }

        /// <summary>
        /// Gives the result
        /// </summary>
        public string Result
        {
            get
            {
                // Without a valid run the result is empty, so ResultFormatted and ToString still
                // get a string.
                return ValidRun?.Result ?? string.Empty;
            }
        }

        /// <summary>
        /// Gives the result formatted
        /// </summary>
        public string ResultFormatted
        {
            get
            {
                // Formatting is worked out on every read and nothing is cached.
                return FormatResults(Result);
            }
        }

        /// <summary>
        /// Gives the report as
        /// </summary>
        public string ReportAs
        {
            get
            {
                // An empty string stands for both a missing run and a missing value.
                return ValidRun?.ReportAs ?? string.Empty;
            }
        }

        /// <summary>
        /// Gives the flag for result
        /// </summary>
        public string Flag
        {
            get
            {
                // An empty string stands for both a missing run and a missing value.
                return ValidRun?.Flag ?? string.Empty;
            }
        }

        /// <summary>
        /// Gives the cut off
        /// </summary>
        public string CutOff
        {
            get
            {
                // An empty string stands for both a missing run and a missing value.
                return ValidRun?.Cutoff ?? string.Empty;
            }
        }

        /// <summary>
        /// Gives the delta check for run
        /// for delta check
        /// </summary>
        public DeltaCheckDTO DeltaCheck
        {
            get
            {
                // Without a Test there is nothing to search, so null is returned.
                if (Test is null)
                    return null;
                else
                    return Test.DeltaChecks.SingleOrDefault(o => o.Id == ValidRun?.DeltaCheckId);
            }
        }

        /// <summary>
        /// Gives the text for delta check for run
        /// for delta check
        /// </summary>
        public string DeltaCheckText
        {
            get
            {
                // The text depends only on whether a matching delta check is found.
                if (DeltaCheck is null)
                    return string.Empty;
                else
                    return DELTA;
            }
        }
    }
}
