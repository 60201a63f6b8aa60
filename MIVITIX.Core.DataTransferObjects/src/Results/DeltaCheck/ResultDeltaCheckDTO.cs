/*
 * Gathers what a delta check needs about one result: the test and its types, the candidate
 * DeltaChecks, the order and its collection date, the raw Result text and an optional
 * DeltaCheckId. DecimalResult gives the numeric view of Result.
 */
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.DeltaCheck
{
    public class ResultDeltaCheckDTO : LISDTO
    {
        public int TestId { get; set; }
        public ResultType ResultType { get; set; }
        public TestType Type { get; set; }
        public List<DeltaCheckDTO> DeltaChecks { get; set; }

        public int OrderId { get; set; }

        public DateTime OrderCollectionDate { get; set; }

        public string Result { get; set; }

        public int? DeltaCheckId { get; set; }

        public decimal? DecimalResult
        {
            get
            {
                // Parses with the current culture. "12.5" yields 12.5, while null, empty or text
                // such as "<5" yields null, so callers must handle null.
                if (!Decimal.TryParse(Result, out var result))
                    return null;

                return result;
            }
        }
    }
}
