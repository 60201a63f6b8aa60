/*
 * Configures the microbiology result grid's columns and provides predicates that filter
 * microbiology and general order results by test id and test type. BuildColumns2 adds one text
 * column per DTO property in a single fluent chain. The predicates read the shared fields
 * orderLimit, testType and isPreliminary, so their results depend on those fields' values at call
 * time.
 */
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReportTransmitter
    {
        /// <summary>
        /// Columns appear in chain order. Only HaveSensitivity and Status pass a method
        /// (GetYesNoText, GetTestStatusText) as the fourth argument. Only HaveSensitivity uses
        /// Priority2.Urgent, and only Organism passes null as its second argument.
        /// </summary>
        private void BuildColumns2(GridColumnBuilder5<OrderMicrobiologyResultDTO> builder)
        {
            builder.AddTextColumn(res => res.Id, DelegateCache.Instance.SortMicroCountColumnDescending, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(res => res.TestCode, DelegateCache.Instance.ReadMicroPatientColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(res => res.TestName, DelegateCache.Instance.SetMicroTestNameWidth, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(res => res.Organism, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(res => res.Quantity, DelegateCache.Instance.ReadMicroReleaseColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(res => res.Flag, DelegateCache.Instance.DisableMicroSorting, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(res => res.HaveSensitivity, DelegateCache.Instance.ConfigureMicroFlagColumn, null, GetYesNoText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(res => res.CollectionSiteFormatted, DelegateCache.Instance.ReadMicroOrganismColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(res => res.Status, DelegateCache.Instance.AlignMicroStatusColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
                .AddTextColumn(res => res.OrderCode, DelegateCache.Instance.DisableMicroNameSorting, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(res => res.ReleasedDate, DelegateCache.Instance.SetMicroReleaseDateFormat, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(res => res.ReleasedDateFormatted, DelegateCache.Instance.ReadMicroRemarksColumn, null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// This is the IsMicrobiologyTypeIncluded rule plus an exact TestId match against
        /// orderLimit.Value. When isPreliminary is false, the type check always passes, so the id
        /// alone decides.
        /// </summary>
        private bool IsMatchingMicrobiologyResult(OrderMicrobiologyResultDTO result) => result.TestId == orderLimit.Value && (testType.HasFlag(TestType.Microbiology) || !isPreliminary);
        private bool IsMicrobiologyTypeIncluded(OrderMicrobiologyResultDTO result) => testType.HasFlag(TestType.Microbiology) || !isPreliminary;

        /// <summary>
        /// Unlike the microbiology version, this tests the result's own TestType. While
        /// isPreliminary is true, a result passes only if every bit of its TestType is set in
        /// testType. Enum.HasFlag returns true for a zero TestType.
        /// </summary>
        private bool IsMatchingOrderResult(OrderResultDTO result) => result.TestId == orderLimit.Value && (testType.HasFlag(result.TestType) || !isPreliminary);
        private bool IsOrderResultTypeIncluded(OrderResultDTO result) => testType.HasFlag(result.TestType) || !isPreliminary;

    }
}
