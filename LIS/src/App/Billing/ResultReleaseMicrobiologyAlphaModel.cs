/*
 * Extends a result release model with range comment, unit and reference range text, plus one
 * ValidRun whose result, report-as, flag and cutoff it exposes as read-only strings.
 */
using MIVITIX.Core.DataTransferObjects.Results;

namespace App.Billing;

internal class ResultReleaseMicrobiologyAlphaModel : ResultReleaseModel
{
    #region Public Properties

    public string ClinicalRangeComment { get; set; }
    public string MeasuringUnit { get; set; }
    public string ReferenceRange { get; set; }
    public TestRunDTO ValidRun { get; set; }

    #endregion Public Properties

    public override string ToString()
    {
        // Joins test code, test name, result and flag, with resource strings placed between them.
        return TestCode + ResourceStrings.GetString2(112334) + TestName + ResourceStrings.GetString2(145188) + Result + ResourceStrings.GetString2(145197) + Flag;
    }

    /// <summary>
    /// Each derived property returns an empty string when ValidRun or its value is null, so callers
    /// never receive null.
    /// </summary>
    public string Result => ValidRun?.Result ?? string.Empty;

    public string ReportAs => ValidRun?.ReportAs ?? string.Empty;

    public string Flag => ValidRun?.Flag ?? string.Empty;

    public string CutOff => ValidRun?.Cutoff ?? string.Empty;
}
